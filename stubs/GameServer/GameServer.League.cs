// Part of the game server stand-in: the answers for league and postseason.
public static partial class GameServer
{
	static bool AnswerLeague(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		default:
			return false;
		}
	}
}
