// Part of the game server stand-in: the answers for league and postseason. It keeps the one season
// (level, length, round, stage, missions) that A_LEAGUE_INFO reports again. It plays and ranks
// nothing itself: the client sends no other game's result, so standings are zero, the pennant rank
// is 0, no game resumes mid-way (on-game status 0) and the pennant race ends without a postseason.
using System.Collections.Generic;

public static partial class GameServer
{
	static byte s_Season, s_LeagueType, s_Round, s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END, s_RewardDue, s_GameMonth, s_Month;
	static int s_Interventions;	// in the game being played
	static readonly int[] s_Missions = new int[3];

	static bool AnswerLeague(PROTOCAL_TYPE type, PacketReader r, PacketWriter w)
	{
		byte res = 0;
		switch (type)
		{
		case PROTOCAL_TYPE.R_LEAGUE_INFO:	// LeagueNetworkInfo._ANS_LEAGUEINFO :414; progress 0: no season
			if (s_Season == 0) { Send(w, PROTOCAL_TYPE.A_LEAGUE_INFO, (byte)0); break; }
			List<object> f = new List<object> { (byte)1, s_Season, s_LeagueType, s_Round, (byte)0, s_Stage, (byte)0, (byte)0,
				(byte)(s_RewardDue ^ 1), (byte)0, s_Month, s_Missions[0], s_Missions[1], s_Missions[2], (byte)10 };
			for (int i = 0; i < 10; i++) f.AddRange(new object[] { (byte)i, new byte[8] });	// each team: no record yet
			Send(w, PROTOCAL_TYPE.A_LEAGUE_INFO, f.ToArray());
			break;
		case PROTOCAL_TYPE.R_LEAGUE_START_SEASON:	// LeagueNetworkInfo._ANS_LEAGUE_START_SEASON :688
			s_Season = r.ReadByte(); s_LeagueType = r.ReadByte();
			s_Round = s_Stage = s_RewardDue = s_Month = 0;
			s_Missions[0] = s_Missions[1] = s_Missions[2] = 0;
			FillLineupStamina();
			Send(w, PROTOCAL_TYPE.A_LEAGUE_START_SEASON, s_Season, s_LeagueType, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_CANCEL:	// LeagueNetworkInfo._ANS_LEAGUE_CANCEL :502, OptionSceneManager.cs:443
			s_Season = 0;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_CANCEL, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_END_SEASON:	// LeagueNetworkInfo._ANS_LEAGUE_END_SEASON, PostSeasonResult.cs:284
			s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_END_SEASON, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_SEASON_RECORD:	// LeagueNetworkInfo._ANS_LEAGUE_SEASON_RECORD :515: no seasons ranked
			Send(w, PROTOCAL_TYPE.A_LEAGUE_SEASON_RECORD, (byte)0);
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
			StartMound(r);
			Send(w, PROTOCAL_TYPE.A_LEAGUE_START_GAME, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_END_GAME:	// LeagueMatchResult._A_LEAGUE_END_GAME :680: stage, rank, next round, postseason, reward, bonus, sweep, the lineup's cards
			s_Round = (byte)(r.ReadByte() + 1);
			if (s_Round >= (s_LeagueType == 2 ? 72 : s_LeagueType == 3 ? 36 : 144)) { s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT; s_RewardDue = 1; }
			List<object> end = new List<object> { res, s_Stage, (byte)0, s_Round, (byte)0, 0, 0, (byte)0 };
			end.AddRange(EndGameCards());
			Send(w, PROTOCAL_TYPE.A_LEAGUE_END_GAME, end.ToArray());
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_END_GAME:	// LeagueMatchResult._A_POSTSEASON_END_GAME :603: stage, rank, next round, reward, no cards, no items used
			s_Round = (byte)(r.ReadByte() + 1);
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_END_GAME, res, s_Stage, (byte)0, s_Round, 0, (byte)0, new byte[16]);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_REWARD:	// LeaguePennantRaceResult.OnLeagueReward :749: no postseason, the season is over
			if (s_Stage == (byte)E_LEAGUE_STATUS.eLS_LEAGUE_RESULT) s_Stage = (byte)E_LEAGUE_STATUS.eLS_LEAGUE_END;
			s_RewardDue = 0;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_REWARD, res, s_Stage);
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_INFO:	// PostSeasonMain._ANS_POSTSEASON_INFO :1186: no ranks, no games
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_INFO, res, (byte)0, (byte)0);
			break;
		case PROTOCAL_TYPE.R_POSTSEASON_MAKE_DATA:	// LeagueNetworkInfo._ANS_POSTSEASON_MAKE_DATA
			Send(w, PROTOCAL_TYPE.A_POSTSEASON_MAKE_DATA, res);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_DATA:	// LeagueMain.OnContinueLeagueGame :2141, PostSeasonMain.cs:678: a game at its start, all zero
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_DATA, res, new byte[ZeroBody]);
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_INNING:	// HDLSceneManager.6.cs:377-414: result only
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
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_ENTER:	// HDLSceneManager.6.cs:416: gold left, the next intervention's cost
			int cost = InterventionCost(s_Interventions);
			if (s_Gold < cost) res = 1;
			else { s_Gold -= cost; s_Interventions++; }
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_ENTER, res, s_Gold, InterventionCost(s_Interventions));
			break;
		case PROTOCAL_TYPE.R_LEAGUE_ONGAME_BUFF:	// HDLSceneManager.6.cs:444: the buff, cash, gold; it costs its BGameBuff cost in cash
			int buff = r.ReadInt32(), price = TblCol(TblRow("BGameBuff", buff), 7);
			if (s_Cash < price) res = 1;
			else s_Cash -= price;
			Send(w, PROTOCAL_TYPE.A_LEAGUE_ONGAME_BUFF, res, (byte)buff, s_Cash, s_Gold);
			break;
		default:
			return false;
		}
		return true;
	}

	// Gold for an intervention after n others in the game, as GamePlayData.BuildGame counts it.
	static int InterventionCost(int n)
	{
		int gold = TblCol(TblRow("BGameCommonTBL", null), (int)(n == 0 ? GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_FIRST_GOLD : GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_SECOND_GOLD));
		for (int i = 0; i < n; i++) gold *= TblCol(TblRow("BGameCommonTBL", null), (int)GAMECOMMON_DATA.eGCOM_LEAGUE_INTERVENTION_INCREASE_GOLD);
		return gold;
	}
}
