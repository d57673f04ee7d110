/*
 * Sets up and starts a practice or tutorial match from inspector fields. SetGameData or
 * SetTutorialData fill in the team UIDs and the home flag. StartGame then resets the shared play
 * data and builds the game, both teams and the innings. Finally it loads the match through
 * LoadingScene.
 */
using UnityEngine;

public class DPractiveMatchTest : MonoBehaviour
{
	/// <summary>
	/// When true, the user's side is the home team; StartGame swaps the two UIDs so the user's team
	/// lands in the home slot.
	/// </summary>
	public bool	m_bMyHome		= false;
	public uint 	m_nAwayTeamUID	= 0;		// 어웨이팀 클럽유아이디
	public uint 	m_nHomeTeamUID	= 0;		// 홈팀 클럽 유아이디
	public eGAME_PLAY_TYPE ePlayType;
	public GLOBAL_CONST_LEVEL ePlayLevel; // 직관 및 데빌, 4강전 은 스탬인 표시해야됨
	/// <summary>
	/// When true, StartGame uses the user's own team UID from personal info in place of the
	/// configured UID for the user's side.
	/// </summary>
	public bool 	m_MyTeamLineup = true;		// my team lineup
	public int	m_nHomePitcherRot    = 1;
	public int	m_nAwayPitcherRot    = 1;
	public E_GAME_MODE mode          = E_GAME_MODE.Practice;
	public E_STATIDUM  eStadium      = E_STATIDUM.eJamsil;             // 투수판 이동 이슈 때문에 ground 에 따라 투수판 거리가 변할수있어 리턴매치를 제외한
													                                    //이벤트를 구분할수있는 데이터가 필요하다
	public string GetTeamUID()
	{
		string str = string.Empty;
		
		str += "2015 롯데 - 20000001\n";
		str += "2015 두산 - 20000002\n";
		str += "2015 기아 - 20000003\n";
		str += "2015 한화 - 20000004\n";
		str += "2015 SK  - 20000005\n";
		str += "2015 삼성 - 20000006\n";
		str += "2015 LG  - 20000007\n";
		str += "2015 넥센 - 20000008\n";
		str += "2015 NC  - 20000009\n";
		str += "2015 KT  - 20000010\n";
		
		return str;
	}
	
	public void SetGameData( uint nAwayTeamUID, uint nHomeTeamUID, bool bHome )
	{
		m_nAwayTeamUID 	= nAwayTeamUID;
		m_nHomeTeamUID	= nHomeTeamUID;
		m_bMyHome		= bHome;
	}
	
	public void StartGame( bool bPractice )
	{
		// 게임 데이터 초기화
		GlobalData.m_PlayData.Initialize();
		GlobalData.m_PlayData.IsContinue = false;
		GlobalData.m_PlayData.testmode = false;
		// Practice games use the inspector mode; otherwise the game is built as a tutorial.
		// Initialize runs before the flags and builds below, which all write into the same play
		// data.
		GlobalData.m_PlayData.BuildGame( bPractice == true ? mode : E_GAME_MODE.Tutorial, ePlayType, 0, 0 );
		GlobalData.m_PlayData.groundIndex = (uint)eStadium;
		
		// 팀 정보 생성
		
		uint nAwayTeam = ( m_MyTeamLineup == true ) ? GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID : ( ( m_bMyHome == true ) ? m_nHomeTeamUID : m_nAwayTeamUID );
		// Example: with lineup on, m_bMyHome false and home UID 20000002, the visitor is the
		// user's team and home is 20000002. With m_bMyHome true, the visitor is m_nAwayTeamUID and
		// the home slot gets the user's team.
		uint nHomeTeam = ( m_bMyHome == true ) ? m_nAwayTeamUID : m_nHomeTeamUID;

		int nOrderSequence				= UnityEngine.Random.Range(0, 9);
		BTeamTBL btbl = GlobalData.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		// The table row is looked up before BuildTeam because _GetUniform, evaluated as an
		// argument, reads teamTbl for that side.
		btbl.FindFromTBL( ( m_bMyHome == true ) ? nHomeTeam : nAwayTeam, out GlobalData.m_PlayData.teamTbl[0] );
		GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_VISITOR, (m_bMyHome == true) ? false : true, (uint)( ( m_bMyHome == true ) ? nHomeTeam : nAwayTeam ),
		                                false, (uint)m_nAwayPitcherRot, 0, _GetUniform( TEAM_TYPE.eTT_VISITOR, (m_bMyHome == true) ? false : true, ( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID == nAwayTeam ) ? true : false ), false );
		
		
		
		btbl.FindFromTBL( ( m_bMyHome == true ) ? nAwayTeam : nHomeTeam, out GlobalData.m_PlayData.teamTbl[1] );
		GlobalData.m_PlayData.BuildTeam(TEAM_TYPE.eTT_HOME, (m_bMyHome == true) ? true : false, (uint)( ( m_bMyHome == true ) ? nAwayTeam : nHomeTeam ),
		                                false, (uint)m_nHomePitcherRot, 0, _GetUniform( TEAM_TYPE.eTT_HOME,  (m_bMyHome == true) ? true : false, ( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID == nAwayTeam ) ? true : false ), false );
		
		// 어웨이팀, 홈팀 순서로 저장
		uint[] aTeamList			= new uint[2] { (m_bMyHome == true ) ? nHomeTeam : nAwayTeam, ( m_bMyHome == true ) ? nAwayTeam : nHomeTeam };
		
		// Practice plays one inning from the top; the tutorial path sets tutorial status 1, raises
		// the tutorial flag and plays nine.
		int nTotalInning	= 1;
		INNING_TYPE eType	= INNING_TYPE.eIT_TOP;
		
		if( bPractice == false ) {
			
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus = 1;
			GlobalData.m_bTutorialProcess = true;
			nTotalInning			= 9;
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_TutorialStatus == 2 ) {
				eType				= INNING_TYPE.eIT_BOTTOM;
			}
		}
		
		GlobalData.m_PlayData.BuildInning( nTotalInning, eType );
		
		if( null != BGMManager.Instance ) {
			BGMManager.Instance.StopBGM();
		}
		// 로딩 화면 시작전 효과음 처리
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_PLAYBALL );
			
		GlobalData.GetLevelManager().SetLoadSceneName( "HitDefenceLocalScene" );
		Application.LoadLevel( "LoadingScene" );
	}
	
	/// <summary>
	/// Returns the rule-based uniform only when the side is the user's and the user's own team is
	/// built there. Otherwise it reads the away or home uniform from teamTbl at index (int)eTeam,
	/// assuming that index is the slot StartGame filled for the side.
	/// </summary>
	private uint _GetUniform( TEAM_TYPE eTeam, bool bMyTeam, bool bTblMyTeam ) {
		if( bMyTeam == true && bTblMyTeam == true ) {
			return GameRule.GetUniformID( (eTeam == TEAM_TYPE.eTT_HOME) ? true : false );
		} else {
			if( eTeam == TEAM_TYPE.eTT_VISITOR ) {
				return GlobalData.m_PlayData.teamTbl[(int)eTeam].m_AwayUniform;
			} else {
				return GlobalData.m_PlayData.teamTbl[(int)eTeam].m_HomeUniform;
			}
		}
	}
	
	public void SetTutorialData() {
		uint nMyTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
		KBO_TEAM myKboTeamid = Utility.GetTeamUID( nMyTeamUID );
		uint nHomeTeamID = 0;
		switch(myKboTeamid)
		{
		case KBO_TEAM.eKT_LOTTE:	// 롯데
			nHomeTeamID = 20000002;	// 두산
			break;
		case KBO_TEAM.eKT_DOOSAN:	//	두산
			nHomeTeamID = 20000003;	// KIA
			break;
		case KBO_TEAM.eKT_KIA:	//	기아
			nHomeTeamID = 20000004;	// 한화
			break;
		case KBO_TEAM.eKT_HANWHA:	//	한화
			nHomeTeamID = 20000005;	// SK
			break;
		case KBO_TEAM.eKT_SK:	//	SK
			nHomeTeamID = 20000006;	// 삼성
			break;
		case KBO_TEAM.eKT_SAMSUNG:	//	삼성
			nHomeTeamID = 20000007;	// LG
			break;
		case KBO_TEAM.eKT_LG:	//	LG
			nHomeTeamID = 20000008;	// 넥센
			break;
		case KBO_TEAM.eKT_NEXEN:	//	넥센
			nHomeTeamID = 20000009;	// NC
			break;
		case KBO_TEAM.eKT_NC:	//	NC
			nHomeTeamID = 20000010;	// KT
			break;
		case KBO_TEAM.eKT_KT:	//	KT
			nHomeTeamID = 20000001;	// 롯데
			break;
		}
		// The ten cases assign UIDs 20000002 to 20000010 in turn and the last assigns 20000001; an
		// unmatched team leaves 0 and the fields unchanged. On a match the user plays as visitor
		// with away UID cleared, so this relies on m_MyTeamLineup supplying the user's team.
		if( nHomeTeamID != 0 ) {
			m_nAwayTeamUID 	= 0;
			m_nHomeTeamUID	= nHomeTeamID;
			m_bMyHome		= false;
		}
	}
}
