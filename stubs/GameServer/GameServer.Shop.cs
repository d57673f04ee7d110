// Part of the game server stand-in: the answers for shop, items, random boxes, charges, VIP, buffs.
public static partial class GameServer
{
	static bool AnswerShop(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		switch (type)
		{
		default:
			return false;
		}
	}
}
