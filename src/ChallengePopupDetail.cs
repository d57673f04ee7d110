/*
 * Shows the details of one challenge stage: SetDetailData fills the title, goals, rewards and the
 * starting game situation from a property row and a setting row, and keeps both rows. OnClickStart
 * starts the stage from those kept rows, so SetDetailData must run first; OnClickClose hides the
 * popup through the challenge scene's UI.
 */
using UnityEngine;

public class ChallengePopupDetail : MonoBehaviour {
	public	UILabel	uiLabelTitle;
	public	UILabel	uiLabelDesc;
	public	UILabel	uiLabelMain;
	public	UILabel[]	uiLabelSub;
	public	UILabel[]	uiLabelReward;
	public	UILabel	uiLabelInning;
	public	UILabel	uiLabelInningLimit;
	public	UILabel[]	uiLabelScore;
	public	UILabel[]	uiLabelTeamName;
	public	UISprite[]	uiSprBall;
	public	UISprite[]	uiSprStrike;
	public	UISprite[]	uiSprOut;
	public	UISprite[]	uiSprBaseRunner;	
	public	UISprite[]	uiSprMyTeamFlag;

	private	S_ChallengeProperty	m_stProperty;
	private	S_ChallengeSetting	m_stSetting;

	void Start () 
	{	
	}
	

	public	void	SetDetailData(S_ChallengeProperty stProperty, S_ChallengeSetting stSetting, string szDesc) {
		m_stSetting = stSetting;
		m_stProperty = stProperty;

		uiLabelTitle.text = string.Format("LEVEL {0} - STAGE {1}", stProperty.nLevel.ToString(), stProperty.nStage.ToString());
		// szDesc is used as a format string with the level number as its only argument.
		uiLabelDesc.text = string.Format(szDesc, stProperty.nLevel.ToString());
		
		BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		for(int i=0;i<uiLabelReward.Length;i++) {
			ItemInfo	info = null;
			// A reward label is only overwritten when its item is found, so an unmatched one keeps
			// its earlier text; the reward arrays must be at least as long as uiLabelReward.
			if(tbl.FindFromTBL((uint)stProperty.nRewardID[i], out info) == true) {
				uiLabelReward[i].text = string.Format("{0} {1}", stProperty.nRewardCount[i].ToString(), info.ItemName);
			}
		}
					
		BChallengeStringTBL strTbl = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;
		string szMainDesc;
		if(strTbl.FindFromTBLType((int)stProperty.eMainType, out szMainDesc) == true) {
			uiLabelMain.text = string.Format(szMainDesc, stProperty.nMainQualify.ToString());
		}

		for(int i=0;i<uiLabelSub.Length;i++) {
			// Sub goal labels are hidden first and shown only when their goal type has a string.
			uiLabelSub[i].enabled = false;
			string szSubDesc;
			if(strTbl.FindFromTBLType((int)stProperty.eSubType[i], out szSubDesc) == true) {
				uiLabelSub[i].text = string.Format(szSubDesc, stProperty.nSubQualify[i].ToString());
				uiLabelSub[i].enabled = true;
			}
		}

		#region PVP SCENE
		for(int i=0;i<uiSprBall.Length;i++) {
			// Lights the first nBall sprites, e.g. nBall 2 lights indexes 0 and 1; strikes and
			// outs follow the same rule.
			uiSprBall[i].enabled = (stSetting.nBall > i) ? true : false;
		}

		for(int i=0;i<uiSprStrike.Length;i++) {
			uiSprStrike[i].enabled = (stSetting.nStrike > i) ? true : false;
		}

		for(int i=0;i<uiSprOut.Length;i++) {
			uiSprOut[i].enabled = (stSetting.nOut > i) ? true : false;
		}

		uiSprBaseRunner[0].enabled = stSetting.b1Base;
		uiSprBaseRunner[1].enabled = stSetting.b2Base;
		uiSprBaseRunner[2].enabled = stSetting.b3Base;

		// Index 1 is the home side and index 0 the away side, so the player's score goes to 1 when
		// bHome is set.
		uiLabelScore[1].text = (stSetting.bHome) ? stSetting.nMyScore.ToString() : stSetting.nAIScore.ToString();
		uiLabelScore[0].text = (stSetting.bHome) ? stSetting.nAIScore.ToString() : stSetting.nMyScore.ToString();

		uiLabelInning.text = stSetting.nStartIninning.ToString() + BCommonStringTBL.GetStringG(
			(stSetting.bTop) ? (uint)eSTRING.eCS_WORD_TOP : (uint)eSTRING.eCS_WORD_BOTTOM );
		

		string szInningLimit;
		strTbl.FindFromTBL(2000, out szInningLimit);
		uiLabelInningLimit.text = string.Format(szInningLimit, stSetting.nLimitInning);

		// A lineup UID of 0 means the player's own team UID is used instead.
		uint nMyTeamUID = (m_stSetting.nMyLineupUID == 0) ? GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID : m_stSetting.nMyLineupUID;
		uint nTeamUID = m_stSetting.nAILineupUID;
		uiSprMyTeamFlag[1].enabled = (m_stSetting.bHome) ? true : false;
		uiSprMyTeamFlag[0].enabled = (m_stSetting.bHome) ? false : true;
		uiLabelTeamName[0].text = Utility.GetTeamName(Utility.GetTeamUID((m_stSetting.bHome) ? nTeamUID : nMyTeamUID), true);
		uiLabelTeamName[1].text = Utility.GetTeamName(Utility.GetTeamUID((m_stSetting.bHome) ? nMyTeamUID : nTeamUID), true);	

		#endregion
	}

	public	void	OnClickClose() {
		MonoBehaviourExtend script = GlobalData.GetGameManager();
		// Only acts when the current game manager is the challenge mode scene.
		if(script.GetClassType() == (int)E_CLASS_TYPE.CHALLENGE_MODE_SCENE) {
			ChallengeModeScene scene = script as ChallengeModeScene;
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
			scene.m_SceneUI.ShowDetailPopup(false);
		}
	}

	public	void	OnClickStart() {
		ChallengeModeScene csScene = GlobalData.GetGameManager() as ChallengeModeScene;
		if(csScene != null) {
			// Starting from this popup clears the scene's cheat flag before the stage begins.
			csScene.m_bCheatGame = false;
		}

		GlobalData.m_PlayData.challengeMgr.Init(m_stProperty, m_stSetting);
	}
}
