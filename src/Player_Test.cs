using UnityEngine;

/// <summary>
/// A player of the pitching prototype scene: an AIPlayer with no team or AI manager, kept by
/// PlayerManager under its server id and roles.
/// </summary>
public class Player_Test : AIPlayer
{
	public uint			m_ServerID;
	public MAIN_ROLE	m_eMainRole;
	public GAME_ROLE	m_eGameRole;

	public void SetPlayerData(BPlayerCardBaseInfo info)
	{
		SetCardBaseInfo(info);
	}

	public BPlayerCardBaseInfo GetPlayerData()
	{
		return GetCardBaseInfo();
	}

	/// <summary>
	/// Dresses the model from the card's parts row. With no opposing pitcher, every item the role
	/// wears is attached as the row lists it.
	/// </summary>
	public void BuildEquip(BPlayerCardBaseInfo info, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		SetCardBaseInfo(info);
		BPlayerPartsTBL partsTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts bParts = null;
		if (!partsTBL.FindFromTBL(info.GetPartsID(), out bParts))
		{
			Debug.LogError(" BPlayerPartsTBL, NO UID : " + info.GetPartsID());
			return;
		}

		BuildTeamEquip(bParts, teamUniform, equipType);

		int[] equip = (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER) ? bParts.m_AtkEquip : bParts.m_defEquip;
		for (ITEM_EQUIP i = ITEM_EQUIP.eIE_BODY; i < ITEM_EQUIP.eIE_MAX; ++i)
		{
			bool bWear = (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER) ? GameRule.CheckAttackerItem(i)
				: (equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER) ? GameRule.CheckCatcherItem(i) : GameRule.CheckDefenderItem(i);
			if (bWear && equip[(int)i] > 0)
			{
				AttachItem(i, (uint)equip[(int)i]);
			}
		}

		GetBipedLinker().Initialize(null);
		BuildBackNo(teamUniform, bParts.m_PartsNameTexture);
	}
}
