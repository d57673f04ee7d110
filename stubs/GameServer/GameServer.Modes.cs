// Part of the game server stand-in: the answers for career (promotion), battle, challenge and home-run modes.
public static partial class GameServer
{
	static bool AnswerModes(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		default:
			return false;
		}
	}
}
