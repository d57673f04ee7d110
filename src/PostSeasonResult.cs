/*
 * Runs the end-of-postseason screen as a click-driven series of panels: the champion, the player's
 * final postseason rank, the reward, and an MVP card, then leaves for the league setting scene.
 * Start wires up the level and network managers, caches the four panels and the title label, and
 * reads season, league type and rank from league data. When the player's team finished first it
 * also tries to build the MVP card. It then asks the server to end the season and shows the first
 * panel. Each mouse release in Update advances btSequence, and OnReceiveServerMessage routes the
 * end-season reply to the league network manager.
 */
using System.IO;
using UnityEngine;

public class PostSeasonResult : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;

	private s_NetManager NETMANAGER;

	private GameObject UI_PostSeasonChampion;

	private GameObject UI_PostSeasonMVP;

	private GameObject UI_PostSeasonResult;

	private GameObject UI_PostSeasonReward;

	private GameObject Label_Title;

	/// <summary>
	/// True only when the postseason rank is 1; it decides whether the rank panel is skipped and
	/// whether an MVP card is attempted.
	/// </summary>
	private bool bVictory;

	/// <summary>
	/// Set only once the MVP card is actually built, so the MVP step is skipped when no best player
	/// or table entry is found.
	/// </summary>
	private bool bMvp;

	private byte btPostSeasonRank;

	private byte btSeasonNumber;

	private byte btLeagueType;

	/// <summary>
	/// Next step for UpdateNextSequence: 0 champion, 1 rank, 2 reward, 3 MVP, 4 or higher leaves
	/// the scene.
	/// </summary>
	private byte btSequence;

	private KBO_TEAM eChampionTeam = KBO_TEAM.eKT_NONE;

	private KBO_TEAM eMyTeam = KBO_TEAM.eKT_NONE;

	private void Start()
	{
		GameObject levelManagerObject = GameObject.Find("LevelManager");
		if (levelManagerObject)
		{
			LEVEL_MANAGER = levelManagerObject.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
		}
		
		GameObject netManagerObject = GameObject.Find("NetManager");
		if (netManagerObject)
		{
			NETMANAGER = netManagerObject.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}
		GlobalData.SetGameManager(this);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)8);
		NETMANAGER.Write.SerializeEnd();

		// The panels are looked up while still active, since GameObject.Find returns only active
		// objects; the step methods then toggle them.
		UI_PostSeasonChampion = GameObject.Find("UI_PostSeasonChampion");
		UI_PostSeasonResult = GameObject.Find("UI_PostSeasonResult");
		UI_PostSeasonReward = GameObject.Find("UI_PostSeasonReward");
		UI_PostSeasonMVP = GameObject.Find("UI_PostSeasonMVP");
		Label_Title = GameObject.Find("Label_Title");
		LeagueData leagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		eChampionTeam = leagueData.m_PostSeasonInfo.GetChampionTeam();
		eMyTeam = Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		btPostSeasonRank = leagueData.m_btLeagueSeriesRank;
		btSeasonNumber = leagueData.m_LeagueSeason;
		btLeagueType = (byte)leagueData.m_LeagueType;
		bVictory = btPostSeasonRank == 1 ? true : false;

		if (bVictory)
		{
			GameObject mvpCardPos = GameObject.Find("MVPPlayerCardPos");
			LEVEL_MANAGER.m_GameRankManager.SetRankList();
			RecordDataPlayer bestPlayer = LEVEL_MANAGER.m_GameRankManager.GetGPBestPlayer(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
			if (bestPlayer != null)
			{
				BPlayerTBL bPlayerTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
				BPlayerCardTBL bPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
				BPlayerCard mvpCardInfo = null;
				BPlayer mvpPlayerInfo = null;
				// Both lookups must succeed: the card table by player card UID, then the player
				// table by that card's player UID; the main position fills both position arguments
				// of the new card.
				if (bPlayerCardTBL.FindFromTBL((uint)bestPlayer.m_nPlayerCardUID, out mvpCardInfo) && bPlayerTBL.FindFromTBL(mvpCardInfo.m_PlayerUID, out mvpPlayerInfo))
				{
					PlayerCard playerCard = GameRule.BuildNewPlayerCard((int)bestPlayer.m_TeamUID, (int)mvpCardInfo.m_PlayerUID, bestPlayer.m_nPlayerCardUID, mvpPlayerInfo.m_MainPosition, mvpPlayerInfo.m_MainPosition, 0, null);
					GameObject mvpCard = Object.Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Front")) as GameObject;
					PlayerCardDisplay2015.DisplayPlayerCard_Large(mvpCard, playerCard);
					// Parented under MVPPlayerCardPos and reset to its origin at unit scale so the
					// card sits exactly at that anchor.
					mvpCard.transform.parent = mvpCardPos.transform;
					mvpCard.transform.localPosition = Vector3.zero;
					mvpCard.transform.localScale = Vector3.one;
					bMvp = true;
				}
			}
		}
		// The end-season request goes out before the first panel shows; its reply arrives in
		// OnReceiveServerMessage.
		LEVEL_MANAGER.m_LeagueNetworkManager.InfoManager._REQ_LEAGUE_END_SEASON();
		// Shows the champion panel right away, so the first click already moves on to step 1 or 2.
		UpdateNextSequence();
	}

	public override int GetClassType()
	{
		return 30;
	}

	private void Update()
	{
		// Any left-button release, anywhere on screen, advances one step.
		if (Input.GetMouseButtonUp(0))
		{
			UpdateNextSequence();
		}
	}

	private void UpdateNextSequence()
	{
		// A win with an MVP runs 0, 2, 3, then 4: champion, reward, MVP, leave; a loss runs 0, 1,
		// 2, then 4: champion, rank, reward, leave, because bMvp stays false off the victory path.
		switch (btSequence)
		{
		case 0:
			UpdateChampionTeam();
			if (bVictory)
			{
				btSequence = 2;
			}
			else
			{
				btSequence = 1;
			}
			break;
		case 1:
			UpdatePostSeasonResult();
			btSequence = 2;
			break;
		case 2:
			UpdatePostSeasonReward();
			if (bMvp)
			{
				btSequence = 3;
			}
			else
			{
				btSequence = 4;
			}
			break;
		case 3:
			UpdatePostSeasonMVP();
			btSequence = 4;
			break;
		// Step 4 and any higher value land here; btSequence is set to 5 before leaving.
		default:
			btSequence = 5;
			MoveNextScene();
			break;
		}
	}

	private void MoveNextScene()
	{
		// Both postseason scenes are removed before the league setting scene is pushed.
		LEVEL_MANAGER.DeleteScene(GameScene.PostseasonMainScene);
		LEVEL_MANAGER.DeleteScene(GameScene.PostSeasonResultScene);
		LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
	}

	private void UpdateChampionTeam()
	{
		// Each step method activates exactly one of the four panels and rewrites the shared title
		// label.
		UI_PostSeasonChampion.SetActive(true);
		UI_PostSeasonResult.SetActive(false);
		UI_PostSeasonReward.SetActive(false);
		UI_PostSeasonMVP.SetActive(false);
		Label_Title.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(230191u), btSeasonNumber);
		GameObject championLogo = GameObject.Find("Texture_Champion");
		// Logo id is the champion's enum value plus one; with no texture found the logo keeps its
		// existing image.
		Texture teamLogoTexture = Utility.GetTeamLogoTexture((uint)(eChampionTeam + 1), TEAM_LOGO_SIZE.eTLS_L);
		if (teamLogoTexture != null)
		{
			championLogo.GetComponent<UITexture>().mainTexture = teamLogoTexture;
		}
		GameObject championDesc = UI_PostSeasonChampion.transform.FindChild("Label_Desc1").gameObject;
		// The description is filled only when the player's team won; otherwise it is hidden.
		if (bVictory)
		{
			championDesc.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230192u);
		}
		else
		{
			championDesc.SetActive(false);
		}
	}

	private void UpdatePostSeasonResult()
	{
		UI_PostSeasonChampion.SetActive(false);
		UI_PostSeasonResult.SetActive(true);
		UI_PostSeasonReward.SetActive(false);
		UI_PostSeasonMVP.SetActive(false);
		Label_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btSeasonNumber) + "시즌 포스트 시즌 결과";
		GameObject rankLabel = GameObject.Find("Label_Txt_Rank");
		rankLabel.GetComponent<UILabel>().text = btPostSeasonRank + "위";
	}

	private void UpdatePostSeasonReward()
	{
		UI_PostSeasonChampion.SetActive(false);
		UI_PostSeasonResult.SetActive(false);
		UI_PostSeasonReward.SetActive(true);
		UI_PostSeasonMVP.SetActive(false);
		Label_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btSeasonNumber) + "시즌 포스트 시즌 결과 보상";
		BLeaguePostSeasonResultTBL bLeaguePostSeasonResultTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL) as BLeaguePostSeasonResultTBL;
		BLeagueSeasonResult rewardInfo = null;
		// The reward row is keyed by season, league type and rank; with no matching row the panel
		// still shows, but its labels and icon keep whatever they held.
		if (bLeaguePostSeasonResultTBL.FindFromTBL(btSeasonNumber, btLeagueType, btPostSeasonRank, out rewardInfo))
		{
			GameObject itemNameLabel = GameObject.Find("Label_ItemName");
			GameObject itemCountLabel = GameObject.Find("Label_ItemCount");
			GameObject itemIcon = GameObject.Find("Texture_ItemIcon");
			itemNameLabel.GetComponent<UILabel>().text = Utility.GetRewardItemName(rewardInfo.m_RewardItemUID);
			itemCountLabel.GetComponent<UILabel>().text = "x" + rewardInfo.m_RewardItemCount;
			ItemInfo itemInfo = null;
			BItemTBL bItemTBL = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			if (bItemTBL.FindFromTBL(rewardInfo.m_RewardItemUID, out itemInfo))
			{
				// For an ItemIcon of "icons/gold" the path is "Texture/icons/gold" and the bundle
				// name ends in "gold", taken from the file name only.
				string path = "Texture/" + itemInfo.ItemIcon;
				Texture2D texture2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_Icon_" + Path.GetFileName(path), path) as Texture2D;
				if (texture2D != null)
				{
					itemIcon.GetComponent<UITexture>().mainTexture = texture2D;
				}
			}
		}
	}

	private void UpdatePostSeasonMVP()
	{
		UI_PostSeasonChampion.SetActive(false);
		UI_PostSeasonResult.SetActive(false);
		UI_PostSeasonReward.SetActive(false);
		UI_PostSeasonMVP.SetActive(true);
		Label_Title.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(230194u), btSeasonNumber);
		GameObject mvpDesc = UI_PostSeasonMVP.transform.FindChild("Label_Desc1").gameObject;
		mvpDesc.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(230193u), btSeasonNumber);
	}

	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
		case PROTOCAL_TYPE.A_LEAGUE_END_SEASON:
			// Only the end-season reply is handled; a false result from the league network manager
			// is logged, and every other protocol type is ignored.
			if (!LEVEL_MANAGER.m_LeagueNetworkManager.onNetworkEventHandler(pType))
			{
				Debug.LogError("League End Season Error");
			}
			break;
		}
	}
}
