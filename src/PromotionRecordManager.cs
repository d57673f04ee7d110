/*
 * Collects per-game statistics in promotion mode for the controlled character, who is either a
 * batter or a pitcher. The data goes into three counter tables indexed by enum, plus a list of
 * point records. Game events are first staged in swingData, patternData and situationData through
 * the Set* methods. The Set*RecordResult methods then turn the staged flags into counter
 * increments and reset the staging data. Reset must run before any recording, because the Add*
 * methods index the lists directly and empty lists would throw.
 */
using UnityEngine;
using System.Collections.Generic;

public class PromotionRecordManager
{
	/// <summary>
	/// Counters indexed by E_PROMOTION_RECORD; slot 0 is never written by AddRecordSwing.
	/// </summary>
	private List<int> listSwing = new List<int> ();
	/// <summary>
	/// Counters indexed by E_PROMOTION_PATTERN, covering swing timing, pitch kind and hit
	/// direction.
	/// </summary>
	private List<int> listPatern = new List<int> ();
	/// <summary>
	/// Indexed by E_PROMOTION_SITUATION_RECORD, or by strike zone number 1 to 9 for batters; nX
	/// counts attempts and nY counts hits.
	/// </summary>
	private List<POINT> listSituation = new List<POINT> ();
	/// <summary>
	/// One entry per successful point lookup in AddPointRecord, in the order they were earned.
	/// </summary>
	private List<PromotionPointRecord> listPoint = new List<PromotionPointRecord> ();

	public RecordSwing		swingData = new RecordSwing();		// 판정결과 극복에 대한 데이터.
	public RecordPattern	patternData = new RecordPattern();	// 5지선다 패턴에 대한 데이터.
	public RecordSituation	situationData = new RecordSituation();	// 1대1 상황 대결 데이터.

	// SBI 데이터 수신 정보.
	public uint				m_nHomeTeamUID = 0;	// 홈 팀 UID.
	public uint				m_nAwayTeamUID = 0;	// 어웨이 팀 UID.

	// 코치, 야구팬 사이버 문구 포인트 배수 관련 데이터.
	public bool				m_bFanBuffCheck = false;	// 추가 배수 사용 여부. (외부 사용)
	/// <summary>
	/// Used for a single pitcher OUTS record when m_bPitcherOut is set, then put back to 1.0 by
	/// AddPointRecord.
	/// </summary>
	public float			m_fFanBuffExcept = 1.0f;	// 1타자에 대한 예외 배수. (외부 사용)
	public bool				m_bPitcherOut = false;		// 투수 결과가 아웃타이입니다. (외부 사용)

	/// <summary>
	/// After clearing, the lists are refilled with 13, 15 and 15 zeroed slots, so every enum index
	/// up to those sizes can be incremented without growing the list.
	/// </summary>
	public void Reset()
	{
		listSwing.Clear ();
		listPatern.Clear ();
		listSituation.Clear ();
		listPoint.Clear ();

		if (listSwing.Count == 0)
		{
			for (int i = 0; i < 13; ++i)
			{
				listSwing.Add(0);
			}
		}

		if (listPatern.Count == 0)
		{
			for (int i = 0; i < 15; ++i)
			{
				listPatern.Add(0);
			}
		}

		if (listSituation.Count == 0)
		{
			for (int i = 0; i < 15; ++i)
			{
				listSituation.Add(new POINT());
			}
		}
	}

	// 포인트 적립시 호출할 함수.
	public void AddPointRecord(int nInning, string szTargetName, PLAYERCARD_RECORD ePointType, int nCoachBuff, float fFanBuff)
	{
		// Point values come from the table keyed by role (1 for batter, 2 for pitcher), season
		// level and point type; if no row matches, nothing is recorded and no end request is sent.
		BPromotionReceivePointTBL pointTableClass = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL) as BPromotionReceivePointTBL;
		BPromotionReceivePoint resultPoint;

		S_PROMOTION_CHARACTER		 charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;

		if (pointTableClass.FindFromTBL(
			charData.bBatter ? 1 : 2,
			GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel,
			ePointType,
			out resultPoint))
		{
			PromotionPointRecord pointRecord = new PromotionPointRecord();
			pointRecord.nInning = nInning;
			pointRecord.szTargetName = szTargetName;
			pointRecord.ePointType = ePointType;
			pointRecord.nCoachBuff = nCoachBuff;
			pointRecord.nGetPoint = resultPoint.nPoint;

			// A pitcher out takes the one-off fan multiplier when m_bPitcherOut is set; the
			// multiplier is reset to 1.0 here in either case, so it applies to at most one out.
			if (!charData.bBatter && ePointType == PLAYERCARD_RECORD.OUTS)
            {
				pointRecord.fFahBuff = m_bPitcherOut ? m_fFanBuffExcept : fFanBuff;
				m_fFanBuffExcept = 1.0f;
            }
			else
            {
				pointRecord.fFahBuff = fFanBuff;
            }

			listPoint.Add(pointRecord);

			Debug.Log(string.Format("AddPointRecord : nInning({0})/TargetName({1})/ePointType({2})/nGetPoint({3})/nCoachBuff({4})/nFahBuff({5})/TOTALPOINT({6})",
				pointRecord.nInning,
				pointRecord.szTargetName,
				pointRecord.ePointType,
				pointRecord.nGetPoint,
				pointRecord.nCoachBuff,
				pointRecord.fFahBuff,
				pointRecord.GetPoint()));

			// The play-end request goes out only after a point record was actually stored.
			HDLSceneManager gameManager = (HDLSceneManager)GlobalData.GetGameManager();
			if (null != gameManager)
			{
				gameManager.REQ_PROMOTION_PLAY_END(charData.bBatter, ePointType);
			}
		}
	}

	/// <summary>
	/// With bReplace the slot is overwritten, otherwise nValue is added. Calls outside promotion
	/// mode, or with index 0, are ignored.
	/// </summary>
	public void AddRecordSwing(E_PROMOTION_RECORD eType, int nValue = 1, bool bReplace = false)
	{
		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion) 
			return;

		if ((int)eType == 0) 
			return;

		if (bReplace)
		{
			listSwing[(int)eType] = nValue;
		}
		else
		{
			listSwing[(int)eType] += nValue;
		}
	}

	public void AddRecordPatern(E_PROMOTION_PATTERN eType, int nValue = 1, bool bReplace = false)
	{
		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion)
			return;

		if ((int)eType == 0)
			return;

		if (bReplace)
		{
			listPatern[(int)eType] = nValue;
		}
		else
		{
			listPatern[(int)eType] += nValue;
		}

		Debug.Log("AddRecordPatern : Type(" + eType + ") / Value(" + listPatern[(int)eType] + ")");
	}

	/// <summary>
	/// Each call counts one attempt in nX and adds nValue to nY. For example, calls with values 1,
	/// 0 and 1 leave nX 3 and nY 2.
	/// </summary>
	public void AddRecordSituation(E_PROMOTION_SITUATION_RECORD eType, int nValue = 1)
	{
		if (GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion)
			return;

		if ((int)eType == 0)
			return;

		listSituation[(int)eType].nX += 1;
		listSituation[(int)eType].nY += nValue;

		Debug.Log("AddRecordSituation : Type(" + eType + ") / Value(" + listSituation[(int)eType].nX + "/" + listSituation[(int)eType].nY + ")");
	}

	/// <summary>
	/// Unlike AddRecordSituation, this call has no mode check and no index-0 guard, and it
	/// overwrites both counts.
	/// </summary>
	public void SetRecordSituation(E_PROMOTION_SITUATION_RECORD eType, int nAtBat, int nValue)
	{
		listSituation[(int)eType].nX = nAtBat;
		listSituation[(int)eType].nY = nValue;
	}

	/// <summary>
	/// These getters return the live lists, so any change a caller makes alters this manager's
	/// counters.
	/// </summary>
	public List<int> GetRecordSwing()
	{
		return listSwing;
	}

	public List<int> GetRecordPatern()
	{
		return listPatern;
	}

	public List<POINT> GetRecordSituation()
	{
		return listSituation;
	}

	public List<PromotionPointRecord> GetTotalPointRecord()
	{
		return listPoint;
	}

	/// <summary>
	/// Returns -1 when the index falls outside the list, including before Reset has filled it.
	/// </summary>
	public int GetRecordSwingValue(E_PROMOTION_RECORD	eType)
    {
		if (eType < 0 || (int)eType >= listSwing.Count)
			return -1;

		return listSwing[(int)eType];
    }

	public int GetRecordPaternValue(E_PROMOTION_PATTERN	eType)
    {
		if (eType < 0 || (int)eType >= listPatern.Count)
			return -1;

		return listPatern[(int)eType];
    }
	/// <summary>
	/// Returns null for an out-of-range index, rather than the -1 the integer getters use.
	/// </summary>
	public POINT GetRecordSituationValue(E_PROMOTION_SITUATION_RECORD	eType)
    {
		if (eType < 0 || (int)eType >= listSituation.Count)
			return null;

		return listSituation[(int)eType];
	}

	/// <summary>
	/// At most one counter is incremented per call. Out results are checked first, in the order
	/// ground, fly, check swing. Non-out results follow, in the order check swing, hit, home run,
	/// foul. The batter or pitcher variant of each enum is chosen by role.
	/// </summary>
	public void SetSwingRecordResult()
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;

		bool bBatter = charData.bBatter;

		if (swingData.bOut)
		{
			if (swingData.bSwingGround)
			{
				AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_GROUNDBALL : E_PROMOTION_RECORD.ePR_P_GOUNDBALL);
			}
			else if (swingData.bSwingFly)
			{
				AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_FLY : E_PROMOTION_RECORD.ePR_P_FLY);
			}
			else if (swingData.bSwingCkeckSwing)
			{
				AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_CHECKSWING : E_PROMOTION_RECORD.ePR_P_CHECKSWING);
			}
		}
		else if (swingData.bSwingCkeckSwing)
		{
			AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_CHECKSWING : E_PROMOTION_RECORD.ePR_P_CHECKSWING);
		}
		else if (swingData.bSwingHit)
		{
			AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_HIT : E_PROMOTION_RECORD.ePR_P_HIT);
		}
		else if (swingData.bSwingHR)
		{
			AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_HR : E_PROMOTION_RECORD.ePR_P_HR);
		}
		else if (swingData.bSwingFoul)
		{
			AddRecordSwing(bBatter ? E_PROMOTION_RECORD.ePR_FOUL : E_PROMOTION_RECORD.ePR_P_FOUL);
		}

		// Staged swing flags are cleared even when no branch matched, so they never carry over to
		// the next swing.
		swingData.ResetSwingRecord();
	}

	public void SetPatternRecordResult()
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;

		bool bBatter = charData.bBatter;

		E_PROMOTION_PATTERN	ePattern = E_PROMOTION_PATTERN.ePP_NONE;

		// 공격 or 수비에 따라 구하는 패턴이 다름으로..
		if (bBatter)
		{
			// -2 means no timing is staged. Timing -1, 0 and 1 map to slow, normal and fast. The
			// value is reset to -2 after recording so the same swing is not counted twice.
			if (patternData.nSwingTiming != -2)
			{
				if (patternData.nSwingTiming == -1)
				{
					ePattern = E_PROMOTION_PATTERN.ePP_SLOW;
				}
				else if (patternData.nSwingTiming == 0)
				{
					ePattern = E_PROMOTION_PATTERN.ePP_NORMAL;
				}
				else if (patternData.nSwingTiming == 1)
				{
					ePattern = E_PROMOTION_PATTERN.ePP_FAST;
				}

				AddRecordPatern(ePattern);

				patternData.nSwingTiming = -2;
			}
		}
		else 
		{
			// -1 means no pitch kind is staged; it is reset to -1 after recording.
			if (patternData.nPitchKind != -1)
			{
				// Pitch kinds map onto consecutive pattern values starting at ePP_PITCH_1, so
				// nPitchKind 2 records ePP_PITCH_1 + 2.
				ePattern = (E_PROMOTION_PATTERN)((int)E_PROMOTION_PATTERN.ePP_PITCH_1 + patternData.nPitchKind);
				AddRecordPatern(ePattern);

				patternData.nPitchKind = -1;
			}
		}

		// 방향 데이터가 가장 나중에 기록되기때문에. 그전까지 기록된 다른 데이터를 포함.
		ePattern = E_PROMOTION_PATTERN.ePP_NONE;

		// Direction is recorded only after a hit, and ResetRecordPattern then clears all staged
		// pattern data.
		if (patternData.bHit)
		{
			if (patternData.nHitDirection == -1)
			{
				ePattern = E_PROMOTION_PATTERN.ePP_LEFT;
			}
			else if (patternData.nHitDirection == 0)
			{
				ePattern = E_PROMOTION_PATTERN.ePP_CENTER;
			}
			else if (patternData.nHitDirection == 1)
			{
				ePattern = E_PROMOTION_PATTERN.ePP_RIGHT;
			}

			AddRecordPatern(ePattern);
			
			patternData.ResetRecordPattern();
		}
	}

	public void SetSituationRecordResult()
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;
		
		bool bBatter = charData.bBatter;

		// 타자 수비 별도 처리.
		if (bBatter)
		{
			// For a batter the strike zone number (1 to 9) is used directly as the situation
			// index.
			AddRecordSituation((E_PROMOTION_SITUATION_RECORD)situationData.nStrikeZoneNO, situationData.bHit ? 1 : 0);
		}
		else
		{
			// A pitcher records two entries for one at-bat, one for batter handedness and one for
			// the runner situation, and each adds an attempt.
			AddRecordSituation(situationData.eCurrTypeVS, situationData.bHit ? 1 : 0);
			AddRecordSituation(situationData.eCurrTypeRunner, situationData.bHit ? 1 : 0);
		}

		situationData.ResetRecordSituation();
	}

	// 방향의 경우 타이밍이 없으면 강제적으로 등록시키기 위해 타이밍을 함께 보냄.
	public void SetPatternHitDirection(float fLR)
	{
		// fLR below -22.5 maps to left (-1) and above 22.5 to right (1); anything between,
		// inclusive, maps to center. For example -30 gives -1 and 10 gives 0. bHit is set before
		// the character check, so the direction stays staged even without character data.
		int nDirection = 0;

		if (-22.5f > fLR)
		{
			nDirection = -1;
		}
		else if (22.5f < fLR)
		{
			nDirection = 1;
		}

		patternData.nHitDirection = nDirection;
		patternData.bHit = true;

		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;
		
		// For a batter, SetPatternSwingTiming(0) sees bHit true and records Normal timing together
		// with the direction; a pitcher records the staged pitch kind and the direction.
		if (charData.bBatter)
		{
			// 타격 성공이면 스윙 타이밍은 Normal로 기록.
			SetPatternSwingTiming(0.0f);
		}
		else
		{
			// 투수는 구질을 기록하기 때문에 이때 확인.
			SetPatternRecordResult();
		}
	}

	public void SetPatternSwingTiming(float fHitRate)
	{
		int nTiming = 0;

		// Only a missed swing uses fHitRate: above 0.5 counts as slow (-1), and 0.5 or below
		// counts as fast (1). For example 0.7 gives -1 and 0.5 gives 1.
		if (false == patternData.bHit)
		{
			// 스윙을 했다가 패한 경우라서.
			nTiming = (0.5f < fHitRate) ? -1 : 1;
		}
		
		patternData.nSwingTiming = nTiming;
		SetPatternRecordResult();
	}

	/// <summary>
	/// Only pitchers record pitch kind. The pitch is counted at once, and its direction is added
	/// later if the ball is hit.
	/// </summary>
	public void SetPatternPitchKind(int nPitch)
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;

		if (false == charData.bBatter)
		{
			patternData.nPitchKind = nPitch;
			SetPatternRecordResult();
		}
	}

	public void SetSwingFly(bool bFly)
	{
		swingData.bSwingFly = bFly;
	}

	public void SetSwingFoul(bool bFoul)
	{
		swingData.bSwingFoul = bFoul;
	}

	public void SetSwingCheckSwing(bool bCheckSwing)
	{
		swingData.bSwingCkeckSwing = bCheckSwing;
	}

	public void SetSwingGroundBall(bool bGroundBall)
	{
		swingData.bSwingGround = bGroundBall;
	}

	/// <summary>
	/// The hit flag is staged only while character data exists.
	/// </summary>
	public void SetSwingHit(bool bHit, bool bBatter = true)
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;
		
		swingData.bSwingHit = bHit;
	}

	public void SetSwingHR(bool bHR, bool bBatter = true)
	{
		S_PROMOTION_CHARACTER charData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData();
		if (null == charData) return;
		
		swingData.bSwingHR = bHR;
	}

	public void SetSwingOut(bool bOut)
	{
		swingData.bOut = bOut;
	}

	/// <summary>
	/// The zone spans x from -XWIDTH/2 to XWIDTH/2 and y from YHEIGHT up to YHEIGHT+YWIDTH. Despite
	/// their names, vPositionRightTop.y is the lower y bound and vPositionLeftBottom.y the upper
	/// one.
	/// </summary>
	public void SetSituationHitStrikeZone(Vector3 vPitchFinalPos)
	{
		GameConfigReader	gConfig = GlobalData.GetLevelManager().m_GameConfig;

		float	fStrikeWidthX = gConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float	fStrikeWidthY = gConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);

		float	fStrikeLeftEdgeX = gConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
		float	fStrikeBottomEdgeY = fStrikeWidthY + gConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		Vector2 vPositionLeftBottom = new Vector2(fStrikeLeftEdgeX, fStrikeBottomEdgeY);

		Vector2 vPositionRightTop = new Vector2(vPositionLeftBottom.x + gConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH),
			gConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));

		float	fSRWidth = vPositionRightTop.x - vPositionLeftBottom.x;
		float	fSRHeight = vPositionLeftBottom.y - vPositionRightTop.y;

		// The zone is split into a 3x3 grid numbered 1 to 9, left to right, starting from the
		// highest y band. Pitches outside the zone fall into the nearest edge cell. With XWIDTH
		// 0.6, YWIDTH 0.6 and YHEIGHT 0.5, the columns split at x -0.1 and 0.1 and the rows at y
		// 0.7 and 0.9. A pitch at (0.2, 0.95) is therefore zone 3.
		if (vPitchFinalPos.x <= vPositionLeftBottom.x + (fSRWidth) / 3.0f)
		{
			if (vPositionRightTop.y + (fSRHeight) / 3.0f * 2 <= vPitchFinalPos.y)
			{
				situationData.nStrikeZoneNO = 1;
			}
			else if (vPositionRightTop.y + (fSRHeight) / 3.0f <= vPitchFinalPos.y && vPitchFinalPos.y < vPositionRightTop.y + (fSRHeight) / 3.0f * 2)
			{
				situationData.nStrikeZoneNO = 4;
			}
			else
			{
				situationData.nStrikeZoneNO = 7;
			}
		}
		else if (vPositionLeftBottom.x + (fSRWidth) / 3.0f < vPitchFinalPos.x && vPitchFinalPos.x <= vPositionLeftBottom.x + (fSRWidth) / 3.0f * 2)
		{
			if (vPositionRightTop.y + (fSRHeight) / 3.0f * 2 <= vPitchFinalPos.y)
			{
				situationData.nStrikeZoneNO = 2;
			}
			else if (vPositionRightTop.y + (fSRHeight) / 3.0f <= vPitchFinalPos.y && vPitchFinalPos.y < vPositionRightTop.y + (fSRHeight) / 3.0f * 2)
			{
				situationData.nStrikeZoneNO = 5;
			}
			else
			{
				situationData.nStrikeZoneNO = 8;
			}
		}
		else if (vPositionRightTop.y + (fSRHeight) / 3.0f * 2 <= vPitchFinalPos.y)
		{
			situationData.nStrikeZoneNO = 3;
		}
		else if (vPositionRightTop.y + (fSRHeight) / 3.0f <= vPitchFinalPos.y && vPitchFinalPos.y < vPositionRightTop.y + (fSRHeight) / 3.0f * 2)
		{
			situationData.nStrikeZoneNO = 6;
		}
		else 
		{
			situationData.nStrikeZoneNO = 9;
		}
	}

	public void SetSituationVSLeft()
	{
		situationData.eCurrTypeVS = E_PROMOTION_SITUATION_RECORD.ePSR_VS_L;
	}

	public void SetSituationVSRight()
	{
		situationData.eCurrTypeVS = E_PROMOTION_SITUATION_RECORD.ePSR_VS_R;
	}

	public void SetSituationNoRunner()
	{
		situationData.eCurrTypeRunner = E_PROMOTION_SITUATION_RECORD.ePSR_SITUATION_NO_RUNNER;
	}

	public void SetSituationRunner1B()
	{
		situationData.eCurrTypeRunner = E_PROMOTION_SITUATION_RECORD.ePSR_SITUATION_1B;
	}

	public void SetSituationRunnerChance()
	{
		situationData.eCurrTypeRunner = E_PROMOTION_SITUATION_RECORD.ePSR_SITUATION_CHANCE;
	}

	public void SetSituationPitcherResult(bool bHit)
	{
		// Only the first pitcher result is recorded; later calls are ignored while bAlreadyProcess
		// remains true.
		if (true == situationData.bAlreadyProcess)
			return;

		situationData.bHit = bHit;
		situationData.bAlreadyProcess = true;

		SetSituationRecordResult();
	}

	/// <summary>
	/// This only stages the batter's hit flag; counting happens when SetSituationRecordResult runs.
	/// </summary>
	public void SetSituationHitBatter(bool bHit)
	{
		situationData.bHit = bHit;
	}

	/// <summary>
	/// Both the handedness matchup and the runner situation must be staged before a situation can
	/// be recorded.
	/// </summary>
	public bool IsEnableSituationRecord()
	{
		if ((int)situationData.eCurrTypeVS == 0 || situationData.eCurrTypeRunner == E_PROMOTION_SITUATION_RECORD.ePSR_NONE)
			return false;
		return true;
	}
}
