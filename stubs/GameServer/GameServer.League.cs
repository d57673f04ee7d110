// Part of the game server stand-in: the answers for the league. It keeps the one season (level, length, round, stage,
// missions) that A_LEAGUE_INFO reports again, and its standings: each club's wins, losses and draws and the user's club's
// record against each, from the games the client sends (the clubs R_LEAGUE_START_GAME names, the score N_LEAGUE_END_GAME
// sends; the client plays the other clubs' games of a match day itself and sends none of them). The clubs rank as the client
// ranks them (GameRankData.TeamRankSort). After the last match day the first five go to the postseason
// (GameServer.Postseason.cs), the user's club, if among them, at the series its place enters; a club outside them has the
// season's result, which the pennant race's reward ends. That reward (once) mails the season's rank's reward
// (BLeagueSeasonResultTBL) and those of the titles and golden gloves the user's club holds (BLeagueRewardTBL); the season's end
// after a postseason mails the postseason rank's (BLeaguePostSeasonResultTBL). The ranks of the seasons ended come back in the
// season record. No game resumes mid-way (on-game status 0). The setting GAMESERVER_LEAGUE_END (LeagueEnd: the ten clubs' wins
// in KBO_TEAM order) puts the next season started at its end with those records, the rest of each club's games lost: a season
// can't be played through here (after its first month LeagueMatchResult goes to LeagueMonthResult, a scene src lacks).
using System;
using System.Collections.Generic;
using System.Linq;

public static partial class GameServer
{
	static byte s_Season, s_LeagueType, s_Round, s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END, s_RewardDue, s_GameMonth, s_Month;
	static int s_Interventions;	// in the game being played
	static readonly int[] s_Missions = new int[3];
	static readonly int[,] s_Record = new int[10, 3], s_Versus = new int[10, 3];	// club -> wins, losses, draws; the user's club's against each
	static readonly byte[] s_GameClubs = new byte[2];	// the home and away clubs of the game being played
	static object[] s_GameScore;	// its home and away score and its winning and losing pitchers, once N_LEAGUE_END_GAME sends them
	static readonly SortedDictionary<byte, byte[]> s_SeasonRecord = new SortedDictionary<byte, byte[]>();	// season -> best rank, titles
	public static string LeagueEnd = Environment.GetEnvironmentVariable("GAMESERVER_LEAGUE_END");

	static void ResetLeague()
	{
		s_Season = s_LeagueType = s_Round = s_RewardDue = s_GameMonth = s_Month = 0; s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END; s_Interventions = 0;
		Array.Clear(s_Record); Array.Clear(s_Versus); s_GameScore = null; s_SeasonRecord.Clear(); ResetPostseason();
		LeagueEnd = Environment.GetEnvironmentVariable("GAMESERVER_LEAGUE_END");
	}

	static int SeasonGames() { return s_LeagueType == 2 ? 72 : s_LeagueType == 3 ? 36 : 144; }

	// The clubs in rank order, as GameRankData.TeamRankSort sorts them (TeamRankComparer, the career's league's too): wins / (wins
	// + losses + 1), then the user's club, more wins, fewer losses; clubs tied in all of these by club order.
	static List<int> Standings() { return Standings(t => s_Record[t, 0], t => s_Record[t, 1]); }
	static List<int> Standings(Func<int, int> wins, Func<int, int> losses)
	{
		return Enumerable.Range(0, 10).OrderByDescending(t => (float)wins(t) / (wins(t) + losses(t) + 1))
			.ThenBy(t => t == s_Team ? 0 : 1).ThenByDescending(wins).ThenBy(losses).ToList();
	}

	static byte PennantRank() { return (byte)(Standings().IndexOf(s_Team) + 1); }

	// A game of the user's club: a win, loss or draw (0, 1, 2) for each club, and the user's club's against the other.
	static void CountGame(int home, int away, int homeScore, int awayScore)
	{
		int h = homeScore > awayScore ? 0 : homeScore < awayScore ? 1 : 2, a = h == 2 ? 2 : 1 - h;
		s_Record[home, h]++;
		s_Record[away, a]++;
		if (home == s_Team) s_Versus[away, h]++;
		else if (away == s_Team) s_Versus[home, a]++;
	}

	// After the last match day: the first five clubs go to the postseason, the user's club, if among them, at its first game of
	// the series its place enters (first: the Korean series, second: the playoff, third: the semi-playoff, fourth and fifth:
	// the wild card, as PostSeasonMain._REQ_POSTSEASON_MAKE_DATA pairs them); a club outside them has the season's result.
	// Its reward is due.
	static void EndPennantRace()
	{
		List<int> order = Standings();
		int rank = order.IndexOf(s_Team) + 1;
		StartPostseason(order.Take(5), rank <= 5);
		s_Stage = PostStage(rank);
		s_Round = 0;
		s_RewardDue = 1;
	}

	// The season over, with this rank of the user's club: the season's record keeps its best rank, and one title more for a first place.
	static void KeepSeasonRecord(byte rank)
	{
		byte[] kept = s_SeasonRecord.TryGetValue(s_Season, out kept) ? kept : new byte[] { rank, 0 };
		s_SeasonRecord[s_Season] = new[] { Math.Min(kept[0], rank), (byte)(kept[1] + (rank == 1 ? 1 : 0)) };
		s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END;
	}

	static bool AnswerLeague(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		byte res = 0;
		switch (type)
		{
		case PROTOCAL_TYPE.R_LEAGUE_INFO:	// LeagueNetworkInfo._ANS_LEAGUEINFO :414; progress 0: no season
			if (s_Season == 0) { Send(w, PROTOCAL_TYPE.A_LEAGUE_INFO, (byte)0); break; }
			List<object> f = new List<object> { (byte)1, s_Season, s_LeagueType, s_Round, (byte)0, s_Stage, s_PostRank, PennantRank(),
				(byte)(s_RewardDue ^ 1), s_PostSeason, s_Month, s_Missions[0], s_Missions[1], s_Missions[2], (byte)10 };
			for (int i = 0; i < 10; i++)	// each club: its record, no streak, the user's club's record against it
				f.AddRange(new object[] { (byte)i, (byte)s_Record[i, 0], (byte)s_Record[i, 1], (byte)s_Record[i, 2], (short)0, (byte)s_Versus[i, 0], (byte)s_Versus[i, 1], (byte)s_Versus[i, 2] });
			Send(w, PROTOCAL_TYPE.A_LEAGUE_INFO, f.ToArray());
			break;
		case PROTOCAL_TYPE.R_LEAGUE_START_SEASON:	// LeagueNetworkInfo._ANS_LEAGUE_START_SEASON :688
			s_Season = r.ReadByte(); s_LeagueType = r.ReadByte();
			s_Round = s_Stage = s_RewardDue = s_Month = 0;
			s_Missions[0] = s_Missions[1] = s_Missions[2] = 0;
			Array.Clear(s_Record); Array.Clear(s_Versus); ResetPostseason();
			FillLineupStamina();
			if (LeagueEnd != null)	// the setting: this season at its end, once
			{
				string[] wins = LeagueEnd.Split(',');
				for (int i = 0; i < 10; i++) { s_Record[i, 0] = int.Parse(wins[i]); s_Record[i, 1] = SeasonGames() - s_Record[i, 0]; }
				EndPennantRace();
				LeagueEnd = null;
			}
			Send(w, PROTOCAL_TYPE.A_LEAGUE_START_SEASON, s_Season, s_LeagueType, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_CANCEL:	// LeagueNetworkInfo._ANS_LEAGUE_CANCEL :502, OptionSceneManager.cs:443
			s_Season = 0;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_CANCEL, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_END_SEASON:	// LeagueNetworkInfo._ANS_LEAGUE_END_SEASON, PostSeasonResult.cs:284: the postseason over, its rank's reward mailed
			int mailed = s_RewardMails.Count;
			if (s_Stage != (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END)
			{
				if (s_PostSeason == 1) LeagueMail(E_MAIL_TYPE.eMT_LEAGUE_POSTSEASON_RESULT, "BLeaguePostSeasonResultTBL", s_Season, s_LeagueType, s_PostRank);
				KeepSeasonRecord(s_PostSeason == 1 ? s_PostRank : PennantRank());
			}
			Send(w, PROTOCAL_TYPE.A_LEAGUE_END_SEASON, res);
			Send(w, PROTOCAL_TYPE.E_NEW_MAIL, (byte)(s_RewardMails.Count - mailed));
			break;
		case PROTOCAL_TYPE.R_LEAGUE_SEASON_RECORD:	// LeagueNetworkInfo._ANS_LEAGUE_SEASON_RECORD :515: the seasons ended, each with its rank and titles
			List<object> seasons = new List<object> { (byte)s_SeasonRecord.Count };
			foreach (KeyValuePair<byte, byte[]> e in s_SeasonRecord) seasons.AddRange(new object[] { e.Key, e.Value[0], e.Value[1] });
			Send(w, PROTOCAL_TYPE.A_LEAGUE_SEASON_RECORD, seasons.ToArray());
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ROUND:	// LeagueNetworkInfo._ANS_LEAGUE_ROUND: the month, no games, no month player
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ROUND, r.ReadByte(), (byte)0, 0, 0, (byte)0);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_PLAYER_RECORD_MONTH:	// LeagueNetworkInfo._ANS_LEAGUE_PLAYER_RECORD_MONTH: no records
			Send(w, PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD_MONTH, (ushort)0);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_PLAYER_RECORD:	// LeagueMain.ANS_LEAGUE_PLAYER_RECORD :2811: wins, losses, draws, no records
			Send(w, PROTOCAL_TYPE.A_LEAGUE_PLAYER_RECORD, 0, 0, 0, (ushort)0);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_MISSION:	// LeagueNetworkInfo._ANS_LEAGUE_MISSION: the missions picked
			for (int i = 0; i < 3; i++) s_Missions[i] = r.ReadInt32();
			Send(w, PROTOCAL_TYPE.A_LEAGUE_MISSION, res, s_Missions[0], s_Missions[1], s_Missions[2]);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_MONTH_MVP:	// LeagueNetworkInfo._ANS_LEAGUE_MONTH_MVP: no mail, the month of the last game done
			s_Month = s_GameMonth;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_MONTH_MVP, res, (byte)0, s_Month);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_FAME:	// LeagueNetworkInfo._ANS_LEAGUE_FAME: the season, no title holders, no best positions
			Send(w, PROTOCAL_TYPE.A_LEAGUE_FAME, r.ReadByte(), (byte)0, (byte)0);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_START_GAME:	// LeagueNetworkHDL.onNetworkEventHandler :43 (LeagueTodayMatchScene.cs:111)
			s_GameMonth = r.ReadByte(); s_Interventions = 0;
			s_GameClubs[0] = r.ReadByte(); s_GameClubs[1] = r.ReadByte(); s_GameScore = null;
			StartMound(s_GameClubs[0], r);
			Send(w, PROTOCAL_TYPE.A_LEAGUE_START_GAME, res);
			break;
		case PROTOCAL_TYPE.N_LEAGUE_END_GAME:	// LeagueNetworkNotify._NOTIFY_LEAGUE_END_GAME: the score, home first, and the pitchers; no answer
			s_GameScore = new object[] { r.ReadUInt16(), r.ReadUInt16(), r.ReadUInt32(), r.ReadUInt32() };
			break;
		case PROTOCAL_TYPE.R_LEAGUE_END_GAME:	// LeagueMatchResult._A_LEAGUE_END_GAME :680: stage, rank, next round, postseason, reward, bonus, sweep, the lineup's cards
			s_Round = (byte)(r.ReadByte() + 1);
			if (s_GameScore != null) CountGame(s_GameClubs[0], s_GameClubs[1], (ushort)s_GameScore[0], (ushort)s_GameScore[1]);
			s_GameScore = null;
			if (s_Round >= SeasonGames()) EndPennantRace();
			List<object> end = new List<object> { res, s_Stage, PennantRank(), s_Round, s_PostSeason, 0, 0, (byte)0 };
			end.AddRange(EndGameCards());
			Send(w, PROTOCAL_TYPE.A_LEAGUE_END_GAME, end.ToArray());
			break;
		case PROTOCAL_TYPE.R_LEAGUE_REWARD:	// LeaguePennantRaceResult.OnLeagueReward :749: the postseason's stage, or the season's end for a club outside it; the rewards mailed
			int rewards = s_RewardMails.Count;
			if (s_RewardDue == 1) PennantRaceMails(r);
			if (s_Stage == (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT && s_PostSeason == 0) KeepSeasonRecord(PennantRank());
			s_RewardDue = 0;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_REWARD, res, s_Stage);
			Send(w, PROTOCAL_TYPE.E_NEW_MAIL, (byte)(s_RewardMails.Count - rewards));
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_DATA:	// LeagueMain.OnContinueLeagueGame :2141, PostSeasonMain.cs:678: a game at its start, all zero
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_DATA, res, new byte[ZeroBody]);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_INNING:	// HDLSceneManager.ModeMessages.cs:377-414: result only
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_INNING, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_CHANGE_PLAYER:
			ChangeMound(r);
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_CHANGE_PLAYER, res);
			break;
		case PROTOCAL_TYPE.N_LEAGUE_ONGAME_BALLCOUNT:	// the pitching side's pitcher's stamina; no answer
			MoundStamina(r);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_PLAYTYPE_CHANGE:
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_PLAYTYPE_CHANGE, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_ENTER:	// HDLSceneManager.ModeMessages.cs:416: gold left, the next intervention's cost
			int cost = InterventionCost(s_Interventions);
			if (s_Gold < cost) res = 1;
			else { s_Gold -= cost; s_Interventions++; }
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_ENTER, res, s_Gold, InterventionCost(s_Interventions));
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_BUFF:	// HDLSceneManager.ModeMessages.cs:445: the buff, cash, gold; it costs its BGameBuff cost in cash
			int buff = r.ReadInt32(), price = TblCol(TblRow("BGameBuff", buff), 7);
			if (s_Cash < price) res = 1;
			else s_Cash -= price;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_BUFF, res, (byte)buff, s_Cash, s_Gold);
			break;
		default:
			return AnswerPostseason(type, r, w);
		}
		return true;
	}

	// The pennant race's rewards to the mailbox, as LeaguePennantRaceResult shows them: its rank's, and of the titles and golden
	// gloves the request names (_REQ_LEAGUE_REWARD :123: each title's category code, club, card and six records; each golden
	// glove's club, position and card) those of the user's club.
	static void PennantRaceMails(PacketReader r)
	{
		LeagueMail(E_MAIL_TYPE.eMT_LEAGUE_PENNENTRACE_RESULT, "BLeagueSeasonResultTBL", s_Season, s_LeagueType, PennantRank());
		for (int i = r.ReadByte(); i > 0; i--)
		{
			byte code = r.ReadByte(), club = r.ReadByte();
			r.ReadUInt32();
			for (int k = 0; k < 6; k++) r.ReadUInt16();
			if (club == s_Team) LeagueMail(E_MAIL_TYPE.eMT_LEAGUE_TITLE_HOLDER, "BLeagueRewardTBL", s_Season, code);
		}
		for (int i = r.ReadByte(); i > 0; i--)
		{
			byte club = r.ReadByte();
			r.ReadByte(); r.ReadUInt32();
			if (club == s_Team) LeagueMail(E_MAIL_TYPE.eMT_LEAGUE_BEST_POSITION, "BLeagueRewardTBL", s_Season, (int)eLEAGUE_REWARD_TYPE.eLET_BEST_POSITION);
		}
	}

	// A league reward to the mailbox: the item and count of the first row of a reward table (BLeagueSeasonResultTBL,
	// BLeaguePostSeasonResultTBL, BLeagueRewardTBL: each keeps them in columns 4 and 5) whose columns from 1 on are the key
	// (season, then match count type and rank, or reward type); none for no row.
	static void LeagueMail(E_MAIL_TYPE type, string table, params int[] key)
	{
		string[] row = TblRows(table).FirstOrDefault(t => key.Select((k, i) => TblCol(t, i + 1) == k).All(b => b));
		if (row != null) s_RewardMails.Add(new[] { ++s_MailUID, (int)type, TblCol(row, 4), TblCol(row, 5) });
	}

	// Gold for an intervention after n others in the game, as GamePlayData.BuildGame counts it.
	static int InterventionCost(int n)
	{
		int gold = TblCol(TblRow("BGameCommonTBL", null), (int)(n == 0 ? GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_FIRST_GOLD : GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_SECOND_GOLD));
		for (int i = 0; i < n; i++) gold *= TblCol(TblRow("BGameCommonTBL", null), (int)GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_INCREASE_GOLD);
		return gold;
	}
}
