/*
 * Popup that lists gold packages paid for with star currency and sends a gold charge request to
 * the server. InitGlobalGoldChargPopup must run first: it stores the level and net managers and
 * fills the button slots from type-1 rows of the charge table, recording each row's UID by slot. A
 * click reads the slot number from the button name and compares the package's star cost with the
 * player's cash. If cash is short, the player is offered ChargeStar, which swaps to the star
 * popup. Otherwise a confirmation leads to _R_CHARGE_GOLD, which sends the request for the slot
 * kept in nSelectIndex.
 */
using UnityEngine;

public class GlobalGoldChargePopup : MonoBehaviour {

	s_LevelManager LEVEL_MANAGER;
	s_NetManager NETMANAGER;

	//-------------------------------------------------------------------
	// Table
	BCommonChargeTBL	m_BCommonChargeTBL;

	/// <summary>
	/// Zero-based button slot to charge table UID, in the order the table enumerates its rows.
	/// </summary>
	uint[]		m_GoldUID;
	public UILabel[]	GCButton_Label;
	public UILabel[]	GCButton_Label_Bonus;
	public UILabel[]	GCButton_Price;

	int		nSelectIndex;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {



	}

	public void InitGlobalGoldChargPopup(s_LevelManager levelManager, s_NetManager netManager)
	{
		m_BCommonChargeTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMON_CHARGE_TBL ) as BCommonChargeTBL;

		LEVEL_MANAGER 		= levelManager;
		NETMANAGER 			= netManager;

		m_GoldUID = new uint[6];
		
		// The table must yield at most six type-1 rows, and each label array needs at least that
		// many elements, because TmpCount indexes all of them.
		int	TmpCount = 0;
		
		foreach(System.Collections.Generic.KeyValuePair<uint, BCommonCharge> obj in m_BCommonChargeTBL.GetChargeTBL())
		{
			if(obj.Value.m_Type == 1)		// Gold
			{
				m_GoldUID[TmpCount] = obj.Value.m_UID;
				GCButton_Label[TmpCount].text = string.Format("{0} {1}", Utility.BuildMoneyText(obj.Value.m_Gold), BCommonStringTBL.GetStringG(220271));

				// Clearing the bonus text when there is no bonus keeps earlier text off a reused
				// slot.
				if(obj.Value.m_GoldBonus > 0)
					GCButton_Label_Bonus[TmpCount].text = string.Format("BONUS +{0}", Utility.BuildMoneyText(obj.Value.m_GoldBonus));
				else
					GCButton_Label_Bonus[TmpCount].text = string.Empty;

				GCButton_Price[TmpCount].text = string.Format("{0}{1}", Utility.BuildMoneyText(obj.Value.m_UseStar), BCommonStringTBL.GetStringG(220414));
					
				TmpCount++;
			}
		}
	}



	public void Button_CloseButton()
	{
		GlobalData.GetCommonSoundManager().PlaySound( E_COMMON_SOUND.eCS_COMMON_CANCEL );
		LEVEL_MANAGER.OnGoldChargePopup(false);
	}


	void ChargeStar()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		LEVEL_MANAGER.OnGoldChargePopup(false);
		LEVEL_MANAGER.OnStarChargePopup(true);
	}

	public void OnGoldChargeClicked( GameObject _obj)
	{
		string szButtonName = _obj.name;
		// The 18th character of the button name must be a single digit giving a one-based slot;
		// for '3', nSelectIndex becomes 3 and m_GoldUID[2] is used.
		szButtonName = szButtonName.Substring(17, 1);
		nSelectIndex = int.Parse(szButtonName);
		GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

		BCommonCharge structStarChargeInfo = null;
		if( m_BCommonChargeTBL.FindFromTBL( m_GoldUID[nSelectIndex - 1], out structStarChargeInfo) == true )
		{
			if(structStarChargeInfo.m_UseStar > LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash)
			{
				//스타 부족 팝업 출력.
				GameUI.ActiveOKCancelPopup( true, 220468, this, "ChargeStar");
			}
			else
			{
				// The message shows the total gold, m_Gold plus m_GoldBonus; 1000 plus 200 shows
				// 1200.
				GameUI.ActiveOKCancelPopup( true, string.Empty, 
				                           string.Format(BCommonStringTBL.GetStringG(220497), Utility.BuildMoneyText(structStarChargeInfo.m_UseStar), Utility.BuildMoneyText(structStarChargeInfo.m_Gold+structStarChargeInfo.m_GoldBonus)),
				                           this, "_R_CHARGE_GOLD");
			}
		}
	}

	void _R_CHARGE_GOLD()
	{
		GameUI.ActiveOKCancelPopup( false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);

		// Order matters: start the packet, mark it AES, write the UID, then end it.
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_CHARGE_GOLD );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(m_GoldUID[nSelectIndex - 1]);
		NETMANAGER.Write.SerializeEnd();

		GameUI.ActiveLoadingUI(true, string.Empty);
	}
}
