/*
 * Wraps one player card for read access. initialize resolves the card and player records, and
 * caches the pitch, position, special-stat and common tables. The records come from the promotion
 * manager's character data when it has a character for the card, and from the global card and
 * player tables otherwise. Most accessors read fields straight from the two records. Team number,
 * card logo, the position values and UpdateGrade ask the promotion manager again on each call, so
 * they follow promotion data as it is at call time. initialize must succeed before any instance
 * accessor is used, and the static GetName needs no instance.
 */
using UnityEngine;

public class BPlayerCardBaseInfo
{
	/// <summary>
	/// Card record, taken from the promotion character or the card table; UpdateGrade may replace
	/// it later.
	/// </summary>
	private BPlayerCard m_playercardData;

	private BPlayer m_playerData;

	private BPlayerStatePitcherPitchTBL m_playerStatePitcherPitchDataTBL;

	private BPlayerPositionTBL m_playerPositionDataTBL;

	private BPlayerStatSpecialTBL m_playerStatSpecialDataTBL;

	private BGameCommonTBL m_GameCommonTBL;

	/// <summary>
	/// Passed to every promotion lookup to pick which side's promotion character is searched; fixed
	/// at initialize.
	/// </summary>
	private bool m_bMyTeam;

	public BPlayerCardBaseInfo()
	{
	}

	/// <summary>
	/// Returns false if the card or player table lookup fails. On success every cached field is
	/// set, and instance accessors rely on that.
	/// </summary>
	public bool initialize(uint cardID, bool bMyTeam = true)
	{
		m_bMyTeam = bMyTeam;
		// The first argument is true only when the current play mode is Promotion.
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, cardID, bMyTeam);
		if (promotionCharacterData != null)
		{
			// The promotion path skips both tables, so a promotion character never reaches the
			// error returns below.
			m_playercardData = promotionCharacterData.GetPlayerCardTBLFromCharacterData();
			m_playerData = promotionCharacterData.GetPlayerTBLFromCharacterData();
		}
		else
		{
			BPlayerCardTBL bPlayerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			if (!bPlayerCardTBL.FindFromTBL(cardID, out m_playercardData))
			{
				Debug.LogError("BPlayerCardTBL ID Find Error!!, ID : " + cardID);
				// Returning here leaves the shared tables uncached. After a player-table failure,
				// m_playercardData still holds the card that was found.
				return false;
			}
			BPlayerTBL bPlayerTBL = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);
			if (!bPlayerTBL.FindFromTBL(m_playercardData.m_PlayerUID, out m_playerData))
			{
				Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_playercardData.m_PlayerUID);
				return false;
			}
		}
		// These tables are cached only after both records resolve; the pitch, position,
		// special-stat and enchant/exp methods use them.
		m_playerStatePitcherPitchDataTBL = (BPlayerStatePitcherPitchTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL);
		m_playerPositionDataTBL = (BPlayerPositionTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL);
		m_playerStatSpecialDataTBL = (BPlayerStatSpecialTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATSPECIAL_TBL);
		m_GameCommonTBL = (BGameCommonTBL)GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		return true;
	}

	/// <summary>
	/// Static lookup that always searches with bMyTeam true. On a failed table lookup it returns
	/// the text "none player" rather than null.
	/// </summary>
	public static string GetName(uint cardID)
	{
		BPlayerCard data = null;
		BPlayer data2 = null;
		BPlayerCardTBL bPlayerCardTBL = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, cardID, true);
		if (promotionCharacterData != null)
		{
			data = promotionCharacterData.GetPlayerCardTBLFromCharacterData();
		}
		else if (!bPlayerCardTBL.FindFromTBL(cardID, out data))
		{
			Debug.LogError("BPlayerCardTBL ID Find Error!!, ID : " + cardID);
			return "none player";
		}
		BPlayerTBL bPlayerTBL = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);
		if (promotionCharacterData != null)
		{
			data2 = promotionCharacterData.GetPlayerTBLFromCharacterData();
		}
		else if (!bPlayerTBL.FindFromTBL(data.m_PlayerUID, out data2))
		{
			Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + data.m_PlayerUID);
			return "none player";
		}
		return data2.m_Name;
	}

	public BPlayerCard GetPlayerCardTBLData()
	{
		return m_playercardData;
	}

	public BPlayer GetPlayerTBLData()
	{
		return m_playerData;
	}

	public string GetName()
	{
		return m_playerData.m_Name;
	}

	public string GetPlayerName2()
	{
		// Takes the last two digits of a four-digit year, e.g. 1998 and Kim give "98' Kim". Years
		// under 1000 make Substring throw.
		return m_playerData.m_Year.ToString().Substring(2, 2) + "' " + m_playerData.m_Name;
	}

	public uint GetKind()
	{
		return m_playercardData.m_Kind;
	}

	public uint GetGrade()
	{
		return m_playercardData.m_Grade;
	}

	public uint GetPlayerID()
	{
		return m_playercardData.m_PlayerUID;
	}

	public ushort GetYear()
	{
		return m_playerData.m_Year;
	}

	public ushort GetTeamNo()
	{
		// A promotion character has no team number of its own, so one is derived from the player's
		// personal team UID plus one.
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			return (ushort)(Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1);
		}
		return m_playerData.m_TeamNo;
	}

	public uint GetCardLogo()
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			// For promotion characters the logo is the same value that GetTeamNo returns, widened
			// to uint.
			return (ushort)(Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID) + 1);
		}
		return m_playerData.m_CardLogo;
	}

	public byte GetBackNo()
	{
		return m_playerData.m_BackNo;
	}

	public BPLAYER_DEF_POSITION GetMainPosition()
	{
		return m_playerData.m_MainPosition;
	}

	public BPLAYER_SUB_POSITION GetSubPosition()
	{
		return m_playerData.m_SubPosition;
	}

	public byte GetAge()
	{
		return m_playerData.m_Age;
	}

	public BPLAYER_HAND GetHand()
	{
		return m_playerData.m_Hand;
	}

	public BPLAYER_PITCHER_HAND GetPitcherHand()
	{
		return m_playerData.m_PitcherHand;
	}

	/// <summary>
	/// For batters, eBPH_LTLH and eBPH_LTRH count as left-throwing. With bPitcher, the three
	/// eBPPH_LP_* deliveries count instead.
	/// </summary>
	public bool IsLeftThrowHand(bool bPitcher = false)
	{
		if (!bPitcher)
		{
			if (m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTLH || m_playerData.m_Hand == BPLAYER_HAND.eBPH_LTRH)
			{
				return true;
			}
		}
		else if (m_playerData.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_OVER || m_playerData.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER || m_playerData.m_PitcherHand == BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE)
		{
			return true;
		}
		return false;
	}

	public uint GetHumanKind()
	{
		return m_playerData.m_HumanKind;
	}

	public uint GetPartsID()
	{
		return m_playerData.m_PartsUID;
	}

	public string GetBloodType()
	{
		return m_playerData.m_BloodType;
	}

	public string GetSchool()
	{
		return m_playerData.m_School;
	}

	public string GetPhotoFileName()
	{
		return m_playercardData.m_PhotoFileName;
	}

	public string GetPlayerCardIconName()
	{
		// An empty icon field or the text "0" both mean no icon, and null is returned.
		if (m_playercardData.m_szPlayerCardIcon.Length == 0 || m_playercardData.m_szPlayerCardIcon == "0")
		{
			return null;
		}
		return m_playercardData.m_szPlayerCardIcon;
	}

	/// <summary>
	/// m_StatCommon layout, as read by these accessors: 0 stamina, 1 recovery, 2 defence, 3 throw,
	/// 4 speed, 5 mental.
	/// </summary>
	public int GetCommonStamina()
	{
		return m_playercardData.m_StatCommon[0];
	}

	public int GetCommonRecovery()
	{
		return m_playercardData.m_StatCommon[1];
	}

	public int GetCommonDefence()
	{
		return m_playercardData.m_StatCommon[2];
	}

	public int GetCommonThrow()
	{
		return m_playercardData.m_StatCommon[3];
	}

	public int GetCommonSpeed()
	{
		return m_playercardData.m_StatCommon[4];
	}

	public int GetCommonMental()
	{
		return m_playercardData.m_StatCommon[5];
	}

	/// <summary>
	/// m_StatBatter layout: 0 contact L, 1 contact R, 2 power. GetBatterStatRP and GetBatterStatLP
	/// sum from the same slots.
	/// </summary>
	public int GetBatterContactL()
	{
		return m_playercardData.m_StatBatter[0];
	}

	public int GetBatterContactR()
	{
		return m_playercardData.m_StatBatter[1];
	}

	public int GetBatterPower()
	{
		return m_playercardData.m_StatBatter[2];
	}

	public uint GetPitcherControl()
	{
		return m_playercardData.m_PitcherControl;
	}

	public uint GetPitcherSpeed()
	{
		return m_playercardData.m_PitcherSpeed;
	}

	/// <summary>
	/// Returns the pitch type id in the given slot. The name and icon methods below treat -1 as an
	/// empty slot.
	/// </summary>
	public int GetPitcherPitchType(BPLAYER_PITCH pitch)
	{
		return m_playercardData.m_PitcherPitch[(int)pitch];
	}

	public int GetPitcherPitchValue(BPLAYER_PITCH pitch)
	{
		return m_playercardData.m_PitchValue[(int)pitch];
	}

	/// <summary>
	/// An empty slot gives null; otherwise the pitch type id is looked up in the cached pitch
	/// table.
	/// </summary>
	public string GetPitcherPitchIconFileName(BPLAYER_PITCH pitch)
	{
		int pitchType = m_playercardData.m_PitcherPitch[(int)pitch];
		if (pitchType == -1)
		{
			return null;
		}
		BPlayerStatePitcherPitch data = null;
		if (!m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)pitchType, out data))
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + pitchType);
		}
		return data.m_Icon;
	}

	public string GetPitcherPitchEngName(BPLAYER_PITCH pitch)
	{
		int pitchType = m_playercardData.m_PitcherPitch[(int)pitch];
		if (pitchType == -1)
		{
			return null;
		}
		BPlayerStatePitcherPitch data = null;
		if (!m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)pitchType, out data))
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + pitchType);
		}
		return data.m_EngName;
	}

	/// <summary>
	/// Unlike the icon and English name methods, an empty slot here returns string.Empty instead of
	/// null.
	/// </summary>
	public string GetPitcherPitchButtonIconFileName(BPLAYER_PITCH pitch)
	{
		int pitchType = m_playercardData.m_PitcherPitch[(int)pitch];
		if (pitchType == -1)
		{
			return string.Empty;
		}
		BPlayerStatePitcherPitch data = null;
		if (!m_playerStatePitcherPitchDataTBL.FindFromTBL((uint)pitchType, out data))
		{
			Debug.LogError("BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + pitchType);
		}
		return data.m_ButtonIcon;
	}

	public uint GetBatterPositionID()
	{
		return m_playerData.m_PositionUID;
	}

	/// <summary>
	/// The promotion path clamps non-positive values to 0. The table path returns the stored value
	/// as is, and returns 0 when the lookup fails. i is not range-checked.
	/// </summary>
	public int GetBatterPosValue(int i)
	{
		BPlayerPosition data = null;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			data = promotionCharacterData.GetPlayerPositionTBLFromCharacterData();
			if (data.m_Position[i] > 0)
			{
				return data.m_Position[i];
			}
			return 0;
		}
		if (!m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out data))
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
			return 0;
		}
		return data.m_Position[i];
	}

	/// <summary>
	/// Maps defensive positions to m_Position slots: eBPDP_CATCHER 0 through eBPDP_RFMAN 7 and
	/// eBPDP_PITCHER 8. Any other position, and a failed lookup, give 0.
	/// </summary>
	public float GetBatterPositionStat(BPLAYER_DEF_POSITION pos)
	{
		BPlayerPosition data = null;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			data = promotionCharacterData.GetPlayerPositionTBLFromCharacterData();
		}
		else if (!m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out data))
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
			return 0f;
		}
		switch (pos)
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
			return data.m_Position[0];
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
			return data.m_Position[1];
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
			return data.m_Position[2];
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
			return data.m_Position[3];
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
			return data.m_Position[4];
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
			return data.m_Position[5];
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
			return data.m_Position[6];
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			return data.m_Position[7];
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
			return data.m_Position[8];
		default:
			return 0f;
		}
	}

	/// <summary>
	/// eBPP_SPITCHER reads slot 8, eBPP_RPITCHER slot 9 and eBPP_CPITCHER slot 10. Other sub
	/// positions return 150, while a failed lookup returns 0.
	/// </summary>
	public float GetPitcherPositionStat(BPLAYER_SUB_POSITION pos)
	{
		BPlayerPosition data = null;
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			data = promotionCharacterData.GetPlayerPositionTBLFromCharacterData();
		}
		else if (!m_playerPositionDataTBL.FindFromTBL(m_playerData.m_PositionUID, out data))
		{
			Debug.LogError("BPlayerPositionTBL ID not Exist!! ID : " + m_playerData.m_PositionUID);
			return 0f;
		}
		switch (pos)
		{
		case BPLAYER_SUB_POSITION.eBPP_SPITCHER:
			return data.m_Position[8];
		case BPLAYER_SUB_POSITION.eBPP_RPITCHER:
			return data.m_Position[9];
		case BPLAYER_SUB_POSITION.eBPP_CPITCHER:
			return data.m_Position[10];
		default:
			return 150f;
		}
	}

	/// <summary>
	/// Delegates to the player's special-stat record; returns 0 when m_StatSpecialUID is not in the
	/// table.
	/// </summary>
	public int GetRandomCondition()
	{
		BPlayerStatSpecial data = null;
		if (!m_playerStatSpecialDataTBL.FindFromTBL(m_playerData.m_StatSpecialUID, out data))
		{
			Debug.LogError("BPlayerStatCommonTBL ID not Exist!! ID : " + m_playerData.m_StatSpecialUID);
			return 0;
		}
		return (int)data.GetRandomCondition();
	}

	/// <summary>
	/// The enchant and experience limits are keyed by card kind in the common table.
	/// </summary>
	public int GetMaxEnchant()
	{
		return (int)m_GameCommonTBL.GetMaxEnchant(m_playercardData.m_Kind);
	}

	public int GetMaxMix()
	{
		return (int)m_playercardData.m_MixTryCount;
	}

	public int GetMaxMixKeyPlayer()
	{
		return (int)m_playercardData.m_KeyPlayerMixTryCount;
	}

	public float GetMaxExp()
	{
		return m_GameCommonTBL.GetMaxExp(m_playercardData.m_Kind);
	}

	/// <summary>
	/// Unlike GetMaxExp, this value is keyed by grade, not kind.
	/// </summary>
	public float GetFilledExp()
	{
		return m_GameCommonTBL.GetFillExp(m_playercardData.m_Grade);
	}

	/// <summary>
	/// Contact R plus power, e.g. 60 + 70 = 130; GetBatterStatLP uses contact L instead.
	/// </summary>
	public int GetBatterStatRP()
	{
		return m_playercardData.m_StatBatter[1] + m_playercardData.m_StatBatter[2];
	}

	public int GetBatterStatLP()
	{
		return m_playercardData.m_StatBatter[0] + m_playercardData.m_StatBatter[2];
	}

	/// <summary>
	/// Averages only the positive values among the first eight pitch slots. Slots holding 0 or
	/// negatives are ignored, and a card with none returns 0.
	/// </summary>
	public int GetPitcherBallPower()
	{
		int pitchCount = 0;
		int pitchTotal = 0;
		for (int i = 0; i < 8; i++)
		{
			if (m_playercardData.m_PitchValue[i] > 0)
			{
				pitchTotal += m_playercardData.m_PitchValue[i];
				pitchCount++;
			}
		}
		if (pitchCount == 0)
		{
			return 0;
		}
		// Integer division truncates: values 81 and 60 give 141 / 2 = 70.
		pitchTotal /= pitchCount;
		return pitchTotal;
	}

	public uint GetHitParamID()
	{
		return m_playercardData.m_HitParamUID;
	}

	public uint GetReportBatterID()
	{
		return m_playerData.m_ReportBatterUID;
	}

	public uint GetReportPitcherID()
	{
		return m_playerData.m_ReportPitcherUID;
	}

	public float GetPlayerBaseRecord(BPlayer_BaseRecord type)
	{
		return (float)m_playerData.m_baseRecord[(int)type];
	}

	public string GetPlayerCheer()
	{
		return m_playerData.m_PlayerCheer;
	}

	/// <summary>
	/// Both the main pitcher and the sub pitcher positions count.
	/// </summary>
	public bool IsPitcher()
	{
		switch (m_playerData.m_MainPosition)
		{
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
		case BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER:
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Kinds 5 and above count as high class; e.g. kind 4 returns false and kind 5 returns true.
	/// </summary>
	public bool IsHighClassCard()
	{
		if ((int)GetKind() >= 5)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true only when the kind is enchantable and the matching mix try count is non-zero.
	/// For example, kind 3 with m_MixTryCount 0 and bKeyPlayer false returns false.
	/// </summary>
	public bool IsAbleEnchantCard(bool bKeyPlayer)
	{
		bool result = false;
		BGameCommonTBL bGameCommonTBL = (BGameCommonTBL)GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		PLAYERCARD_KIND playercard_KIND = (PLAYERCARD_KIND)bGameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE);
		// Kinds 1 and 10, and the kind equal to the configured max kind value, are never
		// enchantable.
		if (GetKind() != 1 && GetKind() != 10 && GetKind() != (uint)playercard_KIND)
		{
			result = true;
		}
		if (!bKeyPlayer)
		{
			if (GetMaxMix() == 0)
			{
				result = false;
			}
		}
		else if (GetMaxMixKeyPlayer() == 0)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Kind 11 is also excluded here, beyond the kinds that IsAbleEnchantCard excludes. Passing
	/// bKeyPlayer true always returns false.
	/// </summary>
	public bool IsAbleUpgradeMaterialCard(bool bKeyPlayer)
	{
		bool result = false;
		BGameCommonTBL bGameCommonTBL = (BGameCommonTBL)GlobalData.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
		PLAYERCARD_KIND playercard_KIND = (PLAYERCARD_KIND)bGameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_PLAYERKIND_MAXVALUE);
		if (GetKind() != 1 && GetKind() != 10 && GetKind() != (uint)playercard_KIND && GetKind() != 11)
		{
			result = true;
		}
		if (bKeyPlayer)
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Re-reads the card record from the promotion character so grade changes show. For cards
	/// outside promotion data it does nothing.
	/// </summary>
	public void UpdateGrade()
	{
		PromotionCharacterData promotionCharacterData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, m_playercardData.m_UID, m_bMyTeam);
		if (promotionCharacterData != null)
		{
			m_playercardData = promotionCharacterData.GetPlayerCardTBLFromCharacterData();
		}
	}
}
