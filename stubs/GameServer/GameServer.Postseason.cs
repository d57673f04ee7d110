// Part of the game server stand-in: the answers for the league's postseason. It keeps the five clubs the pennant race sends
// there (GameServer.League.cs) and the postseason's games: those the client plays out before the user's club's series
// (R_POSTSEASON_MAKE_DATA) and the user's club's own, whose score N_LEAGUE_END_GAME sends. Each game of the user's club moves
// its series on: to its next game, or at the series' end to the next series (its winner meets the club ranked above), or, for
// the champion or a club knocked out, to the season's result with the club's postseason rank (1 to 5). The client plays the
// rest of the postseason itself (PostSeasonInfo.CalcPostseasonSimulation) and sends none of it. The rules (the stage a rank
// enters, a series' winner, the club's step after its game) take the clubs and games, and serve the career's postseason too
// (GameServer.Growth.cs).
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static readonly List<byte> s_PostClubs = new List<byte>();	// the postseason's clubs by pennant race rank
	static readonly List<object[]> s_PostGames = new List<object[]>();	// series, round, home, away, home score, away score, winning and losing pitcher
	static byte s_PostSeason, s_PostRank;	// the user's club plays in the postseason; its postseason rank, once decided
	static readonly int[] SeriesGames = { 0, 4, 5, 5, 7 };	// the games GameDataStorage schedules: wild card, semi-playoff, playoff, Korean series

	static void ResetPostseason()
	{
		s_PostClubs.Clear(); s_PostGames.Clear(); s_PostSeason = s_PostRank = 0;
	}

	static void StartPostseason(IEnumerable<int> clubs, bool mine)
	{
		ResetPostseason();
		s_PostClubs.AddRange(clubs.Select(c => (byte)c));
		s_PostSeason = (byte)(mine ? 1 : 0);
	}

	// The stage a pennant race rank enters: the first waits in the Korean series, the second in the playoff, the third in the
	// semi-playoff, the fourth and fifth play the wild card (as the clients' make-data requests pair them); a club outside them
	// has the season's result (5, the career's season over too).
	static byte PostStage(int rank) { return (byte)(rank > 5 ? E_LEAGUE_STATUS.eLS_LEAGUE_RESULT : rank >= 4 ? E_LEAGUE_STATUS.eLS_WILD_CARD : (E_LEAGUE_STATUS)(5 - rank)); }

	// The round the user's club's series goes on at once its make-data is kept: the wild card after the head start the client
	// gives its first game.
	static byte FirstRound(byte stage) { return (byte)(stage == (byte)E_LEAGUE_STATUS.eLS_WILD_CARD ? 1 : 0); }

	// A postseason game kept, in place of one kept before for its series and round.
	static void KeepPostGame(List<object[]> games, object[] g)
	{
		games.RemoveAll(k => (byte)k[0] == (byte)g[0] && (byte)k[1] == (byte)g[1]);
		games.Add(g);
	}

	// The games a make-data request sends (a count, then series, round, home, away, scores, pitchers), kept.
	static void KeepPostGames(List<object[]> games, PacketReader r)
	{
		for (int n = r.ReadByte(), i = 0; i < n; i++)
			KeepPostGame(games, new object[] { r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt32(), r.ReadUInt32() });
	}

	// The info answers' result, the clubs by rank, the games kept.
	static List<object> PostInfo(List<byte> clubs, List<object[]> games)
	{
		List<object> f = new List<object> { (byte)0, (byte)clubs.Count };
		for (int i = 0; i < clubs.Count; i++) f.AddRange(new object[] { (byte)(i + 1), clubs[i] });
		f.Add((byte)games.Count);
		foreach (object[] g in games) f.AddRange(g);
		return f;
	}

	// The winner of series s as the client decides it (PostSeasonInfo.CalcSeriesAdvance): the first club to win half the series'
	// games rounded up or, once all are played, the one with more wins, the higher ranked on a tie; -1 while it goes on.
	static int SeriesWinner(List<byte> clubs, List<object[]> games, byte s)
	{
		int high = clubs[4 - s], low = -1, highWins = 0, lowWins = 0, played = 0;
		foreach (object[] g in games.Where(k => (byte)k[0] == s))
		{
			played++;
			low = (byte)g[2] == high ? (byte)g[3] : (byte)g[2];
			if ((ushort)g[4] != (ushort)g[5]) { if (((ushort)g[4] > (ushort)g[5]) == ((byte)g[2] == high)) highWins++; else lowWins++; }
		}
		int need = (SeriesGames[s] + 1) / 2;
		if (highWins >= need || (played == SeriesGames[s] && highWins >= lowWins)) return high;
		return lowWins >= need || played == SeriesGames[s] ? low : -1;
	}

	// The user's club after its game of series s: -1 while the series goes on; 0 on to the next series, where the winner meets
	// the club ranked above; else the postseason over for it, with its rank (1 the champion, 2 to 5 knocked out).
	static int SeriesEnd(List<byte> clubs, List<object[]> games, byte s)
	{
		int winner = SeriesWinner(clubs, games, s);
		return winner < 0 ? -1 : winner != s_Team ? 6 - s : s < (byte)E_LEAGUE_STATUS.eLS_KOREAN_SERIES ? 0 : 1;
	}

	static bool AnswerPostseason(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		byte res = 0;
		switch (type)
		{
		case PROTOCAL_TYPE.R_POSTSEASON_INFO:	// PostSeasonMain._ANS_POSTSEASON_INFO :1186: the clubs by rank, the games played
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_INFO, PostInfo(s_PostClubs, s_PostGames).ToArray());
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA:	// PostSeasonMain._REQ_POSTSEASON_MAKE_DATA :1076: the series before the user's club's, as the client played them
			KeepPostGames(s_PostGames, r);
			s_Round = FirstRound(s_Stage);
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA, res);
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_END_GAME:	// LeagueMatchResult._A_POSTSEASON_END_GAME :603: stage, postseason rank, next round, reward, the lineup's cards, no items used
			byte round = r.ReadByte(), s = s_Stage;
			if (s_GameScore != null)
				KeepPostGame(s_PostGames, new object[] { s, (byte)(round + 1), s_GameClubs[0], s_GameClubs[1], s_GameScore[0], s_GameScore[1], s_GameScore[2], s_GameScore[3] });
			s_GameScore = null;
			int next = SeriesEnd(s_PostClubs, s_PostGames, s);
			if (next < 0) s_Round = (byte)(round + 1);
			else if (next == 0) { s_Stage++; s_Round = 0; }
			else { s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT; s_PostRank = (byte)next; }
			List<object> end = new List<object> { res, s_Stage, s_PostRank, s_Round, 0 };
			end.AddRange(EndGameCards());
			end.Add(new byte[16]);
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_END_GAME, end.ToArray());
			break;
		default:
			return false;
		}
		return true;
	}
}
