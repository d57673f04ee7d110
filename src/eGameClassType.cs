/// <summary>
/// Two members: NPCBASEBALL at six and NPC_VS_NPC at 206.
/// </summary>
public enum eGameClassType
{
	NPCBASEBALL = 6,
	NPC_VS_NPC = 206,
}
