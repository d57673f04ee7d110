/*
 * Backs one selectable entry in the challenge-mode level list. Setting `level`, `totalStarCount`,
 * `rewardItem` and `open` writes the values straight into the bound labels, reward texture and
 * open/locked objects. A click goes through OnClickLevel, which passes the toggle's current value
 * into `toggleState`. A first selection records this level in the shared challenge manager and
 * recentres the level scroll. Selecting the entry again while it is already selected calls
 * ProcessLevel, which builds the stage UI and asks the scene for that level's stages.
 */
using UnityEngine;

public class ChallengeModeItemLevel : MonoBehaviour 
{
	// Object
	[SerializeField] public  GameObject goOpen;
	[SerializeField] public  GameObject goLock;
	[SerializeField] public  UILabel 	uiLabelStarCurr;
	[SerializeField] public  UILabel 	uiLabelStarMax;
	[SerializeField] public  UILabel 	uiLabelLevel;
	[SerializeField] public  UILabel 	uiLabelReward;
	[SerializeField] public  UILabel 	uiLabelLevelLock;
	[SerializeField] public  UITexture 	uiTexReward;
	
	[SerializeField] public	 UIToggle	uiToggle;

	private int m_nLevel = 0;
	/// <summary>
	/// Stored and returned as given; nothing in this class displays it.
	/// </summary>
	private int m_nClearStageCount = 0;
	private int m_nTotalStarCount = 0;
	private uint m_nRewardItemUID = 0;
	private bool m_bOpen = false;
	private bool m_bSelect = false;

	public int level
	{
		get { return m_nLevel; }
		set 
		{
			m_nLevel = value; 
			// Both the open and the locked label get the same text, so the level shows whichever
			// object is active; for example 3 becomes "LEVEL 3".
			uiLabelLevel.text 		= string.Format("LEVEL {0}", m_nLevel.ToString());
			uiLabelLevelLock.text	= string.Format("LEVEL {0}", m_nLevel.ToString());
		}
	}

	public int clearStage
	{
		get { return m_nClearStageCount; }
		set { m_nClearStageCount = value; }
	}

	public int totalStarCount
	{
		get { return m_nTotalStarCount; }
		set 
		{ 
			m_nTotalStarCount = value;
			uiLabelStarCurr.text = m_nTotalStarCount.ToString();
		}
	}

	public uint rewardItem
	{
		get { return m_nRewardItemUID; }
		set 
		{
			// The UID is stored before the lookup, so it changes even when the table has no such
			// item.
			m_nRewardItemUID = value;

			BItemTBL table = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo stInfo;
			if( table.FindFromTBL(m_nRewardItemUID, out stInfo) )
			{	
				// The bundle name is built from the file-name part of the resource path; an icon
				// "Icon/Ball" gives resource "Texture/Icon/Ball" and bundle
				// "AssetBundle_Texture_Icon_Ball".
				string strTextureRscName = "Texture/" + stInfo.ItemIcon;
				Texture2D	texItem = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_"+System.IO.Path.GetFileName(strTextureRscName), strTextureRscName, true) as Texture2D;
				// If the texture fails to load, the previous texture stays but the name label is
				// still updated.
				if( texItem != null )
				{
					uiTexReward.mainTexture = texItem;
				}
				
				uiLabelReward.text = stInfo.ItemName;
			}
			else
			{
				Debug.LogError("ChallengeMode Level Clear Reward Item UID not in TBL");
			}
		}
	}
	
	public bool toggleState
	{
		get { return uiToggle.value; }
		set
		{
			// A repeat selection of the already selected entry opens the level and returns, so
			// m_bSelect stays true.
			if( (m_bSelect == true) && (value == true) )
			{
				ProcessLevel();
				return;
			}

			// A deselect only clears the flag and leaves the manager's level as it was.
			m_bSelect = value;
			// Sound는 Clicked에서 발생하도록 수정
			if( m_bSelect == true )
			{
				GlobalData.m_PlayData.challengeMgr.level = m_nLevel;
			}
		}
	}

	public bool open
	{
		get { return m_bOpen; }
		set
		{
			m_bOpen = value;
			// Exactly one of the open and locked objects is active at a time.
			goOpen.SetActive( m_bOpen ? true : false );
			goLock.SetActive( m_bOpen ?false : true );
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
	public void OnClickLevel()
	{
		// The toggle has already changed when the click arrives, so its value is what gets
		// forwarded.
		toggleState = uiToggle.value;
		if(uiToggle.value)
		{
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

			// The `as` cast gives null outside the challenge scene, and the scroll step is then
			// skipped.
			ChallengeModeScene gameScene = (GlobalData.GetGameManager() as ChallengeModeScene);
			if( null != gameScene )
			{
				gameScene.m_SceneUI.RepositionScrollLevel( m_nLevel );
			}
		}
	}

	public void ProcessLevel()
	{
		MonoBehaviourExtend gameScene = GlobalData.GetGameManager();
		// The class type is checked before the cast, so nothing happens in any other scene. The
		// stage UI is initialised before the stage request is sent.
		if( gameScene.GetClassType() == (int)E_CLASSTYPE.CHALLENGE_MODE_SCENE )
		{
			ChallengeModeScene scene = gameScene as ChallengeModeScene;
			scene.m_SceneUI.InitStageUI( m_nLevel );
			scene.REQ_CHALLENGE_STAGE( m_nLevel );
		}
	}
}
