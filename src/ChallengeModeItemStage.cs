/*
 * Backs one stage entry inside a level. Assigning `data` reads the description text and game
 * setting from tables. It then places the AI team logo and the player's logo (a fixed "my team"
 * texture when the lineup UID is 0) into the home and away slots according to `bHome`. Selection
 * works like the level entry: OnClickSelect passes the toggle value to `toggleState`. A first
 * selection stores the stage number in the challenge manager, and a repeat selection opens the
 * detail popup through OnClickDetail. SetComplete lights the star sprites, and SetSelectStage
 * switches the toggle on.
 */
using UnityEngine;

public class ChallengeModeItemStage : MonoBehaviour
{
	[SerializeField] public  GameObject goOpen;
	[SerializeField] public  GameObject goLock;
	[SerializeField] public  UISprite[] uiSprComplete;
	[SerializeField] public  UITexture uiTexTeam_Home;
	[SerializeField] public  UITexture uiTexTeam_Away;
	[SerializeField] public  UIToggle uiToggle;
	[SerializeField] public  UILabel  uiLabelDesc;
	[SerializeField] public	 GameObject[] goMyPlayerTag;

	private int m_nStage = 0;
	/// <summary>
	/// Updated only through `toggleState`; true while this entry is the selected one.
	/// </summary>
	public bool m_bSelect = false;
	private bool m_bOpen = false;

	private S_ChallengeProperty m_stProperty;
	private S_ChallengeReward m_stReward;
	private S_ChallengeSetting m_stGameSetting;
	private string m_szDesc;

	public int stage
	{
		get { return m_nStage; }
		set 
		{ 
			m_nStage = value;
			// This label shows "STAGE n", not the description; the description text is kept
			// separately in m_szDesc.
			uiLabelDesc.text = string.Format("STAGE {0}", m_nStage.ToString());
		}
	}

	public bool toggleState
	{
		get { return uiToggle.value; }
		set
		{
			if( (m_bSelect == true) && (value == true) )
			{
				OnClickDetail();
				return;
			}
			
			m_bSelect = value;
			
			if( m_bSelect == true )
			{
				GlobalData.m_PlayData.challengeMgr.stage = m_nStage;
			}
		}
	}

	public S_ChallengeProperty data
	{
		get { return m_stProperty; }
		set 
		{ 
			m_stProperty = value;

			BChallengeStringTBL tableString = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_STRING_TBL) as BChallengeStringTBL;
			// The lookup results are not checked, so the description and setting are whatever the
			// out parameters return.
			tableString.FindFromTBL( m_stProperty.nDescUID, out m_szDesc );
			// ai
			BChallengeGameSettingTBL tableGame = GlobalData.GetTable(TBL_NAME.eTN_CHALLENGE_SETTING_TBL) as BChallengeGameSettingTBL;
			tableGame.FindFromTBL( m_stProperty.nGamesettingUID, out m_stGameSetting );

			// 어디가 홈인지 어웨이인지
			bool bHome = m_stGameSetting.bHome;

			// The logo index is the team UID plus one; a lineup whose team UID is 4 uses logo 5.
			Texture2D texNpc = Utility.GetTeamLogoTexture( (uint)(Utility.GetTeamUID( m_stGameSetting.nAILineupUID ) + 1), TEAM_LOGO_SIZE.eTLS_M );	
			Texture2D texTeam = null;
			// A player lineup UID of 0 uses the fixed "my team" logo from the team logo bundle
			// instead of a table team.
			if( m_stGameSetting.nMyLineupUID == 0 )
			{
				string	strTextureRscName = "Texture/TeamLogo/128_MyTeam";
				Texture2D tex = AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_TeamLogo", strTextureRscName ) as Texture2D;
				if( tex != null )
				{
					texTeam = tex;
				}
			}
			else
			{
				texTeam = Utility.GetTeamLogoTexture( (uint)(Utility.GetTeamUID( m_stGameSetting.nMyLineupUID ) + 1), TEAM_LOGO_SIZE.eTLS_M );	
			}
			// If either logo is missing, neither slot is changed and both player tags keep their
			// current state.
			if( texNpc != null && texTeam != null )
			{
				if( bHome )
				{
					uiTexTeam_Home.mainTexture 	= texTeam;
					uiTexTeam_Away.mainTexture 	= texNpc;
					// The tag is hidden at index 0 when the player is home and at index 1 when
					// away.
					goMyPlayerTag[0].SetActive(false);
				}
				else
				{
					uiTexTeam_Home.mainTexture 	= texNpc;
					uiTexTeam_Away.mainTexture 	= texTeam;
					goMyPlayerTag[1].SetActive(false);
				}
			}
		}
	}

	public string desc
	{
		get { return m_szDesc; }
	}

	public S_ChallengeSetting gameSetting
	{
		get { return m_stGameSetting; }
	}

	public bool open
	{
		get { return m_bOpen; }
		set
		{
			m_bOpen = value;

			goOpen.SetActive( m_bOpen ? true : false );
			goLock.SetActive( m_bOpen ? false : true );
		}
	}

	//============================================================================
	// Unity Functions
	//============================================================================
	void OnDestroy()
	{

	}

	//============================================================================
	// others
	//============================================================================
	public void SetSelectStage()
	{
		// This sets only the toggle's value; it does not call `toggleState` itself.
		uiToggle.value = true;
	}

	public void SetComplete( int nCount )
	{
		for( int i = 0; i < uiSprComplete.Length; ++ i )
		{
			// Star i is lit when nCount > i; with three sprites and nCount 2, the first two are
			// lit and the third is dark. A count of 0 or less darkens every star.
			uiSprComplete[i].spriteName = (nCount > i) ? "32_Star_Chllange" : "32_Star_Chllange_Blk";
		}
	}

	public void OnClickDetail()
	{
		MonoBehaviourExtend gameScene = GlobalData.GetGameManager();
		// The popup receives the stored property, setting and description before it is shown.
		if( gameScene.GetClassType() == (int)E_CLASSTYPE.CHALLENGE_MODE_SCENE )
		{
			ChallengeModeScene scene = gameScene as ChallengeModeScene;
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
			scene.m_SceneUI.m_PopupDetail.SetDetailData( m_stProperty, m_stGameSetting, m_szDesc );
			scene.m_SceneUI.ShowDetailPopup( true );
		}
	}

	public void OnClickSelect()
	{
		toggleState = uiToggle.value;
		if(uiToggle.value)
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
			ChallengeModeScene gameScene = (GlobalData.GetGameManager() as ChallengeModeScene);
			if( null != gameScene )
			{
				// The scroll is placed by this stage's level from its property data plus its stage
				// number.
				gameScene.m_SceneUI.RepositionScroll( m_stProperty.nLevel, m_nStage );
			}
		}
	}
}
