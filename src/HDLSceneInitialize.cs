/*
 * Drives a staged intro panel: team logos, colours, stadium name, the attacking lineup and the
 * defensive positions are read from GlobalData and the manager's AI teams into serialized UI
 * widgets. Initialize must run first; it fills the widgets, creates the shared player card once
 * and hides every stage panel. SetState then shows exactly one of four stage panels, and
 * OnClickSkip forwards a skip to the hit scene only when the panel and the hit scene's own state
 * agree. ShowPlayerCardInfo and SetFocusPlayer share the single card instance and hide it whenever
 * focus moves.
 */
using UnityEngine;

/// <summary>
/// The first four values match goStateUI indices 0 to 3 in SetState; TOTAL is never shown.
/// </summary>
public enum E_HDL_INIT
{
	eHI_SPONSER,
	eHI_TEAM,
	eHI_ATK_LINEUP,
	eHI_DEF_POSITION,

	TOTAL,
}

public class HDLSceneInitialize : MonoBehaviour 
{
	public HDLSceneManager m_Mgr;

	[SerializeField]
	GameObject[]			goStateUI;
	E_HDL_INIT				m_eState;

	// E_HDL_INIT.eHI_TEAM
	[SerializeField]
	UITexture[]				uiTexTeamLogo;
	[SerializeField]
	UILabel					uiLabelStadium;
	[SerializeField]
	UISprite[]				uiSprTeamColor;

	// E_HDL_INIT.eHI_ATK_LINEUP
	[SerializeField]
	UITexture				uiTexAtkTeamLogo;
	[SerializeField]
	UILabel					uiLabelTeamName;
	[SerializeField]
	HDLSceneSimplePlayerInfo[]		BatterPlayerInfo;
	[SerializeField]
	HDLSceneSimplePlayerInfo		PitcherPlayerInfo;

	// E_HDL_INIT.eHI_DEF_POSITION
	[SerializeField]
	UITexture				uiTexDefTeamLogo;
	[SerializeField]
	HDLSceneSimplePlayerInfo[]		DefPlayerInfo;

	/// <summary>
	/// Created lazily in Initialize; every method that touches it assumes Initialize already ran.
	/// </summary>
	GameObject				goPlayerCard;


	float					m_fEndTime;
	float					m_fTick;

	bool					m_bStart;

	void Update() 
	{
	}

	public void Initialize()
	{
		_SetTeam();
		_SetLineUp();

		if(null == goPlayerCard)
		{
			goPlayerCard = GameObject.Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front")) as GameObject;
			goPlayerCard.transform.parent 		= transform;
			goPlayerCard.transform.localPosition 	= Vector3.zero;
			goPlayerCard.transform.localScale 	= Vector3.one;

			goPlayerCard.SetActive(false);
		}
		// TOTAL matches no stage, so the next SetState call always passes its equality guard, even
		// for the stage that was last shown.
		m_eState			= E_HDL_INIT.TOTAL;
		for(int i=0;i<goStateUI.Length;i++)
			goStateUI[i].SetActive(false);
	}

	public void SetState(E_HDL_INIT eState)
	{
		// Repeating the current state does nothing, so the lineup refresh and the focus reset run
		// only on a real change.
		if(m_eState == eState)
			return;

		m_eState = eState;

		switch(m_eState)
		{
		case E_HDL_INIT.eHI_SPONSER:	
			goStateUI[0].SetActive(true);
			goStateUI[1].SetActive(false);
			goStateUI[2].SetActive(false);
			goStateUI[3].SetActive(false);
			break;
		case E_HDL_INIT.eHI_TEAM:
			{
				goStateUI[0].SetActive(false);
				goStateUI[1].SetActive(true);
				goStateUI[2].SetActive(false);
				goStateUI[3].SetActive(false);	
			}
			break;
		case E_HDL_INIT.eHI_ATK_LINEUP:
			{
				// Team and lineup widgets are rebuilt here, so data that changed since Initialize,
				// such as the inning half, shows up.
				_SetTeam();
				_SetLineUp();

				goStateUI[0].SetActive(false);
				goStateUI[1].SetActive(false);
				goStateUI[2].SetActive(true);
				goStateUI[3].SetActive(false);	
			}
			break;
		case E_HDL_INIT.eHI_DEF_POSITION:
			{
				// Entering the defense stage closes any open card and moves focus back to the
				// first batter slot.
				goPlayerCard.SetActive(false);
				BatterPlayerInfo[0].SetFocusPlayer();

				goStateUI[0].SetActive(false);
				goStateUI[1].SetActive(false);
				goStateUI[2].SetActive(false);
				goStateUI[3].SetActive(true);	
			}
			break;
		}


		gameObject.SetActive(true);
		m_fTick 	= 0;
		m_bStart	= true;
	}

	public void OnClickSkip()
	{
		// The hit scene's state is read on every click, and a callback fires only for the pairing
		// listed below; any other combination is ignored.
		PITCHER_SCENESTATE eState = (PITCHER_SCENESTATE)m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState();

		switch(m_eState)
		{
		case E_HDL_INIT.eHI_SPONSER:	break;
		case E_HDL_INIT.eHI_TEAM:
			{
				if(eState == PITCHER_SCENESTATE.ePS_GROUND)
					m_Mgr.m_HDLHitScene.OnCallBackGround();
			}	
			break;
		case E_HDL_INIT.eHI_ATK_LINEUP:
			{
				switch(eState)
				{
				case PITCHER_SCENESTATE.ePS_LINEUP:		m_Mgr.m_HDLHitScene.OnCallBackLineUp();		break;
				case PITCHER_SCENESTATE.ePS_LINEUP_2:	m_Mgr.m_HDLHitScene.OnCallBackLineUp2();	break;
				case PITCHER_SCENESTATE.ePS_LINEUP_3:	m_Mgr.m_HDLHitScene.OnCallBackLineUp3();	break;
				}
			}
			break;
		case E_HDL_INIT.eHI_DEF_POSITION:
			{
				if(eState == PITCHER_SCENESTATE.ePS_DEFENCE_POSITION)
					m_Mgr.m_HDLHitScene.OnCallBackDefencePosition();
			}	
			break;
		}
	}

	public void ShowPlayerCardInfo(AIPlayer aiPlayer)
	{
		PITCHER_SCENESTATE ePLAY = (PITCHER_SCENESTATE)m_Mgr.m_HDLHitScene.m_SceneState.GetSceneState();
		// While the scene is in ePS_CHANGE_DEVICE_INFO, no card is shown and any open card is
		// hidden.
		if((int)ePLAY == (int)PITCHER_SCENESTATE.ePS_CHANGE_DEVICE_INFO)
		{
			goPlayerCard.SetActive(false);
			return;
		}

		PlayerCardDisplay2015.DisplayPlayerCard_Large(
			goPlayerCard, 
			aiPlayer.m_AIPlayerData.GetPlayerCardInfo(), 
			-1, 
			-1);
		goPlayerCard.SetActive(true);
	}

	public void SetFocusPlayer(int nIndex, bool bBatter=true)
	{
		// nIndex is used only for batters; for the pitcher it is ignored.
		goPlayerCard.SetActive(false);
		if(bBatter)
			BatterPlayerInfo[nIndex].SetFocusPlayer();
		else
			PitcherPlayerInfo.SetFocusPlayer();
	}

	void _SetTeam()
	{
		string strTeamNameAttack 		= Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0]));
		string strTeamNameDefense		= Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1]));
		Texture2D texLogo				= null;

		// E_HDL_INIT.eHI_TEAM
		{
			// The UID passed for the logo is the team UID plus one, so team UID 3 requests logo 4.
			texLogo = Utility.GetTeamLogoTexture(
				(uint)Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0])+1,
				TEAM_LOGO_SIZE.eTLS_L);
			if(null != texLogo)
			{
				uiTexTeamLogo[0].mainTexture = texLogo;
				uiTexTeamLogo[0].MakePixelPerfect();
			}

			texLogo = Utility.GetTeamLogoTexture(
				(uint)Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1])+1,
				TEAM_LOGO_SIZE.eTLS_L);
			if(null != texLogo)
			{
				uiTexTeamLogo[1].mainTexture = texLogo;
				uiTexTeamLogo[1].MakePixelPerfect();
			}

			uiSprTeamColor[0].color =  Utility.GetTeamColor(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0]));
			uiSprTeamColor[1].color =  Utility.GetTeamColor(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1]));
		}

		// E_HDL_INIT.eHI_ATK_LINEUP
		bool bAttackInfo = false;

		// For eIT_TOP, lineup slot 0 supplies the attack name and logo and slot 1 the defense
		// logo; in any other inning type the two are swapped.
		if(GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP)
			bAttackInfo = true;
		uiLabelTeamName.text = 	bAttackInfo == true? Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[0]),false): 
								Utility.GetTeamName(Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[1]),false);
		texLogo = Utility.GetTeamLogoTexture(
			(uint)Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[bAttackInfo==true?0:1])+1,
			TEAM_LOGO_SIZE.eTLS_M);
		if(null != texLogo)
		{
			uiTexAtkTeamLogo.mainTexture = texLogo;
			uiTexAtkTeamLogo.MakePixelPerfect();
		}
		
		// E_HDL_INIT.eHI_DEF_POSITION
		texLogo = Utility.GetTeamLogoTexture(
			(uint)Utility.GetTeamUID(GlobalData.m_PlayData.lineupUID[bAttackInfo==true?1:0])+1,
			TEAM_LOGO_SIZE.eTLS_M);
		if(null != texLogo)
		{
			uiTexDefTeamLogo.mainTexture = texLogo;
			uiTexDefTeamLogo.MakePixelPerfect();
		}

		BCommonGroundTBL tblGround 			= GlobalData.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		BCommonGround win					= null;
		// If the ground index is not in the table, the stadium label keeps its earlier text.
		if(tblGround.FindFromTBL(GlobalData.m_PlayData.groundIndex, out win))
			uiLabelStadium.text				=  win.m_Name;
	}

	void _SetLineUp()
	{
		// BatterPlayerInfo needs at least MAX_COUNT entries, one for each batting order slot.
		for(int i=0 ; i<(int)BATTER_LINEUP.MAX_COUNT ; ++i)
		{
			AIPlayer aiPlayer = m_Mgr.m_AIPlayerManager.m_AttackTeam.GetBatter((BATTER_LINEUP)i);

			BatterPlayerInfo[i].SetData(
				aiPlayer, 
				true, 
				i, 
				Utility.CheckBattleModeMyTeam(m_Mgr.m_AIPlayerManager.m_AttackTeam.GetTeamID()));
		}

		PitcherPlayerInfo.SetData(
			m_Mgr.m_AIPlayerManager.m_AttackTeam.GetPitcher(), 
			true,
			0,
			Utility.CheckBattleModeMyTeam(m_Mgr.m_AIPlayerManager.m_AttackTeam.GetTeamID()));
		
		AIPlayer[] aiDefensePlayer = m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetDefensePlayer();
		// Defensive slots 1 and up are filled first and slot 0 last; DefPlayerInfo must be at
		// least as long as the returned array, which must not be empty.
		for(int i=1 ; i<aiDefensePlayer.Length ; ++i)
		{
			DefPlayerInfo[i].SetData(
				aiDefensePlayer[i],
				false, 
				i,
				Utility.CheckBattleModeMyTeam(m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetTeamID()));
		}
		DefPlayerInfo[0].SetData(
			aiDefensePlayer[0],
			false, 
			0,
			Utility.CheckBattleModeMyTeam(m_Mgr.m_AIPlayerManager.m_DefenseTeam.GetTeamID()));
	}
}
