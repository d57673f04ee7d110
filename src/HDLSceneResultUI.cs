/*
 * Builds the end-of-game result screen from the finished AI simulation held in
 * GlobalData.m_PlayData. Initialize loads both team logos and names and writes the total score
 * sprites. It then chooses the win, loss or draw banner from the score comparison and the home
 * flag, and resolves the winning, losing and saving pitchers' names from the player card table.
 * Last, _SetInningData fills the per-inning line score for each team, and the game mode decides
 * which groups stay visible.
 */
using UnityEngine;

public class HDLSceneResultUI : MonoBehaviour {

    public GameObject goPitcherInfoGroup;
    [SerializeField]
	UITexture[]	uiTexTeamLogo;
	[SerializeField]
	UISprite	uiSprResult;
	[SerializeField]
	UISprite[]	uiSprScoreAway;
	[SerializeField]
	UISprite[]	uiSprScoreHome;
	[SerializeField]
	UILabel[]	uiLabelAwayScore;
	[SerializeField]
    UILabel[]	uiLabelHomeScore;
    [SerializeField]
    UILabel     uiLabelPitcherW;
    [SerializeField]
    UILabel     uiLabelPitcherL;
    [SerializeField]
    UILabel     uiLabelPitcherS;
    [SerializeField]
    UILabel     uiLabelPitcherS_Text;
    [SerializeField]
    UILabel[]   uiLabelTeamName;
    [SerializeField]
    GameObject  goPitchResultGroup;

    public void Initialize() {
		string strHomeTeamName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[0]));
		string strAwayTeamName = Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[1]));

		// 원정팀&홈팀 로고 이미지
		Texture2D tex = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[0]) + 1, TEAM_LOGO_SIZE.eTLS_L);
		if ( tex != null ) {
			uiTexTeamLogo[0].mainTexture	= tex;
			uiTexTeamLogo[0].MakePixelPerfect();
		}

		tex = Utility.GetTeamLogoTexture((uint)Utility.GetTeamUID(GlobalData.m_PlayData .lineupUID[1]) + 1, TEAM_LOGO_SIZE.eTLS_L);
		if ( tex != null ) {
			uiTexTeamLogo[1].mainTexture	= tex;
			uiTexTeamLogo[1].MakePixelPerfect();
		}

		// 팀 이름 텍스트
		AISimulationManager sim = GlobalData.m_PlayData.AIsimulator;
		for (int i = 0; i < 2; i++) {
			uiLabelTeamName[i].text = Utility.GetTeamName(Utility.GetTeamUID(sim.m_Team[i].m_UID), true);
		}

		// 스코어
		Utility.SetScoreSprite(sim.m_Team[0].m_Score, uiSprScoreAway, false );
		Utility.SetScoreSprite(sim.m_Team[1].m_Score, uiSprScoreHome, true );

		// 승패 스프라이트
		bool bH = GlobalData.m_PlayData.IsMyHome;

		// A positive CompareScore picks "txt_win" when IsMyHome is true and "txt_lose" when it is
		// false; a negative result reverses both, and zero picks "txt_draw".
		string strResultSpr = string.Empty;
		// 승
		if ( 0 < sim.CompareScore() ) strResultSpr = bH ? "txt_win" : "txt_lose";
		// 패
		else if ( 0 > sim.CompareScore() ) strResultSpr = bH ? "txt_lose" : "txt_win";
		// 무승부
		else strResultSpr = "txt_draw";

		uiSprResult.spriteName = strResultSpr;
		

		BPlayerCardTBL tblPlayerCard = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerTBL tblPlayer = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
		BPlayerCard pitcherW, pitcherL, pitcherS;

		uint win_pitcher_uid = sim.GetWinPitcher();
		uint lose_pitcher_uid = sim.GetLosePitcher();
		uint save_pitcher_uid = sim.GetSavePitcher();

		// away_key and home_key swap lineups depending on who leads; away_key is used below for the
		// win and save pitchers, home_key for the lose pitcher.
		uint away_key = 0 < GlobalData.m_PlayData.AIsimulator.CompareScore() ? GlobalData.m_PlayData.lineupUID[1] : GlobalData.m_PlayData.lineupUID[0];
		uint home_key = 0 < GlobalData.m_PlayData.AIsimulator.CompareScore() ? GlobalData.m_PlayData.lineupUID[0] : GlobalData.m_PlayData.lineupUID[1];

		// A pitcher UID missing from the card table gets fixed fallback text. A found card's name
		// comes from a fresh BPlayerCardBaseInfo, initialised with the card UID and the ownership
		// flag of its lineup key.
		if ( tblPlayerCard.FindFromTBL( win_pitcher_uid, out pitcherW ) ) {
			BPlayerCardBaseInfo bs = new BPlayerCardBaseInfo();
			bs.initialize(pitcherW.m_UID, Utility.CheckBattleModeMyTeam(away_key));
			uiLabelPitcherW.text = bs.GetName();
		}
		else {
			uiLabelPitcherW.text = "없음";
		}

		if ( tblPlayerCard.FindFromTBL( lose_pitcher_uid, out pitcherL ) ) {
			BPlayerCardBaseInfo bs = new BPlayerCardBaseInfo();
			bs.initialize(pitcherL.m_UID, Utility.CheckBattleModeMyTeam(home_key));
			uiLabelPitcherL.text = bs.GetName();
		}
		else {
			uiLabelPitcherL.text = "없음";
		}

		if ( tblPlayerCard.FindFromTBL( save_pitcher_uid, out pitcherS ) ) {
			BPlayerCardBaseInfo bs = new BPlayerCardBaseInfo();
			bs.initialize(pitcherS.m_UID, Utility.CheckBattleModeMyTeam(away_key));
			uiLabelPitcherS.text = bs.GetName();
		}
		else {
			uiLabelPitcherS.text = "없음";
		}

		Debug.Log(string.Format("W{0} / L{1} / S{2}", sim.GetWinPitcher(), sim.GetLosePitcher(), sim.GetSavePitcher()));

        // The pitcher names group is hidden only in Challenge mode, while the pitch result group
        // below is hidden in both Challenge and Tutorial.
        goPitcherInfoGroup.SetActive(GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge ? false : true);

		// 스코어 상세
		_SetInningData(sim.m_Inning, sim.m_Team[0], uiLabelAwayScore, false );
		_SetInningData(sim.m_Inning, sim.m_Team[1], uiLabelHomeScore, true );

        if (GlobalData.m_PlayData.mode == E_GAME_MODE.Challenge ||
            GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
        {
            goPitchResultGroup.SetActive(false);
        }
        else
        {
            goPitchResultGroup.SetActive(true);
        }
	}

	/// <summary>
	/// Writes one team's line score: twelve inning cells, then total runs, hits, errors and walks
	/// at indices 12 to 15, so each label array needs at least sixteen entries.
	/// </summary>
	void _SetInningData( int nEndInning, AISimulationTeam aiTeam, UILabel[] label, bool bHome ) {
		for ( int i=0 ; i<12 ; ++i ) {

			// For the home row, the last played inning shows "X" when the simulation ended in a
			// top half. With nEndInning 9 and eIT_TOP, cell 8 becomes "X".
			if ( bHome == true && nEndInning - 1 == i && GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP ) {
				label[i].text = "X";
			}
			else {
				// Innings at or past nEndInning show "-". With nEndInning 9, cells 0 to 8 show
				// runs and cells 9 to 11 show "-".
				label[i].text = nEndInning > i ? aiTeam.m_InningScore[i] .ToString() : "-";
			}
		}
		label[12].text = aiTeam.m_Score.ToString();
		label[13].text = aiTeam.GetHitCount() .ToString();
		label[14].text = aiTeam.m_ErrorCount.ToString();
		label[15].text = aiTeam.m_BBCount.ToString();

	}
}
