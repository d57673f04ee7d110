// Part of the game server stand-in: the answers for the league's postseason. It keeps the five clubs the pennant race sends
// there (GameServer.League.cs) and the postseason's games: those the client plays out before the user's club's series
// (R_POSTSEASON_MAKE_DATA) and the user's club's own, whose score N_LEAGUE_END_GAME sends. Each game of the user's club moves
// its series on: to its next game, or at the series' end to the next series (its winner meets the club ranked above), or, for
// the champion or a club knocked out, to the season's result with the club's postseason rank (1 to 5). The client plays the
// rest of the postseason itself (PostSeasonInfo.CalcPostseasonSimulation) and sends none of it.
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

	// A postseason game kept, in place of one kept before for its series and round.
	static void KeepPostGame(object[] g)
	{
		s_PostGames.RemoveAll(k => (byte)k[0] == (byte)g[0] && (byte)k[1] == (byte)g[1]);
		s_PostGames.Add(g);
	}

	// The winner of series s as the client decides it (PostSeasonInfo.CalcSeriesAdvance): the first club to win half the series'
	// games rounded up or, once all are played, the one with more wins, the higher ranked on a tie; -1 while it goes on.
	static int SeriesWinner(byte s)
	{
		int high = s_PostClubs[4 - s], low = -1, highWins = 0, lowWins = 0, played = 0;
		foreach (object[] g in s_PostGames.Where(k => (byte)k[0] == s))
		{
			played++;
			low = (byte)g[2] == high ? (byte)g[3] : (byte)g[2];
			if ((ushort)g[4] != (ushort)g[5]) { if (((ushort)g[4] > (ushort)g[5]) == ((byte)g[2] == high)) highWins++; else lowWins++; }
		}
		int need = (SeriesGames[s] + 1) / 2;
		if (highWins >= need || (played == SeriesGames[s] && highWins >= lowWins)) return high;
		return lowWins >= need || played == SeriesGames[s] ? low : -1;
	}

	static bool AnswerPostseason(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		byte res = 0;
		switch (type)
		{
		case PROTOCAL_TYPE.R_POSTSEASON_INFO:	// PostSeasonMain._ANS_POSTSEASON_INFO :1186: the clubs by rank, the games played
			List<object> f = new List<object> { res, (byte)s_PostClubs.Count };
			for (int i = 0; i < s_PostClubs.Count; i++) f.AddRange(new object[] { (byte)(i + 1), s_PostClubs[i] });
			f.Add((byte)s_PostGames.Count);
			foreach (object[] g in s_PostGames) f.AddRange(g);
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_INFO, f.ToArray());
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA:	// PostSeasonMain._REQ_POSTSEASON_MAKE_DATA :1076: the series before the user's club's, as the client played them
			for (int n = r.ReadByte(), i = 0; i < n; i++)
				KeepPostGame(new object[] { r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt32(), r.ReadUInt32() });
			s_Round = (byte)(s_Stage == (byte)E_LEAGUE_STATUS.eLS_WILD_CARD ? 1 : 0);	// the wild card goes on after the head start it gave its first game
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA, res);
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_END_GAME:	// LeagueMatchResult._A_POSTSEASON_END_GAME :603: stage, postseason rank, next round, reward, the lineup's cards, no items used
			byte round = r.ReadByte(), s = s_Stage;
			if (s_GameScore != null)
				KeepPostGame(new object[] { s, (byte)(round + 1), s_GameClubs[0], s_GameClubs[1], s_GameScore[0], s_GameScore[1], s_GameScore[2], s_GameScore[3] });
			s_GameScore = null;
			int winner = SeriesWinner(s);
			if (winner < 0) s_Round = (byte)(round + 1);
			else if (winner == s_Team && s < (byte)E_LEAGUE_STATUS.eLS_KOREAN_SERIES) { s_Stage++; s_Round = 0; }
			else { s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT; s_PostRank = (byte)(winner == s_Team ? 1 : 6 - s); }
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
