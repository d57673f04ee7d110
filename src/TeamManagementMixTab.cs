using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The card-mix tab: the user picks up to MIX_MATERIAL_MAX spare cards, R_TEAMCARD_MIX sends
/// them, and A_TEAMCARD_MIX gives the new card that replaces them. Card types go on the wire
/// 0-based, as in the upgrade tab.
/// </summary>
public class TeamManagementMixTab : MonoBehaviour
{
	public const int MIX_MATERIAL_MAX = 3;

	TeamManagementSceneManager	m_Manager;
	s_LevelManager				LEVEL_MANAGER;
	s_NetManager				NETMANAGER;
	List<Select_Slot>			m_SelectSlot = new List<Select_Slot>();
	List<int>					m_SendCardUID = new List<int>();
	List<PLAYERCARD_SLOT_TYPE>	m_SendCardType = new List<PLAYERCARD_SLOT_TYPE>();
	bool						m_bMixProcessing = false;

	[SerializeField]
	GameObject					PlayerCard_Front_New;

	public void InitializeMixTab(TeamManagementSceneManager manager, s_LevelManager levelManager, s_NetManager netManager)
	{
		m_Manager		= manager;
		LEVEL_MANAGER	= levelManager;
		NETMANAGER		= netManager;
		m_SelectSlot.Clear();
		m_bMixProcessing = false;
		PlayerCard_Front_New.SetActive(false);
	}

	/// <summary>
	/// Picks an inventory card as material, or drops it when it is already picked. Lineup cards,
	/// empty slots and a full pick are refused.
	/// </summary>
	public bool Button_SelectMaterial(PLAYERCARD_SLOT_TYPE eType, int nIndex)
	{
		int nFound = m_SelectSlot.FindIndex(s => s.m_Type == eType && s.m_Index == nIndex);
		if (nFound >= 0)
		{
			m_SelectSlot.RemoveAt(nFound);
			return true;
		}

		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(eType, nIndex);
		if (card == null || card.GetUniqueID() == 0 || m_SelectSlot.Count >= MIX_MATERIAL_MAX ||
			(eType != PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER && eType != PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER))
			return false;

		Select_Slot slot = new Select_Slot();
		slot.m_Type		= eType;
		slot.m_Index	= nIndex;
		m_SelectSlot.Add(slot);
		return true;
	}

	public void Button_Mix()
	{
		if (m_bMixProcessing || m_SelectSlot.Count < MIX_MATERIAL_MAX)
			return;

		_REQ_TEAMCARD_MIX();
	}

	// send : count, then per material its type (0-based) and card UID
	void _REQ_TEAMCARD_MIX()
	{
		if (NETMANAGER.GetPacketLock() == true)
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		m_bMixProcessing = true;
		m_SendCardUID.Clear();
		m_SendCardType.Clear();
		GameUI.ActiveLoadingUI(true, "");

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIX);
		NETMANAGER.Write.Serialize((byte)m_SelectSlot.Count);
		foreach (Select_Slot slot in m_SelectSlot)
		{
			PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(slot.m_Type, slot.m_Index);
			m_SendCardType.Add(slot.m_Type);
			m_SendCardUID.Add((int)card.GetUniqueID());
			NETMANAGER.Write.Serialize((byte)((int)slot.m_Type - 1));
			NETMANAGER.Write.Serialize((int)card.GetUniqueID());
		}
		NETMANAGER.Write.SerializeEnd();
		NETMANAGER.SetPacketLock();
	}

	// recv : return code; on 0 the gold left, then the new card's type (0-based), UID, card id
	// and position. The materials sent are removed and the new card is shown.
	public void ANS_TEAMCARD_MIX()
	{
		GameUI.ActiveLoadingUI(false, "");
		m_bMixProcessing = false;

		byte btReturn = NETMANAGER.Read.ReadByte();
		if (btReturn != 0)
		{
			Debug.LogError("A_TEAMCARD_MIX Return:" + btReturn);
			return;
		}

		int nPoint			= NETMANAGER.Read.ReadInt32();
		byte btType			= NETMANAGER.Read.ReadByte();
		int nNewCardUID		= NETMANAGER.Read.ReadInt32();
		int nPlayerCardUID	= NETMANAGER.Read.ReadInt32();
		byte btPosition		= NETMANAGER.Read.ReadByte();

		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
		for (int i = 0; i < m_SendCardUID.Count; ++i)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID(m_SendCardType[i], m_SendCardUID[i]);
		}

		BPlayerCard cardData = null;
		BPlayerCardTBL cardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
		uint uiPlayerUID = cardTBL.FindFromTBL((uint)nPlayerCardUID, out cardData) ? cardData.m_PlayerUID : 0;
		PlayerCard newCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btType, nNewCardUID, nPlayerCardUID, 0, btPosition, 0, 0, 0, 0.0f, 100,
			uiPlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_teamUID, new int[(int)PLAYERCARD_ADD_STAT.MAX]);

		m_SelectSlot.Clear();
		PlayerCard_Front_New.SetActive(true);
		PlayerCardDisplay2015.DisplayPlayerCard_Large(PlayerCard_Front_New, newCard, -1, -1);
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_CARD_MIX_RANDOM);
		GlobalUIManager.Instance.RefreshPointAndCash();
	}
}
