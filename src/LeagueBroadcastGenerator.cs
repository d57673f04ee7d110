/*
 * Picks league broadcast messages based on the current league stage. The constructor reads from
 * the league info table how many messages each stage has and sizes one shared usage array by the
 * largest count. GetRandomIndex hands out unused message indices for a stage, and
 * InitializeRandomCheck clears them all. GenerateBoardcastMessage ties these together and turns
 * the chosen entry into text, either as stored or built from the team rank or the next starting
 * pitcher.
 */
using UnityEngine;

public class LeagueBroadcastGenerator 
{
	int m_nRandomCheckMaxIndex;
	bool[] m_bRandomCheck;
	BLeagueInfoTBL m_LeagueInfoTBL;
	int[] m_nStatusMaxIndex = new int[(int)E_LEAGUE_INFO_STATUS.eLIS_MAX];

	public LeagueBroadcastGenerator()
	{
		m_LeagueInfoTBL = (BLeagueInfoTBL)GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_INFO_TBL);
		// If the table is missing, construction stops here and the usage array is not created.
		if( null == m_LeagueInfoTBL )
			return;

		m_LeagueInfoTBL.GetMaxIndexValue(m_nStatusMaxIndex);

		m_nRandomCheckMaxIndex = -1;

		for( int i=0; i<(int)E_LEAGUE_INFO_STATUS.eLIS_MAX; ++i )
		{
			if( m_nRandomCheckMaxIndex < m_nStatusMaxIndex[i] )
				m_nRandomCheckMaxIndex = m_nStatusMaxIndex[i];
		}
		// One flag per index up to the largest stage count, so every stage's indices fit. The
		// flags are shared, so an index used under one stage counts as used for all stages.
		m_bRandomCheck = new bool[m_nRandomCheckMaxIndex];
	}

	public void InitializeRandomCheck()
	{
		for( int i=0; i<m_nRandomCheckMaxIndex; ++i )
			m_bRandomCheck[i] = false;
	}

	public E_LEAGUE_INFO_STATUS GetLeagueInfoStatus()
	{
		E_LEAGUE_INFO_STATUS Status = E_LEAGUE_INFO_STATUS.eLIS_FIRST_ROUND;
		switch( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_eLeagueStatus )
		{
		case E_LEAGUE_STATUS.eLS_PENNANT_RACE:	
			// Round 0 of the pennant race is reported as the first-round stage, and any league
			// status not listed below also falls back to it.
			if( 0 < GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueRound )
				Status = E_LEAGUE_INFO_STATUS.eLIS_PENNANTRACE;
			break;
		case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF:	Status = E_LEAGUE_INFO_STATUS.eLIS_SEMIPLAYOFF;	break;
		case E_LEAGUE_STATUS.eLS_PLAYOFF:		Status = E_LEAGUE_INFO_STATUS.eLIS_PLAYOFF;		break;
		case E_LEAGUE_STATUS.eLS_KOREAN_SERIES:	Status = E_LEAGUE_INFO_STATUS.eLIS_KOREASERIES;	break;
		}
		
		return Status;
	}
	
	public int GetRandomIndex(E_LEAGUE_INFO_STATUS eStatus)
	{
		// Returns the lowest unused index below this stage's count and marks it as used. With a
		// count of 3 and indices 0 and 1 used, it returns 2, then -1 until the flags are reset.
		for( int i=0; i<m_nStatusMaxIndex[(int)eStatus]; ++i )
		{
			if( false == m_bRandomCheck[i] )
			{
				m_bRandomCheck[i] = true;
				return i;
			}
		}
		
		return -1;
	}

	public string GenerateBoardcastMessage()
	{
		E_LEAGUE_INFO_STATUS eStatus = GetLeagueInfoStatus();
		CLeagueBroadcastInfo info = m_LeagueInfoTBL.GetLeagueBroadcastInfo(eStatus, GetRandomIndex(eStatus));
		// An empty string is returned when the table gives no entry for this stage and index.
		if( null == info )
			return string.Empty;

		string szMsg = string.Empty;
		switch( info.m_eBroadcastType )
		{
		case E_LEAGUE_INFO_MSG_TYPE.eLIMT_TIP:
			szMsg = info.m_strBroadcastMessage;
			break;
		case E_LEAGUE_INFO_MSG_TYPE.eLIMT_TEAM_RANK:
			szMsg = "현재 페넌트레이스 " + GlobalData.GetLevelManager().m_GameRankManager.GetMyTeamRank().ToString() + "위 입니다."; 
			break;
		case E_LEAGUE_INFO_MSG_TYPE.eLIMT_START_PITCHER:
			
			uint nPlayerUID = GlobalData.GetLevelManager().m_GameDataStorage.GetThisPennantraceRoundMyTeamStartPitcherUID();
			// A zero UID is reported as a rest day for the next round.
			if( 0 < nPlayerUID )
			{
				BPlayerCardBaseInfo stInfo = new BPlayerCardBaseInfo();
				stInfo.initialize(nPlayerUID, true);
				
				szMsg = "다음 경기 선발투수는 " + stInfo.GetName() + "입니다.";
			}
			else
			{
				szMsg = "다음 라운드는 휴식일입니다.";
			}

			break;
		}

		return szMsg;
	}
}
