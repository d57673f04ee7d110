/*
 * Shows a grade preview window. GetTotalPoint adds up nine season record counts, chosen by whether
 * the character bats or pitches, each weighted by its point value from the receive-point table.
 * ShowWindow sends that total, with the season and round, to the progress table to get a grade. It
 * then shows the current card next to a predicted card at that grade. SetDebug can replace the
 * stored round number with a fixed one.
 */
using UnityEngine;

public class PromotionGradeProgressUI : MonoBehaviour {
	[SerializeField] UISprite		uiSprGrade;
	[SerializeField] GameObject		goCurrCard;
	[SerializeField] GameObject		goPredictCard;

	//	Debug Data
	bool							m_bDebug = false;
	int								m_nMatch;

	/// <summary>
	/// Takes effect only for later ShowWindow(true) calls; the round override stays until it is
	/// called again with bDebug false.
	/// </summary>
	public void SetDebug(bool bDebug, int nMatch)
	{
		m_bDebug	= bDebug;
		m_nMatch	= nMatch;
	}

	public void ShowWindow(bool bShow)
	{
		if(bShow)
		{
			//	Determine Grade
			int	nEstimatePoint		= GetTotalPoint();

			PromotionInfo				stPromotionInfo	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo;
			BPromotionProgressTBL		pPromoteProgress = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_PROGRESS_TBL) as BPromotionProgressTBL;

			int	nRoundNum			= stPromotionInfo.nRoundNumber;

			if(m_bDebug == true)	// Test Mode
				nRoundNum			= m_nMatch;

			// A result of -1 means no grade applies: the window is hidden even though bShow was
			// true, and the card displays are left as they were.
			int	nGrade				= pPromoteProgress.GetMatchGrade(stPromotionInfo.nSeasonNumber, nRoundNum, nEstimatePoint);
			
			if(nGrade == -1)
			{
				gameObject.SetActive(false);
				return;
			}

			// For example, nGrade 3 selects sprite "L_Grade3".
			uiSprGrade.spriteName	= string.Format("L_Grade{0:d}", nGrade);

			//	Current Card Infomation
			PromotionCharacterData	stData	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true);
			if(stData != null)
			{
				PlayerCardDisplay2015.DisplayPlayerCard_Large(goCurrCard, stData.GetPlayerCard());
				// The predicted card is the same player card drawn with nGrade and the kind that
				// Utility derives from that grade.
				PlayerCardDisplay2015.DisplayPlayerCard_Large(goPredictCard, stData.GetPlayerCard(), nGrade, (int)Utility.GetGrade2Kind(nGrade));
			}
		}

		gameObject.SetActive(bShow);
	}

	public void	OnClickOK()
	{
		ShowWindow(false);
	}

	/// <summary>
	/// Returns 0 when there is no promotion character; otherwise returns the sum over the chosen
	/// record kinds.
	/// </summary>
	public int GetTotalPoint()
	{
		S_PROMOTION_CHARACTER	stMercenaryData	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if(stMercenaryData == null)
		{
			return	0;
		}
		bool						bBatter		= stMercenaryData.bBatter;
		PLAYERCARD_RECORD[]			astKindType;

		if(bBatter == true)
		{
			astKindType	= new PLAYERCARD_RECORD[]
						{
							PLAYERCARD_RECORD.HIT1,
							PLAYERCARD_RECORD.HIT2,
							PLAYERCARD_RECORD.HIT3,
							PLAYERCARD_RECORD.HOMERUN,
							PLAYERCARD_RECORD.RUNS,
							PLAYERCARD_RECORD.RBI,
							PLAYERCARD_RECORD.BALLS,
							PLAYERCARD_RECORD.STEAL_SUCCESS,
							PLAYERCARD_RECORD.STRIKEOUTS
						};
		}
		else
		{
			astKindType	= new PLAYERCARD_RECORD[]
						{
							PLAYERCARD_RECORD.OUTS,
							PLAYERCARD_RECORD.WIN,
							PLAYERCARD_RECORD.P_STRIKEOUTS,
							PLAYERCARD_RECORD.P_BALLS,
							PLAYERCARD_RECORD.P_RUNS,
							PLAYERCARD_RECORD.P_HITS,
							PLAYERCARD_RECORD.P_HOMERUN,
							PLAYERCARD_RECORD.CG,
							PLAYERCARD_RECORD.QS
						};
		}

		PromotionInfo				stPromotionInfo	= GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo;
		BPromotionReceivePointTBL	pPromoteReceivePoint = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL) as BPromotionReceivePointTBL;

		BPromotionReceivePoint		stPromotionReceivePoint;
		
		int		nPoint	= 0;
		for(int n = 0; n < astKindType.Length; ++n)
		{
			string	strGetPoint		= "-";
			string	strRecord;
			// The record is indexed first by the current season level, then by the record kind's
			// enum value.
			strRecord = strRecord = stPromotionInfo.SeasonRecord[stPromotionInfo.nSeasonLevel].m_Record[(int)astKindType[n]].ToString();
			string	strPoint		= "-";

			// The table key is 1 for batters or 2 for pitchers, plus the season level and record
			// kind; a kind with no table row adds nothing.
			if(pPromoteReceivePoint.FindFromTBL(bBatter == true ? 1 : 2, stPromotionInfo.nSeasonLevel, astKindType[n], out stPromotionReceivePoint) == true)
			{
				strPoint	= string.Format("{0:d}", stPromotionReceivePoint.nPoint);
				strGetPoint	= string.Format("{0:d}", stPromotionReceivePoint.nPoint * stPromotionInfo.SeasonRecord[stPromotionInfo.nSeasonLevel].m_Record[(int)astKindType[n]]);
				// For example, a row worth 5 points with a record count of 3 adds 15 to the total.
				nPoint			+=  stPromotionReceivePoint.nPoint * stPromotionInfo.SeasonRecord[stPromotionInfo.nSeasonLevel].m_Record[(int)astKindType[n]];
			}
		}
		return	nPoint;
	}
}
