// Part of the game server stand-in: a career (promotion) character's balls, the tickets its matches take.
// The rules are the client's: five balls full (the ball labels' "/5", MAX), one back every 1800 s (the
// refill timer's cycle) while fewer are held, and the star prices of one ball and of a full refill in
// BGameCommonTBL (eGCOM_PROMOTION_BALL_CHARGE_ONE_STAR / _FULL_STAR), which the charge popups show.
using System;

public static partial class GameServer
{
	const int BallsFull = 5, BallRefill = 1800;

	// The character's balls after the refills due, and how far (seconds) the running refill has come (0 when full).
	static short Balls(PromoChar c, out int elapsed)
	{
		elapsed = 0;
		if (c.Balls >= BallsFull) return (short)c.Balls;
		int back = (int)((DateTime.Now - c.BallTime).TotalSeconds / BallRefill);
		c.Balls = Math.Min(BallsFull, c.Balls + back);
		c.BallTime = c.BallTime.AddSeconds(back * BallRefill);
		if (c.Balls < BallsFull) elapsed = (int)(DateTime.Now - c.BallTime).TotalSeconds;
		return (short)c.Balls;
	}

	// A match's ball: false when none is left. Taken from a full stock, the refill starts now.
	static bool TakeBall(PromoChar c)
	{
		if (Balls(c, out _) <= 0) return false;
		if (c.Balls >= BallsFull) c.BallTime = DateTime.Now;
		c.Balls--;
		return true;
	}

	// A purchase (1: one ball, -1: refilled to full) for the table's stars: 0 bought, 1 stars short, 2 already full.
	static byte BuyBalls(PromoChar c, int what)
	{
		int price = (int)Common(what == 1 ? GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_ONE_STAR : GAMECOMMON_DATA.eGCOM_PROMOTION_BALL_CHARGE_FULL_STAR);
		if (what != 1 && Balls(c, out _) >= BallsFull) return 2;
		if (s_Cash < price) return 1;
		s_Cash -= price;
		c.Balls = what == 1 ? Balls(c, out _) + 1 : BallsFull;
		return 0;
	}
}
