/// <summary>
/// Holds one reference: the AI player in the batter role.
/// </summary>
public class DefenceFormation
{
	public AIPlayer m_Batter;
}
