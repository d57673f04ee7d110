/*
 * Shows the end-of-pennant-race results screen in steps and reports the season's award winners to
 * the server. Start connects to the level and net managers, caches the UI objects, shows the final
 * rank, has the rank manager compute category leaders, and sends R_LEAGUE_REWARD. That request
 * lists individual title holders and best-position winners, and tallies how many of them belong to
 * the player's team. Clicks do nothing until OnLeagueReward sets bRecvPacket. After that, each
 * mouse release advances btStep through ranking, rank reward, individual titles, golden gloves and
 * finally the scene change. The tallies and reward fields filled during the request are read
 * later, when the title and golden-glove views build their reward panels.
 */
using System;
using UnityEngine;
using System.IO;

public class LeaguePennantRaceResult : MonoBehaviourExtend, INetwork
{
	private s_LevelManager	LEVEL_MANAGER;
	private	s_NetManager	NETMANAGER;

	/// <summary>
	/// Scene objects cached once and reused by every view. The item name, count, icon, shadow and
	/// description widgets are shared by the rank-reward, title and golden-glove views.
	/// </summary>
	private	GameObject		Label_PennantRaceResult_Title;
	private	GameObject		PennantRaceRank;
	private	GameObject		PennantRaceReward;
	private	GameObject		PennantRaceHellofFame;
	private	GameObject		PennantRaceGoldenGlove;
	private	GameObject		Label_ItemName;
	private	GameObject		Label_ItemCount;
	private	GameObject		Texture_Icon;
	private	GameObject		Sprite_BG_Shadow;
	private	GameObject		Label_RewardDesc_1;
	private	GameObject		Label_RewardDesc_2;
	
	private	RecordDataPlayer[]		BastPosition = null;

	/// <summary>
	/// The player's team, set in _REQ_LEAGUE_REWARD and compared against each winner's team there.
	/// </summary>
	private	KBO_TEAM				eMyTeamUID = KBO_TEAM.eKT_NONE;
	/// <summary>
	/// Number of individual-category winners from the player's team. UpdateHellOfFame uses it to
	/// pick the description and whether to show an item.
	/// </summary>
	private int						nTitleHolderMyTeamCount = 0;
	/// <summary>
	/// Number of best-position winners from the player's team. UpdateBestPosition multiplies the
	/// per-glove reward count by it.
	/// </summary>
	private int						nGoldenGlovMyTeamCount = 0;
	/// <summary>
	/// The item shown for title rewards is taken from the home-run row of the reward table. The
	/// count below is summed over every category that a player's-team member wins.
	/// </summary>
	private	uint					nTitleHolderRewardItemUID = 0;
	private	uint					nTitleHolderRewardItemCount = 0;
	/// <summary>
	/// Item and per-glove count, both from the best-position row of the reward table.
	/// </summary>
	private	uint					nGoldenGlovRewardItemUID = 0;
	private	uint					nGoldenGlovRewardItemCount = 0;
	/// <summary>
	/// Index of the next view that UpdateNextStep shows, from 0 to 4.
	/// </summary>
	private	byte					btStep = 0;
	/// <summary>
	/// Set once the league-reward reply is handled, whatever its result. It gates both click
	/// handling and the scene change.
	/// </summary>
	private	bool					bRecvPacket = false;

	// Use this for initialization
	void Start()
	{
		// 레벨 매니저 연결 확인
		GameObject goLevelManagerObj = GameObject.Find("LevelManager");
		
		if (goLevelManagerObj)
		{
			LEVEL_MANAGER = goLevelManagerObj.GetComponent<s_LevelManager>();
			
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
		}
		
		// NetManager 초기화
		GameObject goNetManagerObj = GameObject.Find("NetManager");
		
		if (goNetManagerObj)
		{
			NETMANAGER = goNetManagerObj.GetComponent<s_NetManager>();
			
			// Hands this INetwork implementation to the net manager, so that server replies can
			// reach OnReceiveServerMessage.
			NETMANAGER.SetInterface(this);
		}

		// Runs whether or not the LevelManager object was found.
		GlobalData.SetGameManager(this);

		// UI 초기화.
		Label_PennantRaceResult_Title		= GameObject.Find("Label_PennantRaceResult_Title");
		// These lookups run before UpdateRanking deactivates the panels, because GameObject.Find
		// does not return inactive objects.
		PennantRaceRank						= GameObject.Find("PennantRaceRank");
		PennantRaceReward					= GameObject.Find("PennantRaceReward");
		PennantRaceHellofFame				= GameObject.Find("PennantRaceHellofFame");
		PennantRaceGoldenGlove				= GameObject.Find("PennantRaceGoldenGlove");
		Label_ItemName						= GameObject.Find("Label_ItemName");
		Label_ItemCount						= GameObject.Find("Label_ItemCount");
		Texture_Icon						= GameObject.Find("Texture_Icon");
		Sprite_BG_Shadow					= GameObject.Find("Sprite_BG_Shadow");
		Label_RewardDesc_1					= GameObject.Find("Label_RewardDesc_1");
		Label_RewardDesc_2					= GameObject.Find("Label_RewardDesc_2");

		// 그라운드 순위 정보를 업데이트 한다.
		UpdateRanking();

		// 개인부문 순위 셋팅
		LEVEL_MANAGER.m_GameRankManager.SetRankList(false);

		// 개인부문 타이틀 홀더를 구한다.
		LEVEL_MANAGER.m_GameRankManager.CalcTitleHolder();
		
		LEVEL_MANAGER.m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_SCENE();

		// The rank list and title holders are computed just before this call because the request
		// reads m_Batter, m_Pitcher and CalcTitleHolderCount.
		_REQ_LEAGUE_REWARD();
	}

	/// <summary>
	/// Builds and sends the reward request. As a side effect it fills the team tallies and reward
	/// fields used by UpdateHellOfFame and UpdateBestPosition. The counters are only added to,
	/// never reset, so a second call would add onto the first call's totals.
	/// </summary>
	void _REQ_LEAGUE_REWARD()
	{
		eMyTeamUID							= Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		byte btSeason						= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
		BLeagueRewardTBL tbl				= LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_REWARD_TBL ) as BLeagueRewardTBL;
		BLeagueReward rec					= null;

		// The home-run row supplies only the item UID here. Its count is added further down, and
		// only if the home-run leader is on the player's team.
		if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_HR, out rec))
		{
			nTitleHolderRewardItemUID		= rec.m_RewardItemUID;
		}

		// The best-position row supplies both the item UID and the per-glove count.
		if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_BEST_POSITION, out rec))
		{
			nGoldenGlovRewardItemUID		= rec.m_RewardItemUID;
			nGoldenGlovRewardItemCount	= rec.m_RewardItemCount;
		}

		// The loading UI stays up until the server answers in OnLeagueReward.
		GameUI.ActiveLoadingUI( true, string.Empty );

		RecordDataPlayer pData				= null;

		// 서버로 타이틀 홀더 정보를 전송한다
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_REWARD );

		// 패킷을 보낼 개인 부문 숫자
		NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameRankManager.CalcTitleHolderCount());

		// 홈런
		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[0];
		// Each title entry is written as a category byte, a team byte, the card UID and six ushort
		// stats. Batter entries send AB, AVG×1000, OBP×1000, HR, RBI and SB, so an average of
		// 0.325 goes out as 325.
		if (pData != null)
		{
			// A player's-team winner always raises the tally. That category's reward count is
			// added only when its table row exists.
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_HR, out rec))
				{
					nTitleHolderRewardItemCount	+= rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)0 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecord().GetAB() );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetAVG() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetOBP() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) );
		}

		// 타율
		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[1];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_AVG, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)1 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecord().GetAB() );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetAVG() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetOBP() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) );
		}

		// 타점
		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[2];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_RBI, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)2 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecord().GetAB() );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetAVG() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetOBP() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) );
		}

		// 도루
		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[3];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_SB, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)3 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecord().GetAB() );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetAVG() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetOBP() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ) );
		}

		// 다승
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[0];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_W, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			// Pitcher entries send outs, wins, losses, ERA×1000, saves and strikeouts. For
			// example, an ERA of 3.456 goes out as 3456.
			NETMANAGER.Write.Serialize( (byte)4 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.OUTS ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetERA() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.SAVE ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ) );
		}

		// 탈삼진
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[3];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_SO, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			// The strikeout leader, m_Pitcher[3], is written before the ERA leader with category
			// 6. Pitcher entries therefore go out in the order 4, 6, 5, 7, each carrying its own
			// category byte.
			NETMANAGER.Write.Serialize( (byte)6 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.OUTS ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetERA() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.SAVE ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ) );
		}

		// 방어율
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[1];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_ERA, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)5 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.OUTS ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetERA() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.SAVE ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ) );
		}

		// 세이브
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[2];
		if (pData != null)
		{
			if (pData.m_TeamUID == eMyTeamUID)
			{
				nTitleHolderMyTeamCount++;

				if (tbl.FindFromTBL((uint)btSeason, eLEAGUE_REWARD_TYPE.eLET_SV, out rec))
				{
					nTitleHolderRewardItemCount += rec.m_RewardItemCount;
				}
			}

			NETMANAGER.Write.Serialize( (byte)7 );
			NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
			NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.OUTS ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.LOSE ) );
			NETMANAGER.Write.Serialize( (ushort)(pData.GetTotalRecord().GetERA() * 1000.0f) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.SAVE ) );
			NETMANAGER.Write.Serialize( (ushort)pData.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ) );
		}

		// Two passes are needed because the golden-glove count byte has to precede its entries.
		// Positions 1 through 9 are tried, and null ones are skipped in both passes, so the count
		// matches the entries written.
		int nGoldenGloveCount = 0;
		for (int i = 1; i < 10; i++)
		{
			pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition((BPLAYER_DEF_POSITION)i);
			if (pData != null)
			{
				nGoldenGloveCount++;
			}
		}

		// 패킷을 보낼 골든글러브 숫자
		NETMANAGER.Write.Serialize( (byte)nGoldenGloveCount );

		for (int i = 1; i < 10; i++)
		{
			pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition((BPLAYER_DEF_POSITION)i);
			if (pData != null)
			{
				if (pData.m_TeamUID == eMyTeamUID)
				{
					nGoldenGlovMyTeamCount++;
				}

				// Each golden-glove entry is a team byte, the position byte taken from the loop
				// index, and the card UID.
				NETMANAGER.Write.Serialize( (byte)pData.m_TeamUID );
				NETMANAGER.Write.Serialize( (byte)i );
				NETMANAGER.Write.Serialize( pData.m_nPlayerCardUID );					
			}
		}

		// Closes the packet. Nothing here waits for the reply, which arrives through
		// OnReceiveServerMessage.
		NETMANAGER.Write.SerializeEnd();
	}
	//--------------------------------------------
	// Name			:	UpdateRanking()
	// Desc			:	그라운드 순위 정보 업데이트 
	// Type			:	void
	// Param1		:	none
	//--------------------------------------------
	private void UpdateRanking()
	{
		// Hides the other three panels and leaves PennantRaceRank as it is. On the call from Start
		// every panel is still active, so only the rank view remains.
		PennantRaceReward.SetActive( false );
		PennantRaceHellofFame.SetActive( false );
		PennantRaceGoldenGlove.SetActive( false );

		LeagueData pLeagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		byte btSeason = pLeagueData.m_LeagueSeason;
		byte btRank = pLeagueData.m_btPennentRaceSeriesRank;

		GameObject CurrentRank = GameObject.Find("Label_CurrentRank");

		Label_PennantRaceResult_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btSeason) + "시즌 페넌트레이스 종료";
		// The rank byte is joined to the suffix, so 3 gives "3위".
		CurrentRank.GetComponent<UILabel>().text = btRank + "위";
	}

	//--------------------------------------------
	// Name			:	UpdateReward()
	// Desc			:	페넌트레이스 보상 업데이트 (페넌트레이스 순위 포함)
	// Type			:	void
	// Param1		:	none
	//--------------------------------------------
	private void UpdateReward()
	{
		// Switches to the rank-reward panel. Later steps never hide PennantRaceReward, so it stays
		// active through the title and golden-glove views.
		PennantRaceRank.SetActive( false );
		PennantRaceReward.SetActive( true );
		PennantRaceHellofFame.SetActive( false );
		PennantRaceGoldenGlove.SetActive( false );

		LeagueData pLeagueData		= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		byte btSeason				= pLeagueData.m_LeagueSeason;
		byte btRank					= pLeagueData.m_btPennentRaceSeriesRank;
		byte btLeagueType			= (byte)pLeagueData.m_LeagueType;

		// This local lookup shadows the field of the same name. It runs after PennantRaceReward
		// has been activated.
		GameObject Label_RewardDesc_1 = GameObject.Find("Label_RewardDesc_1");

		Label_RewardDesc_1.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(230180), btRank);		//페넌트레이스(%1위) 보상이다. 

		BLeagueSeasonResultTBL pTBL	= ( BLeagueSeasonResultTBL )LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL );
		BLeagueSeasonResult record = null;
		// The reward row is keyed by season, league type and final rank. If the row or its item is
		// missing, the name, count and icon keep whatever they showed before.
		bool bResult = pTBL.FindFromTBL(btSeason, btLeagueType, btRank, out record);
		if(bResult == true)
		{
			ItemInfo pInfo = null;
			BItemTBL item = (BItemTBL) LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL);
			if(item.FindFromTBL(record.m_RewardItemUID, out pInfo) == true)
			{
				Label_ItemName.GetComponent<UILabel>().text = pInfo.ItemName;
				Label_ItemCount.GetComponent<UILabel>().text = "+" + record.m_RewardItemCount;

				// For example, an icon "a/b" gives the path "Texture/a/b" and the bundle name
				// "AssetBundle_Texture_Icon_b".
				string path = "Texture/" + pInfo.ItemIcon;
				string name = "AssetBundle_Texture_Icon_" + Path.GetFileName(path);
				Texture2D texture = AssetBundleManager.LoadAssetBundleDataNew2(name, path, true) as Texture2D;

				// A failed load leaves the previous icon texture in place.
				if(texture != null)
				{
					Texture_Icon.GetComponent<UITexture>().mainTexture = texture;
				}
			}
		}
	}

	//--------------------------------------------
	// Name			:	InsertElementGrid(RecordDataPlayer, GameObject, string, string, bool)
	// Desc			:	페넌트레이스 개인 부문에 항목을 추가한다.
	// Type			:	void
	// Param1		:	pData		: 항목 추가 선수 기록
	// Param2		:	_Grid		: 항목 추가할 그리드
	// Param3		:	_Title		: 수상 부문
	// Param4		:	_value		: 기록 값
	// Param5		:	bMyTeam		: 내 팀 선수 여부
	//--------------------------------------------
	private void InsertElementGrid(RecordDataPlayer pData, GameObject _Grid, string _Title, string _value, bool bMyTeam)
	{
		// A null winner returns before anything is instantiated, so no row is added.
		if (pData == null)
			return;

		// Two prefab instances are created per winner: a small player card, and the award row that
		// the card is nested into.
		GameObject Grid_HellOfFameElement = (GameObject)Instantiate(Resources.Load("UI/PlayerCard/PlayerCard_Small"));
		GameObject AwardElement = (GameObject)Instantiate(Resources.Load("UI/League/UI_Season_AwardPlayer"));
		GameObject PlayerCardPos = AwardElement.transform.FindChild("PlayerCardPos").gameObject;
		GameObject AwardRecord = AwardElement.transform.FindChild("AwardRecord").gameObject;
		GameObject AwardTitle = AwardElement.transform.FindChild("AwardTitle").gameObject;
		GameObject SpriteMyTeam = AwardElement.transform.FindChild("SpriteMyTeam").gameObject;

		// The marker is only ever hidden here, never activated. Rows for own-team winners keep the
		// prefab's state.
		if(!bMyTeam)
		{
			SpriteMyTeam.SetActive(false);
		}

		AwardRecord.GetComponent<UILabel>().text = _value;
		AwardTitle.GetComponent<UILabel>().text = _Title;

		BPlayerCardBaseInfo pPCData = new BPlayerCardBaseInfo();
		pPCData.initialize((uint)pData.m_nPlayerCardUID, true);
		
		PlayerCardDisplay2015.DisplayPlayerCard_Small(Grid_HellOfFameElement, pPCData);
		
		// After parenting, the card is reset to the slot's origin at unit scale so it sits in
		// PlayerCardPos.
		Grid_HellOfFameElement.transform.parent = PlayerCardPos.transform;
		Grid_HellOfFameElement.transform.localPosition = Vector3.zero;
		Grid_HellOfFameElement.transform.localScale = Vector3.one;
		
		// The row is placed at the grid's position and then parented. The caller's
		// UIGrid.Reposition afterward lays out all rows.
		AwardElement.transform.position = _Grid.transform.position;
		AwardElement.transform.parent = _Grid.transform;
		AwardElement.transform.localScale = Vector3.one;
	}

	//--------------------------------------------
	// Name			:	UpdateHellOfFame()
	// Desc			:	페넌트레이스 개인 부문 보상 업데이트 - 명예의 전당 (Main)
	// Type			:	void
	// Param1		:	none
	//--------------------------------------------
	void UpdateHellOfFame()
	{
		// Shows the title panel and hides the rank and golden-glove panels. The grid lookup below
		// follows this activation, since Find skips inactive objects.
		PennantRaceRank.SetActive( false );
		PennantRaceHellofFame.SetActive( true );
		PennantRaceGoldenGlove.SetActive( false );

		LeagueData pLeagueData		= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		// Recomputed here with the same call used in _REQ_LEAGUE_REWARD, shadowing the field.
		KBO_TEAM eMyTeamUID			= Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);
		byte btSeason				= pLeagueData.m_LeagueSeason;

		// 타이틀 수여
		Label_PennantRaceResult_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btSeason) + "시즌 개인 부문 수상자";

		GameObject UI_Grid_HellOfFame = GameObject.Find("UI_Grid_HellOfFame");

		// 타자부문 
		RecordDataPlayer pData;

		// Rows are added in the same category order the request used: four batter titles, then
		// wins, strikeouts, ERA and saves.
		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[0];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "홈런왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[1];
		if (pData != null)
		{
			// The average is shown with three decimals, so 0.3254 becomes "0.325". The ERA row
			// below uses two decimals, so 2.456 becomes "2.46".
			InsertElementGrid(pData, UI_Grid_HellOfFame, "타율왕", string.Format("{0:F3}", pData.GetTotalRecord().GetAVG()), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[2];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "타점왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.RBI ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.m_Batter[3];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "도루왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.STEAL_SUCCESS ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		//투수부문
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[0];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "다승왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.WIN ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}
	
		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[3];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "삼진왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.P_STRIKEOUTS ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[1];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "방어율왕", string.Format("{0:F2}", pData.GetTotalRecord().GetERA()), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[2];
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_HellOfFame, "구원왕", pData.GetTotalRecordValue( PLAYERCARD_RECORD.SAVE ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		// Reposition runs once, after every row has been added.
		UI_Grid_HellOfFame.GetComponent<UIGrid>().Reposition();

		// With no own-team title, string 230182 is shown and UpdateRewardItem hides the item
		// widgets. Otherwise string 230181 is formatted with the tally, such as 2.
		bool bMyTeam				= nTitleHolderMyTeamCount > 0;
		string strRewardDesc		= bMyTeam ? string.Format(BCommonStringTBL.GetStringG(230181), nTitleHolderMyTeamCount) : BCommonStringTBL.GetStringG(230182);

		// The item UID always comes from the home-run row. The count is the sum built while the
		// request was assembled.
		UpdateRewardItem( bMyTeam, nTitleHolderRewardItemUID, nTitleHolderRewardItemCount, strRewardDesc );
	}

	/// <summary>
	/// Shows the golden-glove view. It adds one row per position that has a best player, each
	/// showing that player's GONG_POINT total, then fills the golden-glove reward.
	/// </summary>
	void UpdateBestPosition()
	{
		PennantRaceRank.SetActive( false );
		PennantRaceHellofFame.SetActive( false );
		PennantRaceGoldenGlove.SetActive( true );

		GameObject UI_Grid_GoldenGlove		= GameObject.Find("UI_Grid_GoldenGlove");
		LeagueData pLeagueData				= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		byte btSeason						= pLeagueData.m_LeagueSeason;
		KBO_TEAM eMyTeamUID					= Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID);

		// 타이틀 수여 
		Label_PennantRaceResult_Title.GetComponent<UILabel>().text = Utility.BuindSeasonNameString(btSeason) + "시즌 골든 글러브 수상자";
	
		RecordDataPlayer pData = null;

		// Rows are added in the fixed order pitcher, catcher, infield, then outfield.
		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_PITCHER);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "투수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_CATCHER);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "포수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_1STBASE);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "1루수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_2STBASE);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "2루수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_3STBASE);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "3루수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_SSMAN);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "유격수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_LFMAN);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "좌익수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_CFMAN);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "중견수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		pData = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(BPLAYER_DEF_POSITION.eBPDP_RFMAN);
		if (pData != null)
		{
			InsertElementGrid(pData, UI_Grid_GoldenGlove, "우익수", pData.GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT ).ToString(), pData.m_TeamUID == eMyTeamUID);
		}

		UI_Grid_GoldenGlove.GetComponent<UIGrid>().Reposition();

		bool bMyTeam		= nGoldenGlovMyTeamCount > 0;
		string strRewardDesc= bMyTeam ? string.Format(BCommonStringTBL.GetStringG(230183), nGoldenGlovMyTeamCount) : BCommonStringTBL.GetStringG(230184);

		// The shown count is the per-glove count times the number of own-team gloves, so 50 × 3
		// gives 150. The uint-times-int product is computed as a long and cast back to uint.
		UpdateRewardItem( bMyTeam, nGoldenGlovRewardItemUID, (uint)(nGoldenGlovRewardItemCount * nGoldenGlovMyTeamCount), strRewardDesc );
	}

	/// <summary>
	/// Fills the shared reward widgets. When bRewardRecv is false the item widgets are hidden and
	/// only the description changes. When it is true they are shown and filled from the item table.
	/// </summary>
	private void UpdateRewardItem( bool bRewardRecv, uint nItemUID, uint nItemCount, string strRewardString )
	{
		if (bRewardRecv)
		{
			Label_RewardDesc_2.SetActive(true);
			Sprite_BG_Shadow.SetActive(true);
			Label_ItemName.SetActive(true);
			Label_ItemCount.SetActive(true);
			Texture_Icon.SetActive(true);

			ItemInfo pInfo = null;
			BItemTBL item = (BItemTBL) LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
			
			if (item.FindFromTBL( nItemUID, out pInfo ) == true)
			{
				Label_ItemName.GetComponent<UILabel>().text = pInfo.ItemName;
				// The count is cast to int and formatted through BuildMoneyText.
				Label_ItemCount.GetComponent<UILabel>().text = "+" + Utility.BuildMoneyText((int)nItemCount);
				
				string path = "Texture/" + pInfo.ItemIcon;
				string name = "AssetBundle_Texture_Icon_" + Path.GetFileName(path);
				Texture2D texture = AssetBundleManager.LoadAssetBundleDataNew2(name, path, true) as Texture2D;
				
				if (texture != null)
				{
					Texture_Icon.GetComponent<UITexture>().mainTexture = texture;
				}
			}
		}
		else
		{
			Label_RewardDesc_2.SetActive(false);
			Sprite_BG_Shadow.SetActive(false);
			Label_ItemName.SetActive(false);
			Label_ItemCount.SetActive(false);
			Texture_Icon.SetActive(false);
		}

		// The description is set in both branches, on the cached field rather than a fresh lookup.
		Label_RewardDesc_1.GetComponent<UILabel>().text = strRewardString;
	}

	//--------------------------------------------
	// Header & Release
	//--------------------------------------------
	public override int GetClassType()		{ return 29; }

	// Update is called once per frame
	void Update()
	{
		// Button 0 is the primary mouse button, and each release advances at most one step.
		if (Input.GetMouseButtonUp(0))
			UpdateNextStep();
	}

	//-----------------------------
	// INetwork Functions 
	//-----------------------------
	// 서버 접속	
	public void  OnConnectServer()
	{
	}
	
	// 서버 접속 끊어짐
	public void  OnDisconnectServer()
	{
	}

	// 서버로 부터 메시지 받음
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Only A_LEAGUE_REWARD is handled here. Any other protocol type passes through without
		// effect.
		switch(pType)
		{
			case PROTOCAL_TYPE.A_LEAGUE_REWARD:
			{
				OnLeagueReward();
			}
			break;
		}		
	}
	//--------------------------------------------
	// NETWORK
	//--------------------------------------------
	// 시즌 결과 보상 
	void OnLeagueReward()
	{
		// Both bytes are read before branching, so the reader advances by the same amount whatever
		// the result.
		byte btResult		= NETMANAGER.Read.ReadByte();
		byte btStatus		= NETMANAGER.Read.ReadByte();

		// Only a zero result marks the reward as sent and updates the league status; any other
		// result only hides the loading UI and unlocks the step sequence.
		if (btResult == 0)
		{
			GameUI.ActiveLoadingUI( false, string.Empty );

			LeagueData pData			= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

			// Marks the reward as sent and stores the server's league status, cast directly from
			// the received byte.
			pData.m_btSendLeagueRewardInfo	= 1;
			pData.m_eLeagueStatus			= (E_LEAGUE_STATUS)btStatus;

			bRecvPacket						= true;
			
			// A first-place finish reports the season-win mission condition with a count of 1.
			if(pData.m_btPennentRaceSeriesRank == 1){
				GlobalData.GetLevelManager().m_MissionManager.MissionSuccess( E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_SEASONV , 1 );
			}
		}
		else
		{
			GameUI.ActiveLoadingUI( false, string.Empty );

			bRecvPacket						= true;
		}
	}

	private void OnMoveNextScene()
	{
		if (bRecvPacket == false)
			return;

		LeagueData pLeagueData				= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;

		// Pops this scene first. A postseason league then pushes the postseason main scene.
		// Otherwise the league main scene is deleted and the settings scene is pushed.
		LEVEL_MANAGER.PopScene( true, false );
		
		if (pLeagueData.IsPostseason())
		{
			LEVEL_MANAGER.PushScene( GameScene.PostseasonMainScene, false );
		}
		else
		{
			LEVEL_MANAGER.DeleteScene( GameScene.LeagueMainScene );
			LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false );
		}
	}

	/// <summary>
	/// Before the reply arrives, clicks are ignored. Afterward, clicks show the rank view again
	/// (Start already showed it), then the rank reward, titles and golden gloves, and then leave.
	/// btStep is not incremented at 4, so every later click calls OnMoveNextScene again.
	/// </summary>
	private void UpdateNextStep()
	{
		if (bRecvPacket == false)
			return;

		switch (btStep)
		{
		case 0:
			UpdateRanking();
			btStep++;
			break;

		case 1:
			UpdateReward();
			btStep++;
			break;

		case 2:
			UpdateHellOfFame();
			btStep++;
			break;

		case 3:
			UpdateBestPosition();
			btStep++;
			break;

		case 4:
			OnMoveNextScene();
			break;
		}
	}
}
