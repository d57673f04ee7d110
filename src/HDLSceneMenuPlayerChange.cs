/*
 * Drives an in-game substitution screen: the play scene type picks a mode (runner, pitcher or
 * defence), which fills the lineup slots and an inventory grid of substitutes who have no games
 * recorded today. Two stat panels show the chosen lineup player (panel 0) and the chosen
 * substitute (panel 1), both mirrored in a confirmation popup. Players are chosen by click or by
 * drag and drop: CoverPlayerCard and CoverPlayerCardEnd track the lineup card under a drag, and
 * the drag-end callback opens the popup when a drag lands on one. The popup's OK button calls
 * PlayerChange, which hands both selections to HDLSceneManager.OnChangeButton and rebuilds the
 * view. In pitcher mode the lineup selection is the current pitcher and survives every reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HDLSceneMenuPlayerChange : MonoBehaviour
{
	/// <summary>
	/// Source of runners, both teams and the current pitcher; it is set only in
	/// InitializeInGamePlayerChange, so that must run before any handler here.
	/// </summary>
	private AIPlayerManager m_AIPlayerManager;

	private HDLSceneManager m_HDLSceneManager;

	private PLAY_SCENE_TYPE m_PlayType;

	/// <summary>
	/// Current mode. It decides which lineup group is shown, which substitute list fills the
	/// inventory, and whether resets keep the lineup selection (pitcher mode keeps it).
	/// </summary>
	private PLAYER_CHANGE_STATE m_PlayerChangeType;

	/// <summary>
	/// Nine entries: indices 0..7 are field roles in enum order with the pitcher skipped, index 8
	/// is the DH. Indices match LineupDefenderDisplay.
	/// </summary>
	private AIPlayer[] LineupDefenderAIPlayer;

	private AIPlayer LineupPitcherAIPlayer;

	/// <summary>
	/// Index is the base slot 0..3; PlayerChange casts that index to AIATK_PLAYER_ROLE.
	/// </summary>
	private AIPlayer[] LineupRunnerAIPlayer;

	private AIPlayer[] InvenPlayerListAIPlayer;

	/// <summary>
	/// Pairs each instantiated inventory row with its player, so a clicked or dragged row
	/// GameObject can be mapped back to a player.
	/// </summary>
	private List<HDLPlayerChangeInvenData> m_InvenAIPlayerList;

	private AIPlayer m_SelectedAIPlayer_Inventory;

	private AIPlayer m_SelectedAIPlayer_Lineup;

	/// <summary>
	/// Lineup card last reported by CoverPlayerCard; null at drop time means the drag did not land
	/// on a lineup card.
	/// </summary>
	private GameObject m_CoveringPlayerCard;

	/// <summary>
	/// When this equals m_CoveringPlayerCard, the cover on that card has ended, and a drop then
	/// counts as a cancel.
	/// </summary>
	private GameObject m_CoveringPlayerCardEnd;

	/// <summary>
	/// False while a drag is in progress; CoverPlayerCardEnd clears panel 0 only before release.
	/// </summary>
	private bool m_bDragRelease;

	[SerializeField]
	private UIButton HMPC_Button_GroupChange;

	[SerializeField]
	private GameObject HMPC_Group_Defence;

	[SerializeField]
	private GameObject HMPC_Group_Pitcher;

	[SerializeField]
	private GameObject HMPC_Group_Runner;

	[SerializeField]
	private GameObject HMPC_Group_PlayerInfo;

	[SerializeField]
	private UIGrid HMPC_Group_Inven;

	[SerializeField]
	private GameObject[] LineupDefenderDisplay;

	[SerializeField]
	private GameObject[] LineupDefenderDisplay_Card;

	[SerializeField]
	private GameObject LineupPitcherDisplay;

	[SerializeField]
	private GameObject LineupPitcherDisplay_Card;

	[SerializeField]
	private GameObject[] LineupRunnerDisplay;

	[SerializeField]
	private GameObject[] LineupRunnerDisplay_Card;

	[SerializeField]
	private GameObject InvenPlayerList;

	[SerializeField]
	private GameObject[] Info_PlayerCard;

	/// <summary>
	/// Value labels for panel 0; the Second labels serve panel 1, and the PCP_ arrays mirror both
	/// in the popup. Title labels are shared by both panels.
	/// </summary>
	[SerializeField]
	private UILabel[] InfoPlayer_First_G;

	[SerializeField]
	private UILabel[] InfoPlayer_Second_G;

	[SerializeField]
	private UILabel[] InfoPlayer_Title_G;

	[SerializeField]
	private GameObject HMPC_PlayerChangePopup;

	[SerializeField]
	private GameObject[] PCP_Info_PlayerCard;

	[SerializeField]
	private UILabel[] PCP_InfoPlayer_First_G;

	[SerializeField]
	private UILabel[] PCP_InfoPlayer_Second_G;

	[SerializeField]
	private UILabel[] PCP_InfoPlayer_Title_G;

	/// <summary>
	/// Call each time the screen opens. A batter scene gives runner mode with the group button
	/// hidden; a pitcher scene gives pitcher mode with the button offered for switching to defence.
	/// Any other scene type leaves the mode as it was.
	/// </summary>
	public void InitializeInGamePlayerChange(AIPlayerManager aiPlayerManager, HDLSceneManager hdlSceneManager, PLAY_SCENE_TYPE _PlayType)
	{
		m_AIPlayerManager = aiPlayerManager;
		m_HDLSceneManager = hdlSceneManager;
		m_PlayType = _PlayType;
		GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_CHANGE);
		m_InvenAIPlayerList = new List<HDLPlayerChangeInvenData>();
		// SetRunnerPlayer only activates occupied bases, so runner slots from an earlier opening
		// must be hidden here first.
		ClearAllPlayerCard();
		switch (m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_PlayerChangeType = PLAYER_CHANGE_STATE.ePCS_RUNNER;
			HMPC_Button_GroupChange.gameObject.SetActive(false);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_PlayerChangeType = PLAYER_CHANGE_STATE.ePCS_PITCHER;
			HMPC_Button_GroupChange.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230079u);
			HMPC_Button_GroupChange.gameObject.SetActive(true);
			break;
		}
		HMPC_PlayerChangePopup.SetActive(false);
		// Both panels are emptied before SetLineupPlayer, which in pitcher mode refills panel 0
		// with the current pitcher.
		CleanPlayerChangeInfo(0);
		CleanPlayerChangeInfo(1);
		SetLineupPlayer();
	}

	private void ClearAllPlayerCard()
	{
		Utility.ClearGridList(HMPC_Group_Inven);
		for (int i = 0; i < LineupRunnerDisplay.Length; i++)
		{
			LineupRunnerDisplay[i].SetActive(false);
		}
		for (int j = 0; j < Info_PlayerCard.Length; j++)
		{
			Info_PlayerCard[j].SetActive(false);
		}
	}

	/// <summary>
	/// Resets selections after a change. In pitcher mode the lineup selection and panel 0 are kept,
	/// so the pitcher stays chosen.
	/// </summary>
	private void InitPlayerData()
	{
		m_SelectedAIPlayer_Inventory = null;
		CleanPlayerChangeInfo(1);
		if (m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER)
		{
			m_SelectedAIPlayer_Lineup = null;
			CleanPlayerChangeInfo(0);
		}
		m_CoveringPlayerCard = null;
		m_CoveringPlayerCardEnd = null;
	}

	/// <summary>
	/// Rebuilds the lineup group and the inventory for the current mode. Pitcher mode preselects
	/// the current pitcher through SetPitcherPlayer and shows it in panel 0, so only a substitute
	/// needs choosing; the other modes clear both selections.
	/// </summary>
	private void SetLineupPlayer()
	{
		HMPC_Group_Defence.SetActive(false);
		HMPC_Group_Pitcher.SetActive(false);
		HMPC_Group_Runner.SetActive(false);
		switch (m_PlayerChangeType)
		{
		case PLAYER_CHANGE_STATE.ePCS_DEFENCE:
			m_SelectedAIPlayer_Lineup = null;
			m_SelectedAIPlayer_Inventory = null;
			HMPC_Group_Defence.SetActive(true);
			SetDefencePlayer();
			SetInventory();
			break;
		case PLAYER_CHANGE_STATE.ePCS_PITCHER:
			HMPC_Group_Pitcher.SetActive(true);
			m_SelectedAIPlayer_Inventory = null;
			SetPitcherPlayer();
			SetInventory();
			SetPlayerChangeInfo(LineupPitcherAIPlayer.m_AIPlayerData, LineupPitcherAIPlayer.m_AIPlayerData.GetPlayerCardInfo(), 0);
			break;
		case PLAYER_CHANGE_STATE.ePCS_RUNNER:
			m_SelectedAIPlayer_Lineup = null;
			m_SelectedAIPlayer_Inventory = null;
			HMPC_Group_Runner.SetActive(true);
			SetRunnerPlayer();
			SetInventory();
			break;
		}
	}

	private void SetRunnerPlayer()
	{
		AIPlayer runner = null;
		// The lineup array is created once and reused. Slots for empty bases are emptied.
		if (LineupRunnerAIPlayer == null)
		{
			LineupRunnerAIPlayer = new AIPlayer[4];
		}
		for (int i = 0; i < 4; i++)
		{
			runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(i);
			LineupRunnerAIPlayer[i] = runner;
			if (runner != null)
			{
				// Runner slots show the runner's current in-game defensive position, while
				// inventory rows show the card's main position.
				LineupRunnerDisplay[i].SetActive(true);
				PlayerCardDisplay2015.DisplayPlayerCard_Small(LineupRunnerDisplay_Card[i], runner.m_AIPlayerData.GetPlayerCardInfo());
				string cardPositionCompactName = Utility.GetCardPositionCompactName(runner.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
				LineupRunnerDisplay[i].transform.FindChild("LineupPosText").GetComponent<UILabel>().text = cardPositionCompactName;
			}
		}
	}

	private void SetDefencePlayer()
	{
		AIPlayer defender = null;
		int slot = 0;
		if (LineupDefenderAIPlayer == null)
		{
			LineupDefenderAIPlayer = new AIPlayer[9];
		}
		for (AIDEF_PLAYER_ROLE2 role = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; role < AIDEF_PLAYER_ROLE2.eADPR_MAX; role++)
		{
			if (role == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
			{
				continue;
			}
			defender = m_AIPlayerManager.m_DefenseTeam.GetDefensePlayer(role);
			if (defender != null)
			{
				LineupDefenderAIPlayer[slot] = defender;
				PlayerCardDisplay2015.DisplayPlayerCard_Small(LineupDefenderDisplay_Card[slot], defender.m_AIPlayerData.GetPlayerCardInfo());
			}
			// The slot counter advances even when a role is empty. This keeps slot lined up
			// with LineupDefenderDisplay_Card[slot], so catcher through the last field role fill
			// slots 0..7 with no gaps.
			slot++;
		}
		// The DH takes the final slot, index 8.
		defender = m_AIPlayerManager.m_DefenseTeam.GetDHBatter();
		LineupDefenderAIPlayer[8] = defender;
		PlayerCardDisplay2015.DisplayPlayerCard_Small(LineupDefenderDisplay_Card[8], defender.m_AIPlayerData.GetPlayerCardInfo());
	}

	/// <summary>
	/// Also sets the lineup selection. If GetPitcher returns null, the selection becomes null and
	/// the pitcher display keeps its earlier content.
	/// </summary>
	private void SetPitcherPlayer()
	{
		AIPlayer pitcher = null;
		pitcher = m_AIPlayerManager.GetPitcher();
		if (pitcher != null)
		{
			LineupPitcherAIPlayer = pitcher;
			PlayerCardDisplay2015.DisplayPlayerCard_Small(LineupPitcherDisplay_Card, pitcher.m_AIPlayerData.GetPlayerCardInfo());
			LineupPitcherDisplay.transform.FindChild("LineupPosText").GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)pitcher.m_AIPlayerData.GetPlayerCardInfo().GetPitcherSlot());
		}
		m_SelectedAIPlayer_Lineup = pitcher;
	}

	/// <summary>
	/// Every mode tries six substitute indices: defence reads the defending team's sub batters,
	/// runner reads the attacking team's, pitcher reads sub pitchers. A player whose GAMES record
	/// today is nonzero is skipped; e.g. if only index 2 has played, rows 0, 1, 3, 4, 5 appear and
	/// the list holds 5 entries.
	/// </summary>
	private void SetInventory()
	{
		// The grid and the list are cleared together, so every list entry refers to a live row.
		Utility.ClearGridList(HMPC_Group_Inven);
		m_InvenAIPlayerList.Clear();
		AIPlayer substitute = null;
		int slotCount = 0;
		switch (m_PlayerChangeType)
		{
		case PLAYER_CHANGE_STATE.ePCS_DEFENCE:
			slotCount = 6;
			break;
		case PLAYER_CHANGE_STATE.ePCS_PITCHER:
			slotCount = 6;
			break;
		case PLAYER_CHANGE_STATE.ePCS_RUNNER:
			slotCount = 6;
			break;
		}
		for (int i = 0; i < slotCount; i++)
		{
			if (m_PlayerChangeType == PLAYER_CHANGE_STATE.ePCS_DEFENCE)
			{
				substitute = m_AIPlayerManager.m_DefenseTeam.GetSubBatter(i);
			}
			else if (m_PlayerChangeType == PLAYER_CHANGE_STATE.ePCS_PITCHER)
			{
				substitute = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(i);
			}
			else if (m_PlayerChangeType == PLAYER_CHANGE_STATE.ePCS_RUNNER)
			{
				substitute = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);
			}
			if (!(substitute == null) && substitute.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
			{
				GameObject invenRow = UnityEngine.Object.Instantiate(InvenPlayerList) as GameObject;
				// Each row reports drag start and end back to this screen.
				invenRow.GetComponent<UIDragDropInvenList>().OnDragDropStartCallFunc = OnDragDropStartCallFunc;
				invenRow.GetComponent<UIDragDropInvenList>().OnDragDropEndCallFunc = OnDragDropEndCallFunc;
				GameObject playerObj = invenRow.transform.FindChild("PlayerCard_Small").gameObject;
				PlayerCardDisplay2015.DisplayPlayerCard_Small(playerObj, substitute.m_AIPlayerData.GetPlayerCardInfo());
				invenRow.transform.position = HMPC_Group_Inven.transform.position;
				HMPC_Group_Inven.AddChild(invenRow.transform);
				// Scale is reset after AddChild, and repositionNow asks the grid to lay out the
				// rows again.
				invenRow.transform.localScale = Vector3.one;
				HMPC_Group_Inven.repositionNow = true;
				// Pitcher rows show the pitcher slot; other rows show the card's main position.
				if (m_PlayerChangeType == PLAYER_CHANGE_STATE.ePCS_PITCHER)
				{
					invenRow.transform.FindChild("LineupPosText").GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)substitute.m_AIPlayerData.GetPlayerCardInfo().GetPitcherSlot());
				}
				else
				{
					invenRow.transform.FindChild("LineupPosText").GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)substitute.m_AIPlayerData.GetPlayerCardBaseInfo().GetMainPosition());
				}
				HDLPlayerChangeInvenData item = new HDLPlayerChangeInvenData
				{
					InvenObject = invenRow,
					InvenAIPlayer = substitute
				};
				m_InvenAIPlayerList.Add(item);
			}
		}
	}

	/// <summary>
	/// Dragging a row puts that substitute in panel 1. Outside pitcher mode any lineup selection is
	/// dropped first, so the target comes from the card covered during this drag.
	/// </summary>
	private void OnDragDropStartCallFunc(GameObject element)
	{
		m_bDragRelease = false;
		Debug.Log("OnDragDropStartCallFunc : " + element);
		if (m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER)
		{
			m_SelectedAIPlayer_Lineup = null;
			CleanPlayerChangeInfo(0);
		}
		FindSelectedInvenPlayer(element);
	}

	/// <summary>
	/// Three outcomes: no lineup card covered clears the substitute; a covered card whose cover
	/// already ended cancels both selections (the lineup one is kept in pitcher mode); otherwise
	/// the popup opens and, at this tutorial step, hint 4 gives way to hint 5. Every path returns
	/// false.
	/// </summary>
	private bool OnDragDropEndCallFunc(GameObject element, GameObject surface)
	{
		Debug.Log("OnDragDropEndCallFunc : " + element);
		m_bDragRelease = true;
		if (m_CoveringPlayerCard == null)
		{
			m_SelectedAIPlayer_Inventory = null;
			m_CoveringPlayerCardEnd = null;
			CleanPlayerChangeInfo(1);
			return false;
		}
		if (m_CoveringPlayerCard != null && m_CoveringPlayerCard == m_CoveringPlayerCardEnd)
		{
			if (m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER)
			{
				m_SelectedAIPlayer_Lineup = null;
			}
			m_SelectedAIPlayer_Inventory = null;
			m_CoveringPlayerCard = null;
			m_CoveringPlayerCardEnd = null;
			CleanPlayerChangeInfo(1);
			return false;
		}
		HMPC_PlayerChangePopup.SetActive(true);
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
		{
			m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[4].SetActive(false);
			m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[5].SetActive(true);
		}
		return false;
	}

	/// <summary>
	/// Matches by object reference; if no row matches, the selection and panel 1 stay unchanged.
	/// </summary>
	private void FindSelectedInvenPlayer(GameObject playerObj)
	{
		for (int i = 0; i < m_InvenAIPlayerList.Count; i++)
		{
			if (!(m_InvenAIPlayerList[i].InvenObject != playerObj))
			{
				m_SelectedAIPlayer_Inventory = m_InvenAIPlayerList[i].InvenAIPlayer;
				SetPlayerChangeInfo(m_InvenAIPlayerList[i].InvenAIPlayer.m_AIPlayerData, m_InvenAIPlayerList[i].InvenAIPlayer.m_AIPlayerData.GetPlayerCardInfo(), 1);
				break;
			}
		}
	}

	/// <summary>
	/// Maps a lineup card to its player through its index in the display array, which equals the
	/// index in the player array. Pitcher mode ignores the object and always picks the current
	/// pitcher.
	/// </summary>
	private void FindSelectedLineupPlayer(GameObject playerObj)
	{
		switch (m_PlayerChangeType)
		{
		case PLAYER_CHANGE_STATE.ePCS_DEFENCE:
			for (int j = 0; j < LineupDefenderDisplay.Length; j++)
			{
				if (!(LineupDefenderDisplay[j] != playerObj))
				{
					SetPlayerChangeInfo(LineupDefenderAIPlayer[j].m_AIPlayerData, LineupDefenderAIPlayer[j].m_AIPlayerData.GetPlayerCardInfo(), 0);
					m_SelectedAIPlayer_Lineup = LineupDefenderAIPlayer[j];
					break;
				}
			}
			break;
		case PLAYER_CHANGE_STATE.ePCS_PITCHER:
			SetPlayerChangeInfo(LineupPitcherAIPlayer.m_AIPlayerData, LineupPitcherAIPlayer.m_AIPlayerData.GetPlayerCardInfo(), 0);
			m_SelectedAIPlayer_Lineup = LineupPitcherAIPlayer;
			break;
		case PLAYER_CHANGE_STATE.ePCS_RUNNER:
			for (int i = 0; i < LineupRunnerDisplay.Length; i++)
			{
				if (!(LineupRunnerDisplay[i] != playerObj))
				{
					SetPlayerChangeInfo(LineupRunnerAIPlayer[i].m_AIPlayerData, LineupRunnerAIPlayer[i].m_AIPlayerData.GetPlayerCardInfo(), 0);
					m_SelectedAIPlayer_Lineup = LineupRunnerAIPlayer[i];
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Fills panel index (0 lineup, 1 substitute) and its popup copy with five titles and five
	/// values, chosen by whether the card is a pitcher. Titles go to the shared labels, so the
	/// panel filled last sets them.
	/// </summary>
	private void SetPlayerChangeInfo(AISimulationPlayer aiPlayer, PlayerCard pCard, int index)
	{
		BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
		bPlayerCardBaseInfo.initialize(pCard.GetCardID(), Utility.CheckBattleModeMyTeam(pCard.GetTeamID()));
		string[] titles = new string[5];
		if (!bPlayerCardBaseInfo.IsPitcher())
		{
			titles[0] = BCommonStringTBL.GetStringG(220693u);
			titles[1] = BCommonStringTBL.GetStringG(220005u);
			titles[2] = BCommonStringTBL.GetStringG(220006u);
			titles[3] = BCommonStringTBL.GetStringG(220007u);
			titles[4] = BCommonStringTBL.GetStringG(220001u);
		}
		else
		{
			titles[0] = BCommonStringTBL.GetStringG(220008u);
			titles[1] = BCommonStringTBL.GetStringG(220009u);
			titles[2] = BCommonStringTBL.GetStringG(220010u);
			titles[3] = BCommonStringTBL.GetStringG(220011u);
			titles[4] = BCommonStringTBL.GetStringG(220012u);
		}
		for (int i = 0; i < InfoPlayer_Title_G.Length; i++)
		{
			InfoPlayer_Title_G[i].text = titles[i];
			PCP_InfoPlayer_Title_G[i].text = titles[i];
		}
		Info_PlayerCard[index].SetActive(true);
		int[] values = new int[5];
		if (!bPlayerCardBaseInfo.IsPitcher())
		{
			// Batter contact depends on the throwing hand of the hit scene's pitcher.
			bool bLeftHandPitcher = m_HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand(false);
			values[0] = (int)aiPlayer.BatterContact(true, bLeftHandPitcher);
			values[1] = (int)aiPlayer.BatterPower(true);
			values[2] = (int)aiPlayer.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER, true);
			values[3] = (int)aiPlayer.CommonThrow(true);
			values[4] = (int)aiPlayer.CommonDefence(true);
		}
		else
		{
			values[0] = (int)aiPlayer.PitcherControl(true);
			values[1] = (int)aiPlayer.PitcherSpeed(true);
			// Card bonuses are added to base values; e.g. base stamina 60 with a +5 bonus shows
			// 65.
			values[2] = bPlayerCardBaseInfo.GetCommonStamina() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
			values[3] = bPlayerCardBaseInfo.GetCommonRecovery() + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
			values[4] = (int)aiPlayer.CommonSpirits(true) + pCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
		}
		switch (index)
		{
		case 0:
			for (int j = 0; j < InfoPlayer_First_G.Length; j++)
			{
				InfoPlayer_First_G[j].text = values[j].ToString();
				PCP_InfoPlayer_First_G[j].text = values[j].ToString();
			}
			PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);
			PlayerCardDisplay2015.DisplayPlayerCard_Small(PCP_Info_PlayerCard[index], pCard);
			break;
		case 1:
			for (int k = 0; k < InfoPlayer_Second_G.Length; k++)
			{
				InfoPlayer_Second_G[k].text = values[k].ToString();
				PCP_InfoPlayer_Second_G[k].text = values[k].ToString();
			}
			PlayerCardDisplay2015.DisplayPlayerCard_Small(Info_PlayerCard[index], pCard);
			PlayerCardDisplay2015.DisplayPlayerCard_Small(PCP_Info_PlayerCard[index], pCard);
			break;
		}
	}

	/// <summary>
	/// Hides one panel and blanks its values. The shared titles are blanked only once both panels
	/// are hidden. Popup labels are not cleared.
	/// </summary>
	private void CleanPlayerChangeInfo(int index)
	{
		Info_PlayerCard[index].SetActive(false);
		UILabel[] valueLabels = new UILabel[5];
		if (index == 0)
		{
			valueLabels = InfoPlayer_First_G;
		}
		else if (index == 1)
		{
			valueLabels = InfoPlayer_Second_G;
		}
		for (int i = 0; i < valueLabels.Length; i++)
		{
			valueLabels[i].text = string.Empty;
		}
		if (!Info_PlayerCard[0].activeSelf && !Info_PlayerCard[1].activeSelf)
		{
			for (int j = 0; j < InfoPlayer_Title_G.Length; j++)
			{
				InfoPlayer_Title_G[j].text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Records the lineup card now covered and selects its player into panel 0.
	/// </summary>
	public void CoverPlayerCard(GameObject playerCardObj)
	{
		m_CoveringPlayerCard = playerCardObj;
		FindSelectedLineupPlayer(playerCardObj);
	}

	/// <summary>
	/// Ignored if no cover start was recorded. Ending the cover on that same card before release
	/// clears panel 0 outside pitcher mode, but m_SelectedAIPlayer_Lineup stays set until the drop
	/// cancels it.
	/// </summary>
	public void CoverPlayerCardEnd(GameObject playerCardObj)
	{
		m_CoveringPlayerCardEnd = playerCardObj;
		if (m_CoveringPlayerCard == null)
		{
			m_CoveringPlayerCardEnd = null;
		}
		else if (m_CoveringPlayerCard == m_CoveringPlayerCardEnd && m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER && !m_bDragRelease)
		{
			CleanPlayerChangeInfo(0);
		}
	}

	/// <summary>
	/// Runner mode turns the selected runner's base index into an attack role; otherwise the role
	/// is eAAPR_NONE. The view is rebuilt whatever the result; only a successful change sets the
	/// scene flags and closes this screen, the in-game menu and the pitcher-tired window.
	/// </summary>
	private void PlayerChange()
	{
		AIATK_PLAYER_ROLE runnerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
		if (m_PlayerChangeType == PLAYER_CHANGE_STATE.ePCS_RUNNER)
		{
			for (int i = 0; i < LineupRunnerAIPlayer.Length; i++)
			{
				if (LineupRunnerAIPlayer[i] == m_SelectedAIPlayer_Lineup)
				{
					runnerRole = (AIATK_PLAYER_ROLE)i;
					break;
				}
			}
		}
		bool bChanged = m_HDLSceneManager.OnChangeButton(m_PlayerChangeType, m_SelectedAIPlayer_Inventory, m_SelectedAIPlayer_Lineup, runnerRole);
		// Set before SetLineupPlayer so pitcher mode keeps the pitcher now on the mound selected;
		// the other modes clear it inside SetLineupPlayer.
		m_SelectedAIPlayer_Lineup = m_AIPlayerManager.GetPitcher();
		SetLineupPlayer();
		InitPlayerData();
		if (!bChanged)
		{
			return;
		}
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			m_HDLSceneManager.m_HDLHitScene.m_bEnablePitcherTiredMotion = true;
		}
		m_HDLSceneManager.m_bChangePitcherByBtn = true;
		Button_Close();
		m_HDLSceneManager.m_SceneUI.InGameUIMenu.OnClickClose();
		m_HDLSceneManager.m_SceneUI.PitcherTiredUI.ShowWindow(false, false);
	}

	/// <summary>
	/// Stops the BGM started in InitializeInGamePlayerChange, then hides the screen.
	/// </summary>
	public void Button_Close()
	{
		GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_CHANGE);
		base.gameObject.SetActive(false);
	}

	public void Button_ChangePopup_Close()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		HMPC_PlayerChangePopup.SetActive(false);
	}

	public void Button_InvenClick(GameObject invenListObj)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		FindSelectedInvenPlayer(invenListObj);
	}

	public void Button_LineupClick(GameObject lineupObj)
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		FindSelectedLineupPlayer(lineupObj);
	}

	/// <summary>
	/// Toggles between pitcher and defence only; the label names the mode a further press would
	/// switch to. In runner mode the panels are only cleared and rebuilt.
	/// </summary>
	public void Button_GroupChange()
	{
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);
		switch (m_PlayerChangeType)
		{
		case PLAYER_CHANGE_STATE.ePCS_PITCHER:
			m_PlayerChangeType = PLAYER_CHANGE_STATE.ePCS_DEFENCE;
			HMPC_Button_GroupChange.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230078u);
			break;
		case PLAYER_CHANGE_STATE.ePCS_DEFENCE:
			m_PlayerChangeType = PLAYER_CHANGE_STATE.ePCS_PITCHER;
			HMPC_Button_GroupChange.transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(230079u);
			break;
		}
		CleanPlayerChangeInfo(0);
		CleanPlayerChangeInfo(1);
		m_SelectedAIPlayer_Inventory = null;
		SetLineupPlayer();
	}

	/// <summary>
	/// Opens the popup only when both a lineup player and a substitute are chosen; otherwise
	/// nothing happens, not even a sound.
	/// </summary>
	public void Button_PlayerChange()
	{
		if (!(m_SelectedAIPlayer_Lineup == null) && !(m_SelectedAIPlayer_Inventory == null))
		{
			Debug.Log("Lineup Player : " + m_SelectedAIPlayer_Lineup.m_AIPlayerData.GetPlayerCardBaseInfo().GetName() + " Inven Player : " + m_SelectedAIPlayer_Inventory.m_AIPlayerData.GetPlayerCardBaseInfo().GetName());
			GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_OPEN_POPUP);
			HMPC_PlayerChangePopup.SetActive(true);
			if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
			{
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[4].SetActive(false);
				m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[5].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Panel 0 is kept in pitcher mode. After the change, tutorial hint 5 is hidden.
	/// </summary>
	public void Button_PlayerChangePopup_OkButton()
	{
		CleanPlayerChangeInfo(1);
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_OK);
		if (m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER)
		{
			CleanPlayerChangeInfo(0);
		}
		HMPC_PlayerChangePopup.SetActive(false);
		PlayerChange();
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
		{
			m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[5].SetActive(false);
		}
	}

	/// <summary>
	/// Cancels the pending change: clears the substitute and the cover state, and clears the lineup
	/// selection except in pitcher mode.
	/// </summary>
	public void Button_PlayerChangePopup_CloseButton()
	{
		CleanPlayerChangeInfo(1);
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_CANCEL);
		if (m_PlayerChangeType != PLAYER_CHANGE_STATE.ePCS_PITCHER)
		{
			m_SelectedAIPlayer_Lineup = null;
			CleanPlayerChangeInfo(0);
		}
		HMPC_PlayerChangePopup.SetActive(false);
		m_CoveringPlayerCard = null;
		m_SelectedAIPlayer_Inventory = null;
		m_CoveringPlayerCardEnd = null;
		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial && m_HDLSceneManager.m_TutorialInGame.state == E_TUTORIAL_INGAME_STEP.eTIS_PITCH_CHANGE_PITCH_2)
		{
			m_HDLSceneManager.m_TutorialInGame.m_SceneUI.goStepUIEx[5].SetActive(false);
		}
	}
}
