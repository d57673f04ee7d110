// Part of the game server stand-in: the answers for team cards, items on cards, mail and missions.
public static partial class GameServer
{
	static bool AnswerCards(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		default:
			return false;
		}
	}
}
