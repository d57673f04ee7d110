using UnityEngine;

/* 프로모션 상세 기록 : 서버에서 시즌 기록을 받아 타자/투수 기록을 보여준다 */
public class PromotionDetailRecord : MonoBehaviour
{
	public GameObject	m_goBatter;
	public GameObject	m_goPitcher;
	public UILabel[]	m_uiLabelBatter;	// 타수, 타율, 안타, 홈런, 타점, 도루, 볼넷, 삼진
	public UILabel[]	m_uiLabelPitcher;	// 방어율, 이닝, 승, 패, 세이브, 홀드, 탈삼진, WHIP

	private s_NetManager	m_NetManager;
	private s_LevelManager	m_LevelManager;
	private bool			m_bBatter;

	public void InitDetailInfo(s_NetManager netManager, s_LevelManager levelManager, bool bBatter)
	{
		m_NetManager = netManager;
		m_LevelManager = levelManager;
		m_bBatter = bBatter;

		m_goBatter.SetActive(bBatter);
		m_goPitcher.SetActive(!bBatter);

		_REQ_PROMOTION_DETAIL_INFO();
	}

	/// <summary>
	/// 패킷 요청 : 현재 슬롯 캐릭터의 상세 기록
	/// </summary>
	private void _REQ_PROMOTION_DETAIL_INFO()
	{
		if (m_NetManager.GetPacketLock())
		{
			Debug.LogError("Packet Send is Locked!!!");
			return;
		}

		GameUI.ActiveLoadingUI(true, string.Empty);
		m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_DETAIL_INFO);
		m_NetManager.Write.Serialize((byte)m_LevelManager.m_GameDataStorage.m_PromotionInfo.nCurrSlot);
		m_NetManager.Write.SerializeEnd();
	}

	/// <summary>
	/// Result byte (0 = ok), then a count and that many (season, record index, value) entries, the
	/// layout the slot info uses; entries out of range are read and dropped.
	/// </summary>
	public void _ANS_PROMOTION_DETAIL_INFO()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = m_NetManager.Read.ReadByte();
		if (btResult != 0)
		{
			return;
		}

		PromotionInfo stInfo = m_LevelManager.m_GameDataStorage.m_PromotionInfo;
		int nCount = m_NetManager.Read.ReadByte();
		for (int i = 0; i < nCount; ++i)
		{
			int nSeason = m_NetManager.Read.ReadByte();
			int nIndex = m_NetManager.Read.ReadByte();
			int nValue = m_NetManager.Read.ReadInt32();
			if (nSeason < stInfo.SeasonRecord.Length && nIndex < stInfo.SeasonRecord[nSeason].m_Record.Length)
			{
				stInfo.SeasonRecord[nSeason].m_Record[nIndex] = nValue;
			}
		}

		PlayerRecord record = stInfo.SeasonRecord[stInfo.nSeasonLevel];
		int[] r = record.m_Record;
		string[] szText;
		if (m_bBatter)
		{
			szText = new string[] { record.GetAB().ToString(), record.GetAVG().ToString("F3"), record.GetHits().ToString(), r[(int)PLAYERCARD_RECORD.HOMERUN].ToString(),
									r[(int)PLAYERCARD_RECORD.RBI].ToString(), r[(int)PLAYERCARD_RECORD.STEAL_SUCCESS].ToString(), r[(int)PLAYERCARD_RECORD.BALLS].ToString(), r[(int)PLAYERCARD_RECORD.STRIKEOUTS].ToString() };
		}
		else
		{
			szText = new string[] { record.GetERA().ToString("F2"), record.GetInning(), r[(int)PLAYERCARD_RECORD.WIN].ToString(), r[(int)PLAYERCARD_RECORD.LOSE].ToString(),
									r[(int)PLAYERCARD_RECORD.SAVE].ToString(), r[(int)PLAYERCARD_RECORD.HOLD].ToString(), r[(int)PLAYERCARD_RECORD.P_STRIKEOUTS].ToString(), record.GetWHIP().ToString("F2") };
		}

		UILabel[] uiLabels = m_bBatter ? m_uiLabelBatter : m_uiLabelPitcher;
		for (int i = 0; null != uiLabels && i < uiLabels.Length && i < szText.Length; ++i)
		{
			uiLabels[i].text = szText[i];
		}
	}
}
