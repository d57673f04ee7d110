/*
 * Static baseball rules and object factories. One group makes weighted random choices of pitch
 * course and pitch slot from scouting-report tables. Another turns a chosen course into a point on
 * the strike zone, using a 3×3 grid. The rest covers contact-box and hit-power math, release
 * grades, ball speed and quality, and builders that load player prefabs, merge animation clips and
 * attach form motion lists to AIPlayer objects. Every method reads shared state through
 * GlobalData: tables, the level manager's config and rule data, the play mode and the live ball
 * physics. All of these must be loaded before any call. Fielder searches fill a caller-owned
 * FindPlayerElement array, pick the entry FindMinElement returns, and write catch positions onto
 * the chosen AIPlayer.
 */
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// GameRule holds no instance fields. Every member is a constant or a static method, so it is used
/// as GameRule.X. Mutable state lives in GlobalData, in the AIPlayer objects passed in, or in the
/// arrays the caller supplies.
/// </summary>
public class GameRule {
	//const

	public const uint	g_PitcherUID = 10000017;	//각 팀 공통 피처 고유 아이템 ID
	public const uint	g_BatterUID = 10000010;		//각 팀 공통 타자 고유 아이템 ID
	public const uint	g_CatcherUID = 10000001;	//각 팀 공통 포수 고유 아이템 ID
	/// <summary>
	/// Most paths are loaded with a bundle name built as "AssetBundle_Player_" plus
	/// Path.GetFileName(path), so "Player/PRDefender_L" is read from bundle
	/// "AssetBundle_Player_PRDefender_L". CreatePlayer is the exception and loads g_PlayerPrefab
	/// from the bundle "AssetBundle_Player".
	/// </summary>
	public const string g_PlayerPrefab = "Player/PlayerCommon";
	public const string g_PlayerShadowPrefab = "Player/PlayerCommon_SH_1";
	/// <summary>
	/// CreateJudgePlayer loads prefab A for the home-plate judge and prefab B for the three base
	/// judges, each from its own judgment bundle rather than the player bundle naming.
	/// </summary>
	public const string g_PlayerJudgeAPrefab = "Player_ETC/Judgment/Judgment_A_01";
	public const string g_PlayerJudgeBPrefab = "Player_ETC/Judgment/Judgment_B_01";
	public const string g_PRDefender_LHand = "Player/PRDefender_L";
	public const string g_PRDefender_RHand = "Player/PRDefender_R";
	public const string g_PRCatcher = "Player/PRCatcher";
	public const string g_PRBatter_LHand = "Player/PRBatter_L";
	public const string g_PRBatter_RHand = "Player/PRBatter_R";
	public const string g_PRBatter_Runner = "Player/PRBatterRunner";
	/// <summary>
	/// g_PRBatter and g_PRPitcher end in a slash and act as prefixes: a parts row's
	/// m_MotionFileNmae is appended to them for special batting or pitching forms.
	/// </summary>
	public const string g_PRBatter = "Player/Batter/";
	public const string g_PRPitcher = "Player/Pitcher/";
	/// <summary>
	/// The two default files are merged into every pitcher body by CreatePitcherBasic after the
	/// delivery clips, picked by throwing hand.
	/// </summary>
	public const string g_PRPitcher_RDefault = "Player/Pitcher/P00000000";
	public const string g_PRPitcher_LDefault = "Player/Pitcher/P00000001";
	/// <summary>
	/// These six files map one to one onto the six BPLAYER_PITCHER_HAND values in
	/// GetPitcherMotionFileName and GetPitcherBaseMotionFileName. RP_O also serves as the fallback
	/// for any unlisted hand value.
	/// </summary>
	public const string g_PRPitcher_RP_O = "Player/Pitcher/P11000000";
	public const string g_PRPitcher_RP_S = "Player/Pitcher/P11000001";
	public const string g_PRPitcher_RP_U = "Player/Pitcher/P11000002";
	public const string g_PRPitcher_LP_O = "Player/Pitcher/P11000003";
	public const string g_PRPitcher_LP_S = "Player/Pitcher/P11000004";
	public const string g_PRPitcher_LP_U = "Player/Pitcher/P11000005";
	/// <summary>
	/// PF files replace the overhand files for players whose table row has m_Player_Foreigner equal
	/// to 1, chosen by throwing hand.
	/// </summary>
	public const string g_PFPitcher_R = "Player/Pitcher/P11000006";
	public const string g_PFPitcher_L = "Player/Pitcher/P11000007";
	public const string g_PlayerDisplay = "Player/Player_Display";

	public const float	g_cfPitcherWait = 0.0f;
	public const float	g_cfCatcherWait = 0.0f;
	public const float	g_dblClickThreshold = 0.50f;

	/// <summary>
	/// Most stat formulas map a stat into 0..1 as (stat - 40) / (150 - 40) and pass that to
	/// Mathf.Lerp, which clamps, so 95 gives 0.5 and anything above 150 behaves like 150.
	/// CalcBallQuality and GetPitchStartPosValue divide by 60 instead, so there a stat of 100
	/// already reaches 1. CalcStat and CalcBatterStaminaStat clamp their results to this 40–150
	/// range.
	/// </summary>
	public const float g_fMinStatPoint = 40;			// 스탯 최소값
	public const float g_fMaxStatPoint = 150;			// 스탯 최대값
	public const float g_fDefaultTimeScale = 1.25f;		// 기본 타임 스케일


	public const int	g_PromotionPlayerUID = 91000000;			// 프로모션에서 사용하는 플레이어 테이블 고유 ID
	public const int	g_PromotionPlayerCardUID = 90000000;		// 프로모션에서 사용하는 플레이어 카드 테이블의 고유 ID

	// Defence form ids: right-hand codes keep form 0, left-hand codes form 1 (BPromotionCreateTBL).
	public enum E_PLAY_CHAR_HD_ID { BTH_ID_FD_MOTION_RIGHT = 0, BTH_ID_FD_MOTION_LEFT = 1 }
	// Cap style: 0 is the black cap; any other style takes the visor mesh (AIPlayer).
	public enum E_PLAY_CHAR_CAP_COLOR { BTCAP_RED = 1 }
	public const int	g_HitCompareGapLmit = 7;					// 한계치


	/// <summary>
	/// Picks a pitch course at random, weighted by the per-course bytes of the pitcher
	/// scouting-report row reportPitcherUID. Every course from eBPC_LU up to, but not including,
	/// eBPC_MAX is entered with its weight, including weights of zero.
	/// </summary>
	public static BPLAYER_COURSE BatterAI_GetPitcherCourse(uint reportPitcherUID ) {
		Dictionary<BPLAYER_COURSE, byte> coursetable = new Dictionary<BPLAYER_COURSE, byte>();


		BPlayerReportPitcherTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
		BPlayerReportPitcher Tdata = null;
		if( false == tbl.FindFromTBL(reportPitcherUID, out Tdata) ) {
			Debug.LogError( "BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID );
		}

		// total is the sum of all weights and the exclusive upper bound of the draw, because the
		// integer overload of UnityEngine.Random.Range never returns its max.
		int total = 0;
		for(BPLAYER_COURSE i = BPLAYER_COURSE.eBPC_LU; i < BPLAYER_COURSE.eBPC_MAX; ++i) {
			byte course = Tdata.GetCourseData(i);
			coursetable.Add( i, course );
			total += course;
		}

		int testest = UnityEngine.Random.Range( 0, total );
		int testFindDataStart = 0;
		int testFindDataEnd = 0;
		int SelectValue = -1;
		BPLAYER_COURSE currentItem;

		// Each entry owns the draws from testFindDataStart through start plus its weight, both
		// inclusive, and the next entry starts one above that. Example: with weights 3 and 5,
		// total is 8 and the draw is 0–7. The first course owns 0–3 and the second owns 4–9, so a
		// draw of 6 selects the second.
		foreach(KeyValuePair<BPLAYER_COURSE, byte> item in coursetable) {
			currentItem = item.Key;
			testFindDataEnd = testFindDataStart + item.Value;
			if(testest >= testFindDataStart && testest <= testFindDataEnd) {
				SelectValue = (int)currentItem;
				break;
			}
			else {
				testFindDataStart = testFindDataEnd + 1;
			}
		}

		// The ranges run without gaps from 0 to at least total - 1, and Random.Range(0, 0) returns
		// 0. This fallback to eBPC_LU is therefore reached only when the table held no entries.
		if(SelectValue == -1) {
			Debug.LogError( "BatterAI_GetPitcherCourse Result Failed!!" );
			coursetable = null;
			return BPLAYER_COURSE.eBPC_LU; 
		}

		currentItem = (BPLAYER_COURSE)SelectValue;
		coursetable = null;
		return currentItem;
	}

	/// <summary>
	/// Returns the rule-data value eRD_COTROL_RELEASE_SIZE_MIN read from the level manager.
	/// pitcherControl is not used in the calculation, so every caller gets the same scatter width.
	/// GetPitchReleaseSize is the method that interpolates by control.
	/// </summary>
	public static float GetPitcherControlValue( ushort pitcherControl ) {
		float releasesizemin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN);
		return releasesizemin;
	}

	/// <summary>
	/// Turns a chosen course into a random target on the strike-zone plane. The zone is split into
	/// a 3×3 grid, and a uniform point is drawn inside the course's cell. That point is moved into
	/// zone-centred world coordinates and scattered by the control value. The returned z is always
	/// -1.
	/// </summary>
	public static Vector3 BatterAI_PitchingPosition(BPLAYER_COURSE selectedCourse, BPlayerCardBaseInfo pData) {
		float PitcherControlValue = GetPitcherControlValue((ushort)pData.GetPitcherControl());
		// 데모일때 100% 강제 세팅
		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial) {
			PitcherControlValue = GetPitcherControlValue(	150 );
		}

		float zoneWidth		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		// Column x runs 0–2 from left to right and row y runs 0–2 from bottom to top. The table is
		// indexed by (int)selectedCourse, so its order must match BPLAYER_COURSE from eBPC_LU to
		// eBPC_RD. eBPC_MAX or any larger value would index past its nine entries.
		ZONE_CONVTBL[] zoneConvTbl = {
			new ZONE_CONVTBL(){ y = 2 },		// eBPC_LU
			new ZONE_CONVTBL(){ x = 1, y = 2 },	// eBPC_U
			new ZONE_CONVTBL(){ x = 2, y = 2 },	// eBPC_RU
			new ZONE_CONVTBL(){ y = 1 },		// eBPC_L
			new ZONE_CONVTBL(){ x = 1, y = 1 },	// eBPC_CENTER
			new ZONE_CONVTBL(){ x = 2, y = 1 },	// eBPC_R
			new ZONE_CONVTBL(),					// eBPC_LD
			new ZONE_CONVTBL(){ x = 1 },		// eBPC_D
			new ZONE_CONVTBL(){ x = 2 },		// eBPC_RD
		};

		// Worked example: zone width 0.6, height 0.9, distance 0.5 and eBPC_CENTER (x 1, y 1) give
		// cells of 0.2 by 0.3. The draw then spans x 0.2–0.4 and y 0.3–0.6.
		float sectorWidth	= zoneWidth / 3.0f;
		float sectorHeight	= zoneHeight / 3.0f;
 		float startXpos		= sectorWidth * zoneConvTbl[(int)selectedCourse].x;
		float starYpos		= sectorHeight * zoneConvTbl[(int)selectedCourse].y;
 		float endXpos		= startXpos + sectorWidth;
 		float endYpos		= starYpos + sectorHeight;

 		Vector2 pitcherPos	= new Vector2(UnityEngine.Random.Range(startXpos, endXpos), UnityEngine.Random.Range(starYpos, endYpos));	// 존내 위치 
		// Continuing the example, subtracting half the width moves x to -0.1..0.1. Adding
		// eGC_SZONE_YHEIGHT lifts y to 0.8..1.1, so that config value is the height of the zone's
		// bottom edge.
		pitcherPos.x		-= zoneWidth / 2.0f;																										// 스트라이크 존 중앙을 0으로 보정

		pitcherPos.y		+= zoneDistanc;

		// Random.Range(0, P) - P / 2 centres the scatter on zero, giving an offset in [-P/2, P/2]
		// on each axis. With P = 0.1, each coordinate moves by at most 0.05.
		float releaseXRand	= UnityEngine.Random.Range(0,PitcherControlValue) - PitcherControlValue / 2.0f;		// 보정값
		float releaseYRand	= UnityEngine.Random.Range(0,PitcherControlValue) - PitcherControlValue / 2.0f;		// 보정값
 
 		Vector3 Destination = new Vector3(pitcherPos.x + releaseXRand, pitcherPos.y + releaseYRand, -1.0f);	// 투구 위치

		return Destination;
	}

	/// <summary>
	/// Aims at the edge of the course's cell rather than its interior, and adds no control scatter
	/// afterwards. fControlWidth sets the width of the band along the edge. PosType picks which
	/// side of the edge the band sits on. For left-edge cells, eATPT_IN puts x between startXpos -
	/// fControlWidth and startXpos; any other value puts x between startXpos and startXpos +
	/// fControlWidth.
	/// </summary>
	public static Vector3 BatterAI_PitchingPositionByConner(BPLAYER_COURSE selectedCourse, float fControlWidth, BPlayerCardBaseInfo pData, AI_PITCHER_THROWPOS_TYPE PosType) {
		float zoneWidth		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		ZONE_CONVTBL[] zoneConvTbl = {
			new ZONE_CONVTBL(){ y = 2 },		// eBPC_LU
			new ZONE_CONVTBL(){ x = 1, y = 2 },	// eBPC_U
			new ZONE_CONVTBL(){ x = 2, y = 2 },	// eBPC_RU
			new ZONE_CONVTBL(){ y = 1 },		// eBPC_L
			new ZONE_CONVTBL(){ x = 1, y = 1 },	// eBPC_CENTER
			new ZONE_CONVTBL(){ x = 2, y = 1 },	// eBPC_R
			new ZONE_CONVTBL(),					// eBPC_LD
			new ZONE_CONVTBL(){ x = 1 },		// eBPC_D
			new ZONE_CONVTBL(){ x = 2 },		// eBPC_RD
		};

		float sectorWidth	= zoneWidth / 3.0f;
		float sectorHeight	= zoneHeight / 3.0f;
		float startXpos		= sectorWidth * zoneConvTbl[(int)selectedCourse].x;
		float starYpos		= sectorHeight * zoneConvTbl[(int)selectedCourse].y;
		float endXpos		= startXpos + sectorWidth;
		float endYpos		= starYpos + sectorHeight;

		Vector2 pitcherPos	= Vector2.zero;
		// Every case first sets a corner, then overwrites both coordinates in all of its branches.
		// eBPC_CENTER has no case, so pitcherPos stays at zero. After the shifts below, it becomes
		// the zone's lower-left corner: x = -width/2, y = eGC_SZONE_YHEIGHT.
		switch(selectedCourse) {
		// Corner cells flip a 50% coin. Heads places the ball in a vertical band beside the cell's
		// side edge, spanning the cell's full height. Tails places it in a horizontal band along
		// the cell's top or bottom edge, spanning the cell's full width.
		case BPLAYER_COURSE.eBPC_LU:
			pitcherPos.x = startXpos;
			pitcherPos.y = endYpos;

			// 코너 포지션으로 볼이라면
			if( Utility.CheckRandomPer100(50) ) {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos-fControlWidth,startXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos ,startXpos+fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
			}
			else {
				// Top band: with eATPT_IN, y lies between endYpos and endYpos + fControlWidth,
				// above the cell's top. Otherwise y lies from starYpos up to endYpos -
				// fControlWidth, keeping fControlWidth clear of the top edge. Example: cell
				// 0.6–0.9 with width 0.05 gives 0.9–0.95 or 0.6–0.85.
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(endYpos+fControlWidth,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos-fControlWidth);
				}
			}
			break;
		case BPLAYER_COURSE.eBPC_U:
			pitcherPos.x = startXpos;
			pitcherPos.y = endYpos;

			// The top-middle cell always uses the top-band rule of the top corners, with no coin
			// flip.
			if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
				pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
				pitcherPos.y = UnityEngine.Random.Range(endYpos+fControlWidth,endYpos);
			}
			else {
				pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos-fControlWidth);
			}
			break;
		// Mirror of eBPC_LU on the right side. With eATPT_IN, the side band lies between endXpos
		// and endXpos + fControlWidth, and otherwise between endXpos - fControlWidth and endXpos.
		// The top band works as for eBPC_LU.
		case BPLAYER_COURSE.eBPC_RU:
			pitcherPos.x = endXpos;
			pitcherPos.y = endYpos;
			// 코너 포지션으로 볼이라면
			if( Utility.CheckRandomPer100(50) ) {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos+fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos-fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
			}
			else {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(endYpos+fControlWidth,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos-fControlWidth);
				}
			}
			break;
		case BPLAYER_COURSE.eBPC_L:
			pitcherPos.x = startXpos;
			pitcherPos.y = starYpos;

			// The middle-left cell always uses the left side band, with no coin flip.
			if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
				pitcherPos.x = UnityEngine.Random.Range(startXpos-fControlWidth,startXpos);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
			}
			else {
				pitcherPos.x = UnityEngine.Random.Range(startXpos ,startXpos+fControlWidth);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
			}
			break;
		case BPLAYER_COURSE.eBPC_R:
			pitcherPos.x = endXpos;
			pitcherPos.y = starYpos;

			// The middle-right cell always uses the right side band, with no coin flip.
			if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
				pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos+fControlWidth);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
			}
			else {
				pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos-fControlWidth);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
			}
			break;
		// Bottom corners use the same side bands as the top corners, but their horizontal band
		// follows the bottom edge. With eATPT_IN, y lies between starYpos - fControlWidth and
		// starYpos, below the cell; otherwise it lies between starYpos and starYpos +
		// fControlWidth.
		case BPLAYER_COURSE.eBPC_LD:
			pitcherPos.x = startXpos;
			pitcherPos.y = starYpos;
			// 코너 포지션으로 볼이라면
			if( Utility.CheckRandomPer100(50) ) {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos-fControlWidth,startXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos ,startXpos+fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
			}
			else {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos-fControlWidth,starYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,starYpos+fControlWidth);
				}
			}
			break;
		case BPLAYER_COURSE.eBPC_D:
			pitcherPos.x = startXpos;
			pitcherPos.y = starYpos;

			// The bottom-middle cell always uses the bottom-band rule of the bottom corners, with
			// no coin flip.
			if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
				pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
				pitcherPos.y = UnityEngine.Random.Range(starYpos-fControlWidth,starYpos);
			}
			else {
				pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
				pitcherPos.y = UnityEngine.Random.Range(starYpos,starYpos+fControlWidth);
			}
			break;
		// The bottom-right cell combines the right side band (around endXpos) with the bottom band
		// of eBPC_LD.
		case BPLAYER_COURSE.eBPC_RD:
			pitcherPos.x = startXpos;
			pitcherPos.y = starYpos;
			// 코너 포지션으로 볼이라면
			if( Utility.CheckRandomPer100(50) ) {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos+fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(endXpos,endXpos-fControlWidth);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,endYpos);
				}
			}
			else {
				if(PosType == AI_PITCHER_THROWPOS_TYPE.eATPT_IN) {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos-fControlWidth,starYpos);
				}
				else {
					pitcherPos.x = UnityEngine.Random.Range(startXpos,endXpos);
					pitcherPos.y = UnityEngine.Random.Range(starYpos,starYpos+fControlWidth);
				}
			}
			break;
		}

		// Shifted into the same zone-centred coordinates as BatterAI_PitchingPosition. No release
		// scatter is added here, so the point is exactly the band position.
		pitcherPos.x		-= zoneWidth / 2.0f;																										// 스트라이크 존 중앙을 0으로 보정

		pitcherPos.y    += zoneDistanc;

		Vector3 Destination = new Vector3(pitcherPos.x, pitcherPos.y, -1.0f);	// 투구 위치

		return Destination;
	}

	// 보유 구질 중 임의의 구질
	public static int GetRandomBallType(BPlayerCardBaseInfo pData) {
		// Makes two passes over the eight pitch slots. The first counts slots with a positive
		// type. The second copies those type IDs into an array of exactly that size, keeping slot
		// order and dropping empty slots.
		int nCount = 0;
		for(BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; i <= BPLAYER_PITCH.eBP_PITCH8; ++i) {
			if(pData.GetPitcherPitchType(i) > 0) {
				nCount++;
			}
		}

		int[] ballTypes = new int[nCount];
		nCount = 0;
		for(BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; i <= BPLAYER_PITCH.eBP_PITCH8; ++i) {
			int nBallType = pData.GetPitcherPitchType(i);
			if(nBallType > 0) {
				ballTypes[nCount] = nBallType;
				nCount++;
			}
		}

		// Returns a type ID, not a slot index, chosen uniformly among the filled slots. A type
		// held in two slots is twice as likely. The final indexing assumes at least one slot holds
		// a positive type.
		int nSelect = 0;
		if(ballTypes.Length > 0) {
			nSelect = UnityEngine.Random.Range(0, ballTypes.Length);
		}

		return ballTypes[nSelect];
	}

	// 투수 계산에 구질 스탯이 포함된 코드
	public static int BatterAI_GetPitchingBallType(uint reportPitcherUID) {
		List<PitchAVG> listHit = new List<PitchAVG>();


		BPlayerReportPitcherTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL) as BPlayerReportPitcherTBL;
		BPlayerReportPitcher Tdata = null;
		if( false == tbl.FindFromTBL(reportPitcherUID, out Tdata) ) {
			Debug.LogError( "BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID );
		}


		int nTotalSum = 0;
		int nPitchValue = 0;

		for(BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; i <= BPLAYER_PITCH.eBP_PITCH8; ++i) {
			nPitchValue = Tdata.GetPitchData(i);
			if(nPitchValue > 0) {
				PitchAVG item = new PitchAVG();
				item.index = (int)i;
				item.RandValue = nPitchValue;
				listHit.Add(item);
				nTotalSum += nPitchValue;
			}
		}

		// Ranges follow the same inclusive scheme as BatterAI_GetPitcherCourse. Example: weights
		// 10 and 30 give ranges 0–10 and 11–41 for a draw in 0–39. If every weight is zero,
		// listHit is empty and the draw is 0; nothing matches, so -1 comes back.
		int nTest = UnityEngine.Random.Range(0, nTotalSum);
		int nStart = 0;
		int nEnd = 0;
		int SelectValue = -1;

		foreach(PitchAVG item in listHit) {
			nEnd = nStart + item.RandValue;	// 스타트값에 해당 아이템의 합산값(+1)를 더한다
			if(nTest >= nStart && nTest <= nEnd) {
				SelectValue = item.index;
				break;
			}
			else {
				nStart = nEnd + 1;
			}
		}

		if(SelectValue == -1) {
			Debug.LogError("BatterAI_GetPitchingBallType Result Failed!!");
			listHit = null;
			return SelectValue;
		}

		listHit = null;
		return SelectValue;
	}


	/// <summary>
	/// Maps the pitcher's current stamina rate to one of three eRD_BALLQUALITY_STRENGTH values,
	/// checking the lower divide first. Example: with DIVIDE_2ND 0.3 and DIVIDE_1ST 0.6, a rate of
	/// 0.2 gives the 3RD value, 0.45 gives the 2ND and 0.8 gives the 1ST.
	/// </summary>
	public static float CalcPitchTime( AIPlayer playerPitcher ) {
		float fStrengthRate = playerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate(false);

		if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) ) {
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD );
		}
		else if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) ) {
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND );
		}

		return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST );
	}


	/// <summary>
	/// Computes the AI pitcher's time before release. standard maps the spirit stat onto 0..1 over
	/// 40–150; Mathf.Lerp clamps it, so spirits 95 give 0.5 and 160 behaves like 150.
	/// </summary>
	public static float BatterAI_GetPitchingTime( AIPlayer aiPitcher, int RunnerCount ) {
		float standard = ( aiPitcher.m_AIPlayerData.CommonSpirits(false) - GameRule.g_fMinStatPoint) / 110.0f;		//100%을 기준으로 현재 체력과의 비율


		float tmpMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);		// 100%에서의 시간
		float tmpMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);			// 40%에서의 시간
		// The runner term is the interpolated per-runner time multiplied by RunnerCount. It is
		// zero with no runners and grows linearly with each runner on base.
		float tmp = Mathf.Lerp(tmpMin, tmpMax, standard) * RunnerCount;						// 러너 뎀까
		

		tmpMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);	// 100%에서의 시간
		tmpMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);		// 40%에서의 시간

		float releasTime = Mathf.Lerp(tmpMin, tmpMax, standard);

		// The result is releasTime × (1 − the CalcPitchTime factor) − the runner term. Example:
		// releasTime 1.0, factor 0.2 and runner term 0.3 give 0.5. Nothing clamps the result, so
		// it can become negative.
		float pitcherTime = releasTime * GameRule.CalcPitchTime(aiPitcher);
		float result = releasTime - pitcherTime - tmp;
		
		return result;
	}

	/// <summary>
	/// Turns a pitching time into a release grade in four bands, set by the global-const ranges
	/// 1st, 2st and 3st, which the checks treat as descending. Each band draws a float in 0–100 and
	/// compares it with that band's thresholds from the top grade down. The chance of each grade is
	/// therefore the width of its threshold interval.
	/// </summary>
	public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTime(float fPitchingTime) {
		BGlobalConstTBL globalConsttbl = GlobalData.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;

		if (fPitchingTime >= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange))
		{
			// The first band can only yield perfect, good or normal. Example: with 1stPerfect 80
			// and 1stNormal 50, a draw above 80 is perfect, 50–80 is good, and the rest is normal.
			float fTemp = UnityEngine.Random.Range(0.0f, 100.0f);

			if (fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			else if (fTemp <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect) &&
				fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stNormal))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;

			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		}
		else if (fPitchingTime < globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange) &&
			fPitchingTime >= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange))
		{
			// The second and third bands add a bad grade for draws at or below their Normal
			// threshold, below the Perfect, Good and Normal intervals.
			float fTemp = UnityEngine.Random.Range(0.0f, 100.0f);

			if (fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			else if (fTemp <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect) &&
				fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			else if (fTemp <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood) &&
				fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stNormal))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
		}
		else if (fPitchingTime < globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange) &&
			fPitchingTime >= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stRange))
		{
			float fTemp = UnityEngine.Random.Range(0.0f, 100.0f);

			if (fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
			else if (fTemp <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect) &&
				fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
			else if (fTemp <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood) &&
				fTemp > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stNormal))
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
		}

		// Below the 3st range a perfect release is no longer possible. Draws above 4stGood are
		// good, draws above 4stNormal are normal, and the rest are bad.
		float fTemp1 = UnityEngine.Random.Range(0.0f, 100.0f);

		if (fTemp1 > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood))
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
		else if (fTemp1 <= globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood) &&
			fTemp1 > globalConsttbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stNormal))
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;

		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
	}

	/// <summary>
	/// Bends a spline so the point at posCount - 1 lands on targetPos in x and y. The offset from
	/// that point to the target is spread linearly over the whole array: zero at index 0 and the
	/// full offset at the last index. z is not changed until the final assignment.
	/// </summary>
	public static Vector3[] AdjustBallSplinePosition( int ID, Vector3 targetPos, int posCount, Vector3[] SPPosition ) {
		Vector3 vBannoidAmount = SPPosition[posCount-1];
		vBannoidAmount.x = targetPos.x - vBannoidAmount.x;
		vBannoidAmount.y = targetPos.y - vBannoidAmount.y;

		int outerMax = SPPosition.Length;
		for(int i = 0; i < SPPosition.Length ; ++i) {
			// Example: five points and an x offset of 0.4 shift x by 0, 0.1, 0.2, 0.3 and 0.4. The
			// weights use the array length rather than posCount, so when posCount is smaller, that
			// point gets only part of the offset before it is overwritten.
			SPPosition[i].x = SPPosition[i].x + (vBannoidAmount.x * (i) / (outerMax - 1));
			SPPosition[i].y = SPPosition[i].y + (vBannoidAmount.y * (i) / (outerMax - 1));
		}

		// Overwrites the anchor point completely, z included. The same array instance is modified
		// in place and returned.
		SPPosition[posCount-1] = targetPos;
		return SPPosition;
	}


	// 수직방향
	public static float LHTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax) {		
		// Maps the ball's height inside a contact box of side fContactBoxSize to a value between
		// fMin and fMax.
		float half = fContactBoxSize / 2.0f;

		// The reference is the box's bottom edge, centerPos.y - half; only its y is used. distance
		// is therefore 0 at the bottom of the box, 0.5 at its centre and 1 at its top.
		Vector2 standardVector = new Vector2(centerPos.x + half, centerPos.y - half);

		float distance = (ballPos.y - standardVector.y) / fContactBoxSize;	// 기준좌표와의 거리 -> 0 ~ 1 에서의 위치
		float rv = 0.0f;
		
		// Piecewise linear from fMin at the bottom through fMid at the centre to fMax at the top,
		// with no clamp, so points outside the box extrapolate. Example: size 0.2, centre y 1.0
		// and ball y 1.05 give distance 0.75. With min 0, mid 10 and max 30, the result is 10 +
		// 0.5 × 20 = 20.
		if(distance >= 0.5)	{	// 컨텍트 박스 상단에 있다면
			rv = fMid + ((distance - 0.5f)/0.5f)*(fMax - fMid);
		}
		else {
			rv = fMin + (distance / 0.5f)*(fMid - fMin);
		}

		return rv;
	}

	// 좌우방향
	public static float LRTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax) {
		// Horizontal counterpart of LHTargetArea. It measures from the box's left edge,
		// centerPos.x - half, so distance runs from 0 at the left edge to 1 at the right edge.
		float half = fContactBoxSize / 2.0f;

		Vector2 standardVector = new Vector2(centerPos.x - half, centerPos.y + half);

		float distance = (ballPos.x - standardVector.x) / fContactBoxSize;	// 기준좌표와의 거리 -> 0 ~ 1 에서의 위치

		float rv = 0.0f;
		
		// Same unclamped min–mid–max interpolation along x. Example: distance 0.25 gives fMin +
		// 0.5 × (fMid − fMin).
		if(distance >= 0.5)	{	// 컨텍트 박스 우측에 있다면
			rv = fMid + ((distance-0.5f)/0.5f)*(fMax - fMid);
		}
		else {
			rv = fMin + (distance / 0.5f)*(fMid - fMin);
		}

		return rv;
	}

 
	/// <summary>
	/// Vertical launch angle for a swing, using the hit-param row named by the card. Inside the
	/// contact-box distance, it interpolates the START, MID and HI degrees across the contact box.
	/// Inside the extended distance, it uses the EXT_LO, EXT_MID and EXT_HI degrees across the
	/// extended box. Beyond both, it logs and returns 0.
	/// </summary>
	public static float CalcContactZoneOutLHHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactL) {
		s_LevelManager LManager = GlobalData.GetLevelManager();

		BPlayerHitParamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam Tdata = null;
		if( false == tbl.FindFromTBL(pData.GetHitParamID(), out Tdata) ) {
			Debug.LogError( "CalcContactZoneOutLHHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID() );
		}

		float fContactBoxSize = GetContactSize( fContactL);
		float fContactBoxExtSize = GetContactExtSize(fContactL);

		float rvangle = 0.0f;

		float distanceY = Mathf.Abs(HitPos.y - indicatorPos.y);

		// The test compares the absolute vertical distance with the full box size, while
		// LHTargetArea spans half a box on each side of the centre. A point between half and one
		// box size away still takes this branch and extrapolates past fMin or fMax.
		if( distanceY < fContactBoxSize ) {
			float a = Tdata.GetParam(HIT_PARAM.eHP_START);
			float b = Tdata.GetParam(HIT_PARAM.eHP_CONTACT_MID_DEGREE);
			float c = Tdata.GetParam(HIT_PARAM.eHP_CONTACT_HI_DEGREE);
			rvangle = GameRule.LHTargetArea(HitPos, indicatorPos, fContactBoxSize, a, b, c);
		}
		else if( distanceY < fContactBoxExtSize ) {
			rvangle = GameRule.LHTargetArea(HitPos, indicatorPos, fContactBoxExtSize,
                                            Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LO_DEGREE),
                                            Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_MID_DEGREE),
                                            Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_HI_DEGREE));
		}
		else {
			Debug.LogError( " CalcContactZoneOutLHHitAngle, 칠수 없는 곳의 좌표가 들어왔음" );
		}

		return rvangle;
	}

	/// <summary>
	/// Horizontal launch angle, working like the vertical version. It uses the LEFT, CENTER and
	/// RIGHT degrees inside the contact distance and their EXT variants inside the extended
	/// distance, with the same full-size distance test.
	/// </summary>
	public static float CalcContactZoneOutLRHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactR) {
		BPlayerHitParamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam Tdata = null;
		if( false == tbl.FindFromTBL(pData.GetHitParamID(), out Tdata) ) {
			Debug.LogError( "CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID() );
		}

		float fContactBoxSize = GetContactSize(fContactR);
		float fContactBoxExtSize = GetContactExtSize(fContactR);

		float rvangle = 0.0f;

		float distanceX = Mathf.Abs(HitPos.x - indicatorPos.x);

		if( distanceX < fContactBoxSize ) {
			 float fLeftHalfResult			= Tdata.GetParam(HIT_PARAM.eHP_CONTACT_LEFT_DEGREE);
			 float fRightResult				= Tdata.GetParam(HIT_PARAM.eHP_CONTACT_CENTER_DEGREE);
			 float fHalfRightHalfResult		= Tdata.GetParam(HIT_PARAM.eHP_CONTACT_RIGHT_DEGREE);

			rvangle = LRTargetArea(HitPos, indicatorPos, fContactBoxSize,
                                    fLeftHalfResult,
                                    fRightResult,
                                    fHalfRightHalfResult);
		}
		else if( distanceX < fContactBoxExtSize ) {
			float fLeftHalfResult = Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LEFT_DEGREE);
			float fRightResult = Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_CENTER_DEGREE);
			float fHalfRightHalfResult = Tdata.GetParam(HIT_PARAM.eHP_CONTACT_EXT_RIGHT_DEGREE);

			rvangle = LRTargetArea(HitPos, indicatorPos, fContactBoxExtSize,
									fLeftHalfResult,
									fRightResult,
									fHalfRightHalfResult);
		}
		else {
			Debug.LogError( " CalcContactZoneOutLRHitAngle, 칠수 없는 곳의 좌표가 들어왔음" );
		}

		return rvangle;
	}

	/// <summary>
	/// Contact box side length for a contact stat, interpolated between eGC_CONTACTBOX_MIN at 40
	/// and eGC_CONTACTBOX_MAX at 150; contact 95 gives the midpoint. GetContactExtSize does the
	/// same with the EXT pair. CalcHitPower divides by half the difference of the two sizes, so the
	/// extended size must be the larger.
	/// </summary>
	public static float GetContactSize( float contact ) {
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		float fTime = (contact - g_fMinStatPoint) / (g_fMaxStatPoint - g_fMinStatPoint);

		float fMax = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
		float fMin = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);

		float fResult = Mathf.Lerp(fMin, fMax, fTime);
		return fResult;
	}

	public static float GetContactExtSize( float contact ) {
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		float fTime = (contact - g_fMinStatPoint) / (g_fMaxStatPoint - g_fMinStatPoint);

		float fMax = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
		float fMin = pGameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);

		float fResult = Mathf.Lerp(fMin, fMax, fTime);
		return fResult;
	}

	/// <summary>
	/// Guess box size from fBatterPower on the same 40–150 scale, between eGC_PREDICTBOX_MIN and
	/// eGC_PREDICTBOX_MAX. pData is not read.
	/// </summary>
	public static float GetGuessBoxSize( BPlayerCardBaseInfo pData, float fBatterPower ) {
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		float fTime = (fBatterPower - g_fMinStatPoint) / (g_fMaxStatPoint - g_fMinStatPoint);

		float fMax = pGameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX);
		float fMin = pGameConfig.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);

		float fResult = Mathf.Lerp(fMin, fMax, fTime);
		return fResult;
	}


	/// <summary>
	/// Hit power for a swing. Inside the contact box it is fHitPower plus fThrowPower times
	/// eGC_BATTER_HIT_ADD_POWER, minus fBallPower. In the ring up to the extended box, fHitPower is
	/// split into horizontal and vertical factors. Outside both boxes the method logs and returns
	/// 0.
	/// </summary>
	public static float CalcHitPower(float fThrowPower, float fHitPower, float fBallPower, BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float contact, bool bAcceptGradeGap = false, float fGradeGapRate = 1.0f) {
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		BPlayerHitParamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL) as BPlayerHitParamTBL;
		BPlayerHitParam Tdata = null;
		if( false == tbl.FindFromTBL(pData.GetHitParamID(), out Tdata) ) {
			Debug.LogError( "CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID() );
		}

		float fContactBoxSize = GetContactSize(contact);
		float fContactBoxExtSize = GetContactExtSize(contact);

		float HitResult_a = fThrowPower * pGameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_ADD_POWER);

		float rv = 0.0f;
		
		if( CheckBoxInside(HitPos, indicatorPos, fContactBoxSize) == true ) {
			rv = fHitPower + HitResult_a - fBallPower; 
		}
		else if( CheckBoxInside(HitPos, indicatorPos, fContactBoxExtSize) == true ) {
			float fDistanceY			= Mathf.Abs(HitPos.y - indicatorPos.y);
			float fDistanceX			= Mathf.Abs(HitPos.x - indicatorPos.x);

			// The distances become how far past the contact box's edge the point lies on each
			// axis, and fRange is the ring's width on one side. Example: contact 0.2, ext 0.4 and
			// x offset 0.15 give fDistanceX 0.05, fRange 0.1 and a Lerp position of 0.5.
			fDistanceX			-= fContactBoxSize * 0.5f;
			fDistanceY			-= fContactBoxSize * 0.5f;

			float fLeftHalfResult		= 0.5f;
			float fHalfRightHalfResult	= 0.5f;
			float fRange				= (fContactBoxExtSize - fContactBoxSize) * 0.5f;

			if( fDistanceX > 0) {
				fLeftHalfResult = (fDistanceX / fRange);
				fLeftHalfResult = Mathf.Lerp(Tdata.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MIN),Tdata.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MAX),fLeftHalfResult);
			}
			if( fDistanceY > 0) {
				fHalfRightHalfResult = (fDistanceY / fRange);
				fHalfRightHalfResult = Mathf.Lerp(Tdata.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MIN),Tdata.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MAX),fHalfRightHalfResult );
			}
			// An axis still inside the contact edge keeps the factor 0.5; an axis past it takes
			// the interpolated SWING_POWER value. Example: LR min 0.6, max 0.2 at position 0.5
			// give 0.4, plus 0.5 for the vertical axis, so 0.9 × fHitPower. With bAcceptGradeGap,
			// fBallPower is first multiplied by fGradeGapRate.
			if(bAcceptGradeGap == false) {
				fLeftHalfResult = fHitPower * fLeftHalfResult;
				fHalfRightHalfResult = fHitPower * fHalfRightHalfResult;
				 rv = fLeftHalfResult + fHalfRightHalfResult + HitResult_a - fBallPower;
			}
			else {
				float l = fHitPower * fLeftHalfResult;
				float r = fHitPower * fHalfRightHalfResult;
				float b = fBallPower * fGradeGapRate;

				rv = l + r + HitResult_a - b;
			}
		}
		else {
			Debug.LogError( " CalcHitPower, 칠수 없는 곳의 좌표가 들어왔음" );
		}

		return rv;
	}

	/// <summary>
	/// Axis-aligned square test centred on boxCenterPos with side fBoxSize; a point exactly on an
	/// edge counts as inside. Vector3 arguments convert implicitly to Vector2 and lose their z.
	/// </summary>
	public static bool CheckBoxInside(Vector2 checkPos, Vector2 boxCenterPos, float fBoxSize) {
		float fHalfBoxSize				= fBoxSize * 0.5f;

		float fDistanceY				= Mathf.Abs(checkPos.y - boxCenterPos.y);
		float fDistanceX				= Mathf.Abs(checkPos.x - boxCenterPos.x);

		if( fDistanceX <= fHalfBoxSize && fDistanceY <= fHalfBoxSize ) {
			return true;
		}

		return false;
	}

	public static bool CheckContactBoxInside(float contact, Vector2 HitPos, Vector2 centerPos) {
		float fContactBoxSize = GetContactSize(contact);
		return CheckBoxInside(HitPos, centerPos, fContactBoxSize);
	}

	public static bool CheckContactBoxExtInside(float contact, Vector2 HitPos, Vector2 centerPos) {
		float fContactBoxSize = GetContactExtSize(contact);
		return CheckBoxInside(HitPos, centerPos, fContactBoxSize);
	}

	// 스윙조건
	public static bool CheckStrikeZone(GameConfigReader reader, Vector3 HitPos) {
		// True when HitPos lies strictly inside the strike zone rectangle built from config; the z
		// of HitPos is ignored.
		float xValue = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float yValue = reader.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		xValue = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
		yValue += reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		// pos1 is the top-left corner: x = -width/2, y = eGC_SZONE_YWIDTH + eGC_SZONE_YHEIGHT.
		// pos2 is the bottom-right corner: x = width/2, y = eGC_SZONE_YHEIGHT. The comparisons are
		// strict, so a point on the border counts as outside.
		Vector2 pos1 = new Vector2(xValue, yValue);

		Vector2 pos2 = new Vector2(pos1.x + reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));

		if(pos1.x < HitPos.x && pos1.y > HitPos.y && pos2.x > HitPos.x && pos2.y < HitPos.y) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Chance that the AI commits to its guess: 50% with no strikes, 25% with one, 10% with two,
	/// and never for any other count. The integer draw is 0–99, so nTest &lt; 50 covers exactly
	/// half the outcomes.
	/// </summary>
	public static bool BatterAI_DoGuessHitting( int iStrikeCount ) {
		int nTest = UnityEngine.Random.Range(0,100);

		switch(iStrikeCount) {
		case 0:	return ((nTest < 50) ? true : false);
		case 1:	return ((nTest < 25) ? true : false);
		case 2:	return ((nTest < 10) ? true : false);
		}

		return false;
	}

	/// <summary>
	/// AI swing decision. Inside the contact box it always swings; otherwise chances depend on the
	/// strike count, whether the pitch is a strike, and whether it reached the extended box. 0
	/// strikes: strike 20% in the ext box else 5%, ball 5% either way. 1 strike: strike 40/20, ball
	/// 30/7. 2 strikes: strike 95/50, ball 50/15. Other counts never swing, and iBallCount is not
	/// read.
	/// </summary>
	public static bool BatterAI_DoHitting(bool bStrike, int iStrikeCount, int iBallCount, BPLAYER_BATTER_SWING_CONDITION eSwingCondition) {
		if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTBOX_IN)
			return true;

		int nTest = UnityEngine.Random.Range(0,100);
		switch(iStrikeCount) {
		case 0:
		{
			if(bStrike) {
				if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
					return ((nTest < 20) ? true : false);
				
				return ((nTest < 5) ? true : false);
			}
			
			return ((nTest < 5) ? true : false);
		}
		case 1:
		{
			if(bStrike) {
				if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
					return ((nTest < 40) ? true : false);
				
				return ((nTest < 20) ? true : false);
			}
			
			if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
				return ((nTest < 30) ? true : false);
			
			return ((nTest < 7) ? true : false);
		}
		case 2:
		{
			if(bStrike) {
				if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
					return ((nTest < 95) ? true : false);
				return ((nTest < 50) ? true : false);
			}
			
			if(eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN)
				return ((nTest < 50) ? true : false);
			
			return ((nTest < 15) ? true : false);
		}
		}

		return false;
	}

	/// <summary>
	/// Draws a hit timing from a window centred on the midpoint of the zone's start-to-end span,
	/// with width fRange times that span. Example: start 0.2, end 0.8 and fRange 0.5 give total
	/// 0.3, final 0.35 and a result between 0.35 and 0.65. An fRange of 1 covers the whole span.
	/// </summary>
	public static float BatterAI_GetHitTiming(float fRange) {
		float startPerone	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float endPerone		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

		float total		= (endPerone - startPerone) * fRange;
		float halftotal	= total * 0.5f;
		float final		= startPerone + ((endPerone - startPerone)*0.5f) - halftotal;

		return UnityEngine.Random.Range(final, final + total);
	}

	/// <summary>
	/// Same weighted course draw as BatterAI_GetPitcherCourse, over the batter scouting report's
	/// GetCourse weights, with the same inclusive ranges and eBPC_LU fallback.
	/// </summary>
	public static BPLAYER_COURSE BatterAI_GetHitCourse( uint reportBatterID ) {
		Dictionary<BPLAYER_COURSE, byte> coursetable = new Dictionary<BPLAYER_COURSE, byte>();

		BPlayerReportBatterTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL) as BPlayerReportBatterTBL;
		BPlayerReportBatter Tdata = null;
		if( false == tbl.FindFromTBL(reportBatterID, out Tdata) ) {
			Debug.LogError( "BatterAI_GetHitCourse, BPlayerReportBatterTBL ID not Exist!! ID : " + reportBatterID );
		}

		int total = 0;
		for(BPLAYER_COURSE i = BPLAYER_COURSE.eBPC_LU; i < BPLAYER_COURSE.eBPC_MAX; ++i) {
			byte course = Tdata.GetCourse(i);
			coursetable.Add( i, course );
			total += course;
		}

		int testest = UnityEngine.Random.Range( 0, total );
		int testFindDataStart = 0;
		int testFindDataEnd = 0;
		int SelectValue = -1;
		BPLAYER_COURSE currentItem;

		foreach(KeyValuePair<BPLAYER_COURSE, byte> item in coursetable) {
			currentItem = item.Key;
			testFindDataEnd = testFindDataStart + item.Value;
			if(testest >= testFindDataStart && testest <= testFindDataEnd) {
				SelectValue = (int)currentItem;
				break;
			}
			else {
				testFindDataStart = testFindDataEnd + 1;
			}
		}

		if(SelectValue == -1) {
			Debug.LogError( "BatterAI_GetHitCource Result Failed!!" );
			return BPLAYER_COURSE.eBPC_LU; 
		}

		currentItem = (BPLAYER_COURSE)SelectValue;
		return currentItem;
	}

	/// <summary>
	/// Snaps a guessed point to a 3×3 zone cell, then returns a fresh random point inside that
	/// cell, in the same coordinates as BatterAI_GetHitPosition. The column comes from x shifted by
	/// half the zone width and clamped to 0–2. Example: width 0.6 and x 0.25 give 0.55 / 0.2 =
	/// 2.75, so column 2.
	/// </summary>
	public static Vector2 BatterAI_GetGuessPosition(Vector3 vGuessPos) {
		float zoneWidth		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		Vector2 zoneCenter = new Vector3(0, zoneDistanc + zoneHeight * 0.5f);

		float sectorWidth	= zoneWidth / 3.0f;
		float sectorHeight	= zoneHeight / 3.0f;

		float tmpx = vGuessPos.x + zoneWidth * 0.5f;
		int startXIndex = (int)(tmpx / sectorWidth);
		int startYIndex = 0;
		if(startXIndex > 2) {
			startXIndex = 2;
		}
		else if(startXIndex < 0) {
			startXIndex = 0;
		}

		// Rows are measured from the zone centre, not from the bottom edge. More than half a cell
		// height above is row 2, more than half below is row 0, and anything in between is row 1.
		// The middle row is one cell tall, and points far outside clamp to the outer rows.
		float tmpy = vGuessPos.y - zoneCenter.y;
		if(tmpy > 0) {
			if(tmpy > sectorHeight * 0.5f) {
				startYIndex = 2;
			}
			else {
				startYIndex = 1;
			}
		}
		else {
			if(Utility.FABS(tmpy) > sectorHeight * 0.5f) {
				startYIndex = 0;
			}
			else {
				startYIndex = 1;
			}
		}

		float startXpos		= sectorWidth * startXIndex;
		float starYpos		= sectorHeight * startYIndex;
		float endXpos		= startXpos + sectorWidth;
		float endYpos		= starYpos + sectorHeight;

		Vector2 pitcherPos	= new Vector2(UnityEngine.Random.Range(startXpos, endXpos), UnityEngine.Random.Range(starYpos, endYpos));	// 존내 위치 
		pitcherPos.x		-= zoneWidth / 2.0f;																										// 스트라이크 존 중앙을 0으로 보정

		pitcherPos.y		+= zoneDistanc;

		return pitcherPos;
	}

	/// <summary>
	/// Uniform random point inside the course's cell. It uses the same table and shifts as
	/// BatterAI_PitchingPosition but adds no control scatter, and drops z.
	/// </summary>
	public static Vector2 BatterAI_GetHitPosition(BPLAYER_COURSE selectedCourse) {
		float zoneWidth		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

		ZONE_CONVTBL[] zoneConvTbl = {
			new ZONE_CONVTBL(){ y = 2 },		// eBPC_LU
			new ZONE_CONVTBL(){ x = 1, y = 2 },	// eBPC_U
			new ZONE_CONVTBL(){ x = 2, y = 2 },	// eBPC_RU
			new ZONE_CONVTBL(){ y = 1 },		// eBPC_L
			new ZONE_CONVTBL(){ x = 1, y = 1 },	// eBPC_CENTER
			new ZONE_CONVTBL(){ x = 2, y = 1 },	// eBPC_R
			new ZONE_CONVTBL(),					// eBPC_LD
			new ZONE_CONVTBL(){ x = 1 },		// eBPC_D
			new ZONE_CONVTBL(){ x = 2 },		// eBPC_RD
		};

		float sectorWidth	= zoneWidth / 3.0f;
		float sectorHeight	= zoneHeight / 3.0f;
 		float startXpos		= sectorWidth * zoneConvTbl[(int)selectedCourse].x;
		float starYpos		= sectorHeight * zoneConvTbl[(int)selectedCourse].y;
 		float endXpos		= startXpos + sectorWidth;
 		float endYpos		= starYpos + sectorHeight;

 		Vector2 pitcherPos	= new Vector2(UnityEngine.Random.Range(startXpos, endXpos), UnityEngine.Random.Range(starYpos, endYpos));	// 존내 위치 
		pitcherPos.x		-= zoneWidth / 2.0f;																										// 스트라이크 존 중앙을 0으로 보정

		pitcherPos.y		+= zoneDistanc;
		return pitcherPos;
	}

	/// <summary>
	/// Rescales a power to a 350 scale against eGC_HITFORCE_MAX raised by 20%, then trims it by
	/// angle. The trim is 10% at 0°, zero at 45°, and approaches 10% near 90°. Angles of 90° or
	/// more are untrimmed, and negative angles trim more than 10%. Example: max 100 becomes 120,
	/// power 60 becomes 175, and at 22.5° it loses 8.75, giving 166.25.
	/// </summary>
	private static float AdJustHValue(float fLHValue, float fPower) {
		float fMaxForce = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_HITFORCE_MAX);
		fMaxForce += fMaxForce * 0.1f * 2.0f;

		fPower = 350.0f * fPower / fMaxForce;

		if(fLHValue <= 45.0f) {
			fPower -= (1.0f - fLHValue / 45.0f) * (fPower * 0.1f);
		}
		else if(fLHValue > 45.0f && fLHValue < 90.0f) {
			float fOver = fLHValue - 45.0f;
			fPower -= fOver / 45.0f * (fPower * 0.1f);
		}

		return fPower;
	}

	/// <summary>
	/// Linear falloff for angles from 0 up to 90: power × (1 − angle/90), so 30° keeps two thirds.
	/// Negative angles and angles of 90 or more leave the power unchanged.
	/// </summary>
	private static float AdJustHValue2(float fLHValue, float fPower) {
		if(fLHValue >= 0.0f && fLHValue < 90.0f) {
			fPower *= 1.0f - fLHValue / 90.0f;
		}

		return fPower;
	}

	/// <summary>
	/// Keeps 1 − |angle|/180 of the power: 0° keeps all of it and 45° keeps 0.75. Beyond 90° in
	/// either direction the rate is fixed at 0.5, the same value reached at exactly 90°.
	/// </summary>
	private static float AdJustLValue(float fLHValue, float fPower) {
		float fRate = 0.0f;
		if(Utility.FABS(fLHValue) > 90.0f) {
			fRate = 0.5f;
		}
		else {
			fRate = 1.0f - Utility.FABS(fLHValue) / 180.0f;
		}

		fPower *= fRate;
		return fPower;
	}

	/// <summary>
	/// Both branches delegate to AdJustLValue, which uses the absolute angle, so the sign of
	/// fLHValue does not change the result.
	/// </summary>
	public static float AdjustLHHitPower(float fLHValue, float fPower) {
		if(fLHValue > 0.0f) {
			return AdJustLValue(fLHValue, fPower);
		}

		return AdJustLValue(fLHValue, fPower);
	}

	/// <summary>
	/// Returns the first positive pitch type among the card's slots. It walks the BPLAYER_STATPICTH
	/// range cast to BPLAYER_PITCH, so the two enums must share values. With no positive slot, it
	/// logs and returns the fixed fallback 1000000.
	/// </summary>
	public static int GetDefaultPicherPitchPos(BPlayerCardBaseInfo pData) {
		for(BPLAYER_STATPICTH i = BPLAYER_STATPICTH.eBPSP_PITCH1; i < BPLAYER_STATPICTH.eBPSP_MAX; ++i) {
			int nBallType = pData.GetPitcherPitchType((BPLAYER_PITCH)i);
			if(nBallType > 0) {
				return nBallType;
			}
		}

		Debug.LogError( "GetDefaultPicherPitchPos Error!!" );
		return 1000000;
	}

	/// <summary>
	/// Builds a Player_Test. It initialises card info from cardID, instantiates the common prefab
	/// and names it after the role, and wires BipedLinker and MotionEvent. Then it equips the
	/// uniform kit for the role, applies body scale, and sets the form motion list for a batter or
	/// pitcher. Any failed table lookup logs and returns null.
	/// </summary>
	public static Player_Test CreatePlayer(uint uniformID, uint cardID, GAME_ROLE role) {
		Player_Test newPlayer = new Player_Test();
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(cardID, true);
		newPlayer.SetPlayerData(baseInfo);

		GameObject playerObj = UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Player", g_PlayerPrefab)) as GameObject;
		playerObj.name = role.ToString();
		newPlayer.SetGameObject(playerObj);
		newPlayer.m_eGameRole = role;

		BipedLinker linker = playerObj.GetComponent<BipedLinker>();
		linker.Initialize(null);
		newPlayer.SetBipedLinker(linker);
		newPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

		BplayerTeamUniformTBL uniformTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniformData = null;
		if( false == uniformTbl.FindFromTBL(uniformID, out uniformData) ) {
			Debug.LogError( "BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID );
			return null;
		}

		if(role == GAME_ROLE.eGR_BATTER) {
			newPlayer.BuildEquip(baseInfo, uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
		}
		else if(role == GAME_ROLE.eGR_CATCHER) {
			newPlayer.BuildEquip(baseInfo, uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
		}
		else {
			newPlayer.BuildEquip(baseInfo, uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
		}

		BPlayerPartsTBL partsTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = null;
		if( false == partsTbl.FindFromTBL(baseInfo.GetPartsID(), out partsData) ) {
			Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID() );
			return null;
		}

		// m_BodyType 0 leaves the prefab's scale as loaded; any positive value loads that scale
		// data into the linker and activates it.
		if(partsData.m_BodyType > 0) {
			linker.LoadScaleData(partsData.m_BodyType);
			linker.ActiveScaleData();
		}

		if(role == GAME_ROLE.eGR_BATTER) {
			BPartsFormHitTBL formHitTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
			BPartsFormHit formHit = null;
			if( false == formHitTbl.FindFromTBL((uint)partsData.m_FormHit, out formHit) ) {
				Debug.LogError( "BPartsFormHitTBL ID Find Error!!, ID : " + partsData.m_FormHit );
				return null;
			}
			newPlayer.SetPlayerHitMotionTypeList(formHit.HitmotionList);
		}

		if(role == GAME_ROLE.eGR_PITCHER) {
			BPartsFormPitchTBL formPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
			BPartsFormPitch formPitch = null;
			if( false == formPitchTbl.FindFromTBL((uint)partsData.m_FormThrow, out formPitch) ) {
				Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + partsData.m_FormThrow );
				return null;
			}
			newPlayer.SetPlayerPitchMotionTypeList(formPitch.PitchmotionList);
		}

		return newPlayer;
	}

	/// <summary>
	/// Loads the defender prefab for the player's throwing hand and parents it under the scene
	/// object named "[Defender]". GameObject.Find must locate that object for the parent assignment
	/// to work.
	/// </summary>
	public static GameObject CreateDefenderBasic(AIPlayer aiPlayer) {
		GameObject playerObj = null;
		if(IsLeftThrow(aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand())) {
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_LHand), g_PRDefender_LHand, false, true);
			playerObj.transform.parent = GameObject.Find("[Defender]").transform;
		}
		else {
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand, false, true);
			playerObj.transform.parent = GameObject.Find("[Defender]").transform;
		}

		return playerObj;
	}

	/// <summary>
	/// The catcher body always uses the right-hand defender prefab. It comes from the player cache
	/// when the cache returns an object, and is loaded from the bundle otherwise.
	/// </summary>
	public static GameObject CreateCatcherBasic() {
		GameObject playerObj = null;
		playerObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand);
		if(null == playerObj) {
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand, false, true);
		}
		playerObj.transform.parent = GameObject.Find("[Defender]").transform;

		GameObject motionObj = null;
		// The catcher prefab is loaded only as a clip source. Its Animation states are copied onto
		// the body by name, and the temporary object is destroyed afterwards.
		motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRCatcher), g_PRCatcher, false, true);
		playerObj.transform.parent = GameObject.Find("[Defender]").transform;

		// 포수 모션 추가
		foreach(AnimationState state in motionObj.animation) {
			playerObj.animation.AddClip(state.clip, state.name);
		}
		UnityEngine.Object.Destroy(motionObj);

		return playerObj;
	}

	/// <summary>
	/// Pitching forms above 5 are special forms with their own motion file under g_PRPitcher. Forms
	/// 0–5 return an empty string.
	/// </summary>
	public static string GetPitcherSpecialMotionFileName(BPlayerParts bPartsData) {
		if(bPartsData.m_FormThrow > 5) {
			return g_PRPitcher + bPartsData.m_MotionFileNmae;
		}

		return string.Empty;
	}

	/// <summary>
	/// Motion file chosen only by the card's pitcher hand; bPartsData is not read. Unlisted hand
	/// values fall back to the right overhand file.
	/// </summary>
	public static string GetPitcherBaseMotionFileName(AIPlayer aiPlayer, BPlayerParts bPartsData) {
		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
		switch(baseInfo.GetPitcherHand()) {
		case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:	return g_PRPitcher_RP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:	return g_PRPitcher_RP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:	return g_PRPitcher_RP_U;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:	return g_PRPitcher_LP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:	return g_PRPitcher_LP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:	return g_PRPitcher_LP_U;
		}

		return g_PRPitcher_RP_O;
	}

	/// <summary>
	/// Priority order: a special form above 5 wins first. Next, a foreign pitcher with an overhand
	/// delivery, right or left, gets a PF file by throwing hand. Everyone else, including
	/// non-overhand foreign pitchers, falls through to the hand table.
	/// </summary>
	public static string GetPitcherMotionFileName(AIPlayer aiPlayer, BPlayerParts bPartsData) {
		if(bPartsData.m_FormThrow > 5) {
			return g_PRPitcher + bPartsData.m_MotionFileNmae;
		}

		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
		byte foreigner = baseInfo.GetPlayerTBLData().m_Player_Foreigner;
		// 외국인 오버핸드 투수
		if(foreigner == 1) {
			// Both overhand values qualify, and the PF file is then picked by the throwing hand
			// from GetHand, not by the delivery side.
			if(baseInfo.GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_RP_OVER || baseInfo.GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_LP_OVER) {
				if(IsLeftThrow(aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand())) {
					return g_PFPitcher_L;
				}
				return g_PFPitcher_R;
			}
		}

		switch(baseInfo.GetPitcherHand()) {
		case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:	return g_PRPitcher_RP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:	return g_PRPitcher_RP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:	return g_PRPitcher_RP_U;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:	return g_PRPitcher_LP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:	return g_PRPitcher_LP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:	return g_PRPitcher_LP_U;
		}

		return g_PRPitcher_RP_O;
	}

	/// <summary>
	/// Same decision as the AIPlayer overload, working directly from the card info; the two must
	/// stay in step for scene and non-scene callers to agree.
	/// </summary>
	public static string GetPitcherMotionFileName(BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData) {
		if(bPartsData.m_FormThrow > 5) {
			return g_PRPitcher + bPartsData.m_MotionFileNmae;
		}

		byte foreigner = baseInfo.GetPlayerTBLData().m_Player_Foreigner;
		// 외국인 오버핸드 투수
		if(foreigner == 1) {
			if(baseInfo.GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_RP_OVER || baseInfo.GetPitcherHand() == BPLAYER_PITCHER_HAND.eBPPH_LP_OVER) {
				if(IsLeftThrow(baseInfo.GetHand())) {
					return g_PFPitcher_L;
				}
				return g_PFPitcher_R;
			}
		}

		switch(baseInfo.GetPitcherHand()) {
		case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:	return g_PRPitcher_RP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:	return g_PRPitcher_RP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:	return g_PRPitcher_RP_U;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:	return g_PRPitcher_LP_O;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:	return g_PRPitcher_LP_S;
		case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:	return g_PRPitcher_LP_U;
		}

		return g_PRPitcher_RP_O;
	}

	/// <summary>
	/// Builds the pitcher body for the throwing hand, then merges clips from two temporary objects
	/// in order. First come the delivery clips from GetPitcherMotionFileName, then the default left
	/// or right pitcher clips. Each temporary object is destroyed right after its clips are copied,
	/// and the body is parented under "[Defender]" last.
	/// </summary>
	public static GameObject CreatePitcherBasic(AIPlayer aiPlayer, BPlayerParts bPlayerParts) {
		GameObject playerObj = null;
		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
		if(IsLeftThrow(baseInfo.GetHand())) {
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_LHand), g_PRDefender_LHand, false, true);
		}
		else {
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRDefender_RHand), g_PRDefender_RHand, false, true);
		}

		// 투구 모션 추가
		string motionFileName = GetPitcherMotionFileName(aiPlayer, bPlayerParts);
		GameObject motionObj = null;
		motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(motionFileName), motionFileName, false, true);
		foreach(AnimationState state in motionObj.animation) {
			playerObj.animation.AddClip(state.clip, state.name);
		}
		UnityEngine.Object.Destroy(motionObj);

		// 기본 모션 추가
		if(IsLeftThrow(baseInfo.GetHand())) {
			motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRPitcher_LDefault), g_PRPitcher_LDefault, false, true);
		}
		else {
			motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRPitcher_RDefault), g_PRPitcher_RDefault, false, true);
		}
		foreach(AnimationState state in motionObj.animation) {
			playerObj.animation.AddClip(state.clip, state.name);
		}
		UnityEngine.Object.Destroy(motionObj);

		playerObj.transform.parent = GameObject.Find("[Defender]").transform;
		return playerObj;
	}

	/// <summary>
	/// Builds the batting body. It resolves the batting side, picks the form, loads the left- or
	/// right-hand batter prefab, merges the form and runner clips, and parents the result under
	/// "[Attacker]".
	/// </summary>
	public static GameObject CreateBatterBasic(AIPlayer aiPlayer, BPlayerParts bPartsData) {
		GameObject playerObj = null;
		BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();

		// 스위치 히터는 투수의 반대 타석
		bool bLeftHit = false;
		if(IsSwitchHit(baseInfo.GetHand())) {
			// Needs the AI manager's current pitcher: a switch hitter bats left unless that
			// pitcher throws left.
			bLeftHit = IsLeftThrow(aiPlayer.GetAIManager().GetPitcher().m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()) ? false : true;
		}
		else {
			bLeftHit = IsLeftHit(baseInfo.GetHand());
		}

		int nFormHit = bPartsData.m_FormHit;
		// Only switch hitters look up a form here: m_FormHit2 for the left side and m_FormHit for
		// the right. The resulting hit motion list replaces the one ApplyFormData set; other
		// batters keep the list set earlier.
		if(IsSwitchHit(baseInfo.GetHand())) {
			if(bLeftHit) {
				nFormHit = bPartsData.m_FormHit2;
			}

			BPartsFormHitTBL formHitTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
			BPartsFormHit formHit = null;
			if( false == formHitTbl.FindFromTBL((uint)nFormHit, out formHit) ) {
				Debug.LogError( "BPartsFormHitTBL ID Find Error!!, ID : " + bPartsData.m_FormHit );
				return null;
			}
			aiPlayer.SetPlayerHitMotionTypeList(formHit.HitmotionList);
		}

		// Forms 0 and 1 are the stock batters and use the prefab for the resolved batting side. Any other
		// form loads its own motion file on the prefab for the resolved batting side. Every batter
		// also gets the runner clips.
		switch(nFormHit) {
		case 0:
		case 1:
		{
			string batterPrefab = bLeftHit ? g_PRBatter_LHand : g_PRBatter_RHand;
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(batterPrefab), batterPrefab, false, true);

			GameObject runnerObj = null;
			runnerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRBatter_Runner), g_PRBatter_Runner, false, true);
			foreach(AnimationState state in runnerObj.animation) {
				playerObj.animation.AddClip(state.clip, state.name);
			}
			UnityEngine.Object.Destroy(runnerObj);
		}
			break;

		default:
		{
			string batterPrefab = bLeftHit ? g_PRBatter_LHand : g_PRBatter_RHand;
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(batterPrefab), batterPrefab, false, true);

			string batterString = g_PRBatter + bPartsData.m_MotionFileNmae;
			Debug.Log( "AssetBundle_Player_" + Path.GetFileName(batterString) );
			Debug.Log( "batterString : " + batterString );

			GameObject motionObj = null;
			motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(batterString), batterString, false, true);
			foreach(AnimationState state in motionObj.animation) {
				playerObj.animation.AddClip(state.clip, state.name);
			}
			UnityEngine.Object.Destroy(motionObj);

			motionObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PRBatter_Runner), g_PRBatter_Runner, false, true);
			foreach(AnimationState state in motionObj.animation) {
				playerObj.animation.AddClip(state.clip, state.name);
			}
			UnityEngine.Object.Destroy(motionObj);
			motionObj = null;
		}
			break;
		}

		playerObj.transform.parent = GameObject.Find("[Attacker]").transform;
		return playerObj;
	}

	/// <summary>
	/// Loads the hit, pitch and defence form rows for the parts data and stores each motion list on
	/// the player. It stops at the first missing row and returns false, leaving any lists already
	/// set in place.
	/// </summary>
	private static bool ApplyFormData(AIPlayer newPlayer, BPlayerParts pPartsData) {
		BPartsFormHitTBL formHitTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
		BPartsFormHit formHit = null;
		if( false == formHitTbl.FindFromTBL((uint)pPartsData.m_FormHit, out formHit) ) {
			Debug.LogError( "BPartsFormHitTBL ID Find Error!!, ID : " + pPartsData.m_FormHit );
			return false;
		}
		newPlayer.SetPlayerHitMotionTypeList(formHit.HitmotionList);

		BPartsFormPitchTBL formPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
		BPartsFormPitch formPitch = null;
		if( false == formPitchTbl.FindFromTBL((uint)pPartsData.m_FormThrow, out formPitch) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + pPartsData.m_FormThrow );
			return false;
		}
		newPlayer.SetPlayerPitchMotionTypeList(formPitch.PitchmotionList);

		BPartsFormDefenceTBL formDefenceTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
		BPartsFormDefence formDefence = null;
		if( false == formDefenceTbl.FindFromTBL((uint)pPartsData.m_FormDefence, out formDefence) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + pPartsData.m_FormDefence );
			return false;
		}
		newPlayer.SetPlayerDefenceMotionTypeList(formDefence.DefencemotionList);

		return true;
	}

	/// <summary>
	/// Picks a body builder from the AI role: the seven non-battery fielders, the catcher, the
	/// pitcher, and the group of hitters, runners and dummies. Any other role gets the common
	/// prefab and an error log, so a GameObject is still returned.
	/// </summary>
	private static GameObject BuildPlayerBasic(AIPlayer buildPlayer, BPlayerParts bPartsData) {
		GameObject playerObj = null;

		switch(buildPlayer.GetAIRole()) {
		case AIPLAYER_ROLE.eAPR_FBMAN:
		case AIPLAYER_ROLE.eAPR_SBMAN:
		case AIPLAYER_ROLE.eAPR_TBMAN:
		case AIPLAYER_ROLE.eAPR_SSMAN:
		case AIPLAYER_ROLE.eAPR_LFMAN:
		case AIPLAYER_ROLE.eAPR_CFMAN:
		case AIPLAYER_ROLE.eAPR_RFMAN:
			playerObj = CreateDefenderBasic(buildPlayer);
			break;

		case AIPLAYER_ROLE.eAPR_CATCHER:
			playerObj = CreateCatcherBasic();
			break;

		case AIPLAYER_ROLE.eAPR_PITCHER:
			playerObj = CreatePitcherBasic(buildPlayer, bPartsData);
			break;

		case AIPLAYER_ROLE.eAPR_HITTER:
		case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
		case AIPLAYER_ROLE.eAPR_ROLE_HR_DUMMY:
		case AIPLAYER_ROLE.eAPR_ROLE_RUNNER_DUMMY:
			playerObj = CreateBatterBasic(buildPlayer, bPartsData);
			break;

		default:
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Player_" + Path.GetFileName(g_PlayerPrefab), g_PlayerPrefab, false, true);
			Debug.LogError( " BuildPlayerBasic Error!!" );
			break;
		}

		return playerObj;
	}

	/// <summary>
	/// Resolves hit, pitch and defence form IDs for a card. All three outputs start at 0 and stay 0
	/// if the parts row cannot be found. Promotion character cards take their parts from the
	/// promotion data instead of the table.
	/// </summary>
	private static void GetPlayerFormData(PlayerCard card, BPlayerCardBaseInfo baseInfo, out uint formHit, out uint formPitch, out uint formDef) {
		formHit = 0;
		formPitch = 0;
		formDef = 0;

		BPlayerPartsTBL partsTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = null;

		PromotionCharacterData promotionData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, card.GetCardID(), Utility.CheckBattleModeMyTeam(card.GetTeamID()));
		if(promotionData != null && promotionData.IsPromotionCharacterCardUID(card.GetCardID())) {
			partsData = promotionData.GetPlayerPartsTBLFromCharacterData();
		}
		else if( false == partsTbl.FindFromTBL(baseInfo.GetPartsID(), out partsData) ) {
			Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID() );
			return;
		}

		formDef = (uint)partsData.m_FormDefence;
		// A defence position of 2 forces defence form 0, whatever the parts row says.
		if(card.GetDefensePosition() == 2) {
			formDef = 0;
		}

		// Hit forms above 1 are used as given; 0 and 1 are recomputed from the hand. Right-hitting
		// hands give 0; left-hitting and switch hands give 1. Any unlisted hand value leaves 0.
		if(partsData.m_FormHit > 1) {
			formHit = (uint)partsData.m_FormHit;
		}
		else {
			switch(baseInfo.GetHand()) {
			case BPLAYER_HAND.eBPH_RTRH:
			case BPLAYER_HAND.eBPH_LTRH:
				formHit = 0;
				break;
			case BPLAYER_HAND.eBPH_RTLH:
			case BPLAYER_HAND.eBPH_LTLH:
			case BPLAYER_HAND.eBPH_RTBH:
			case BPLAYER_HAND.eBPH_LTBH:
				formHit = 1;
				break;
			}
		}

		// Pitch forms above 5 are used as given. Otherwise the six pitcher-hand values map to 0–5
		// in the same order as the RP and LP motion file constants.
		if(partsData.m_FormThrow > 5) {
			formPitch = (uint)partsData.m_FormThrow;
		}
		else {
			switch(baseInfo.GetPitcherHand()) {
			case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:	formPitch = 0;	break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:	formPitch = 1;	break;
			case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:	formPitch = 2;	break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:	formPitch = 3;	break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:	formPitch = 4;	break;
			case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:	formPitch = 5;	break;
			}
		}
	}

	/// <summary>
	/// Full AIPlayer build with a scene object. Form lists are applied before BuildPlayerBasic
	/// because CreateBatterBasic may replace the hit list for switch hitters. The object is named
	/// after the role, its name and attribute cards start hidden, and LinkData points back to the
	/// AIPlayer at the end.
	/// </summary>
	public static AIPlayer CreateAIPlayer(AIPlayerManager aiManager, uint uniformID, BPlayerCardBaseInfo baseInfo, AIPLAYER_ROLE role) {
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetAIManager(aiManager);
		newPlayer.SetCardBaseInfo(baseInfo);

		BPlayerPartsTBL partsTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = null;
		if( false == partsTbl.FindFromTBL(baseInfo.GetPartsID(), out partsData) ) {
			Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID() );
			return null;
		}

		if(false == ApplyFormData(newPlayer, partsData)) {
			return null;
		}

		GameObject playerObj = BuildPlayerBasic(newPlayer, partsData);
		playerObj.name = role.ToString();
		newPlayer.SetGameObject(playerObj);
		newPlayer.SetAIRole(role);

		BipedLinker linker = playerObj.GetComponent<BipedLinker>();
		linker.Initialize(null);
		linker.SetNameText(baseInfo.GetName(), Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)baseInfo.GetKind()));
		linker.ActiveNameCard(false);
		linker.ActiveAttrCard(false);
		newPlayer.SetBipedLinker(linker);
		newPlayer.SetRotator(playerObj.GetComponent<Rotator>());
		newPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

		BplayerTeamUniformTBL uniformTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniformData = null;
		if( false == uniformTbl.FindFromTBL(uniformID, out uniformData) ) {
			Debug.LogError( "BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID );
			return null;
		}

		// Only eAPR_HITTER gets the attacker kit in this overload. Runners and dummies take the
		// defender kit here, unlike in BuildAIPlayer.
		if(role == AIPLAYER_ROLE.eAPR_HITTER) {
			newPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
		}
		else if(role == AIPLAYER_ROLE.eAPR_CATCHER) {
			newPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
		}
		else {
			newPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
		}

		if(partsData.m_BodyType > 0) {
			linker.LoadScaleData(partsData.m_BodyType);
			linker.ActiveScaleData();
		}

		newPlayer.ApplyDynamicState();

		LinkData linkData = playerObj.GetComponent<LinkData>();
		linkData.SetAIPlayer(newPlayer);

		return newPlayer;
	}

	/// <summary>
	/// Data-only AIPlayer: no GameObject is created, and uniformID is not read. Form IDs come from
	/// GetPlayerFormData, so promotion parts and hand-derived forms apply. Each missing form row
	/// logs and returns null.
	/// </summary>
	public static AIPlayer CreateAIPlayer(uint uniformID, PlayerCard playerCard, BPlayerCardBaseInfo baseInfo) {
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetCardBaseInfo(baseInfo);

		uint formHitID, formPitchID, formDefID;
		GetPlayerFormData(playerCard, baseInfo, out formHitID, out formPitchID, out formDefID);

		BPartsFormHitTBL formHitTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
		BPartsFormHit formHit = null;
		if( false == formHitTbl.FindFromTBL(formHitID, out formHit) ) {
			Debug.LogError( "BPartsFormHitTBL ID Find Error!!, ID : " + formHitID );
			return null;
		}
		newPlayer.SetPlayerHitMotionTypeList(formHit.HitmotionList);

		BPartsFormPitchTBL formPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
		BPartsFormPitch formPitch = null;
		if( false == formPitchTbl.FindFromTBL(formPitchID, out formPitch) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + formPitchID );
			return null;
		}
		newPlayer.SetPlayerPitchMotionTypeList(formPitch.PitchmotionList);

		BPartsFormDefenceTBL formDefenceTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
		BPartsFormDefence formDefence = null;
		if( false == formDefenceTbl.FindFromTBL(formDefID, out formDefence) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + formDefID );
			return null;
		}
		newPlayer.SetPlayerDefenceMotionTypeList(formDefence.DefencemotionList);

		return newPlayer;
	}

	/// <summary>
	/// Data-only AIPlayer that uses the raw form IDs from the parts table row, without the
	/// promotion and hand adjustments of GetPlayerFormData.
	/// </summary>
	public static AIPlayer CreateAIPlayer(uint uniformID, BPlayerCardBaseInfo baseInfo) {
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetCardBaseInfo(baseInfo);

		BPlayerPartsTBL partsTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = null;
		if( false == partsTbl.FindFromTBL(baseInfo.GetPartsID(), out partsData) ) {
			Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID() );
			return null;
		}

		BPartsFormHitTBL formHitTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL) as BPartsFormHitTBL;
		BPartsFormHit formHit = null;
		if( false == formHitTbl.FindFromTBL((uint)partsData.m_FormHit, out formHit) ) {
			Debug.LogError( "BPartsFormHitTBL ID Find Error!!, ID : " + partsData.m_FormHit );
			return null;
		}
		newPlayer.SetPlayerHitMotionTypeList(formHit.HitmotionList);

		BPartsFormPitchTBL formPitchTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL) as BPartsFormPitchTBL;
		BPartsFormPitch formPitch = null;
		if( false == formPitchTbl.FindFromTBL((uint)partsData.m_FormThrow, out formPitch) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + partsData.m_FormThrow );
			return null;
		}
		newPlayer.SetPlayerPitchMotionTypeList(formPitch.PitchmotionList);

		BPartsFormDefenceTBL formDefenceTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL) as BPartsFormDefenceTBL;
		BPartsFormDefence formDefence = null;
		if( false == formDefenceTbl.FindFromTBL((uint)partsData.m_FormDefence, out formDefence) ) {
			Debug.LogError( "BPartsFormPitchTBL ID Find Error!!, ID : " + partsData.m_FormDefence );
			return null;
		}
		newPlayer.SetPlayerDefenceMotionTypeList(formDefence.DefencemotionList);

		return newPlayer;
	}

	/// <summary>
	/// Creates a judge. Any scene object already named after the role is destroyed first;
	/// Object.Destroy takes effect at the end of the frame. The home-plate judge uses prefab A and
	/// the three base judges use prefab B, both parented under "[Judgement]".
	/// </summary>
	public static AIPlayer CreateJudgePlayer(AIPLAYER_ROLE eAIRole) {
		AIPlayer newPlayer = new AIPlayer();
		newPlayer.SetAIRole(eAIRole);

		GameObject oldObj = GameObject.Find(eAIRole.ToString());
		if(oldObj != null) {
			UnityEngine.Object.Destroy(oldObj);
		}

		GameObject playerObj = null;
		switch(eAIRole) {
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Judgment_A_01", g_PlayerJudgeAPrefab, false, true);
			playerObj.transform.parent = GameObject.Find("[Judgement]").transform;
			break;

		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Judgment_B_01", g_PlayerJudgeBPrefab, false, true);
			playerObj.transform.parent = GameObject.Find("[Judgement]").transform;
			break;

		default:
			Debug.LogError( " CreateJudgePlayer Error!! , " + eAIRole );
			break;
		}

		newPlayer.SetGameObject(playerObj);

		BipedLinker linker = playerObj.GetComponent<BipedLinker>();
		linker.Initialize(null);
		linker.ActiveNameCard(false);
		linker.ActiveAttrCard(false);
		newPlayer.SetBipedLinker(linker);
		newPlayer.SetRotator(playerObj.GetComponent<Rotator>());
		newPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

		LinkData linkData = playerObj.GetComponent<LinkData>();
		linkData.SetAIPlayer(newPlayer);

		return newPlayer;
	}

	/// <summary>
	/// Rebuilds the scene body of an existing AIPlayer for a new role. Parts come from promotion
	/// data for promotion character cards and from the parts table otherwise. A missing row returns
	/// before the player is touched.
	/// </summary>
	public static void BuildAIPlayer(AIPlayerManager aiManager, AIPlayer aiPlayer, AIPLAYER_ROLE role, uint UniformID) {
		BPlayerPartsTBL partsTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts partsData = null;

		// Outside Battle mode every player counts as the user's team. In Battle mode, a player
		// with no team manager counts as the opponent.
		bool bMyTeam = true;
		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Battle) {
			bMyTeam = (aiPlayer.m_TeamManager == null) ? false : Utility.CheckBattleModeMyTeam(aiPlayer.m_TeamManager.GetTeamID());
		}

		PromotionCharacterData promotionData = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(E_GAME_MODE.Promotion == GlobalData.m_PlayData.mode, aiPlayer.GetCardID(), bMyTeam);
		if(promotionData != null && promotionData.IsPromotionCharacterCardUID(aiPlayer.GetCardID())) {
			partsData = promotionData.GetPlayerPartsTBLFromCharacterData();
		}
		else if( false == partsTbl.FindFromTBL(aiPlayer.GetCardBaseInfo().GetPartsID(), out partsData) ) {
			Debug.LogError( "BPlayerPartsTBL ID Find Error!!, ID : " + aiPlayer.GetCardBaseInfo().GetPartsID() );
			return;
		}

		// Only the hitter role clears the AIPlayer's earlier state before the rebuild.
		if(role == AIPLAYER_ROLE.eAPR_HITTER) {
			aiPlayer.Clear();
		}

		aiPlayer.SetAIRole(role);
		aiPlayer.SetAIManager(aiManager);

		// The previous object with this role's name is destroyed so the new body can take the
		// name. Runner dummies skip this, so an existing dummy object stays.
		if(role != AIPLAYER_ROLE.eAPR_ROLE_RUNNER_DUMMY) {
			GameObject oldObj = GameObject.Find(role.ToString());
			if(oldObj != null) {
				UnityEngine.Object.Destroy(oldObj);
			}
		}

		GameObject playerObj = BuildPlayerBasic(aiPlayer, partsData);
		playerObj.name = role.ToString();
		aiPlayer.SetGameObject(playerObj);

		BipedLinker linker = playerObj.GetComponent<BipedLinker>();
		linker.Initialize(null);
		aiPlayer.SetBipedLinker(linker);
		aiPlayer.SetRotator(playerObj.GetComponent<Rotator>());
		aiPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

		LinkData linkData = playerObj.GetComponent<LinkData>();
		linkData.SetAIPlayer(aiPlayer);

		BplayerTeamUniformTBL uniformTbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform uniformData = null;
		// A missing uniform row returns here after the body is already built and linked. The
		// player then has a GameObject but no kit, attribute text or name text.
		if( false == uniformTbl.FindFromTBL(UniformID, out uniformData) ) {
			Debug.LogError( "BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID );
			return;
		}

		// Hitters and home-run dummies wear the attacker kit with personal equipment shown and
		// display running speed ("주력"). Runners and runner dummies wear it with personal equipment
		// hidden. Catchers and all other fielders display defence ("수비").
		if(role == AIPLAYER_ROLE.eAPR_HITTER || role == AIPLAYER_ROLE.eAPR_ROLE_HR_DUMMY) {
			aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
			int nSpeed = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role, true);
			linker.SetAttrText(string.Format("주력 {0}", nSpeed));
			aiPlayer.ActivePersonalEquip(true);
		}
		else if(role == AIPLAYER_ROLE.eAPR_CATCHER) {
			aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_CATCHER);
			int nDefence = (int)aiPlayer.m_AIPlayerData.CommonDefence(true);
			linker.SetAttrText(string.Format("수비 {0}", nDefence));
		}
		else if(role == AIPLAYER_ROLE.eAPR_1ST_RUNNER || role == AIPLAYER_ROLE.eAPR_2ST_RUNNER || role == AIPLAYER_ROLE.eAPR_3ST_RUNNER || role == AIPLAYER_ROLE.eAPR_ROLE_RUNNER_DUMMY) {
			aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
			aiPlayer.ActivePersonalEquip(false);
			int nSpeed = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role, true);
			linker.SetAttrText(string.Format("주력 {0}", nSpeed));
		}
		else {
			aiPlayer.BuildEquip(uniformData, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
			int nDefence = (int)aiPlayer.m_AIPlayerData.CommonDefence(true);
			linker.SetAttrText(string.Format("수비 {0}", nDefence));
		}

		if(partsData.m_BodyType > 0) {
			linker.LoadScaleData(partsData.m_BodyType);
			linker.ActiveScaleData();
		}

		linker.SetNameText(aiPlayer.GetCardBaseInfo().GetName(), Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)aiPlayer.GetCardBaseInfo().GetKind()));
		linker.ActiveNameCard(false);
		linker.ActiveAttrCard(false);
	}

	/// <summary>
	/// Picks the player who reaches the ball's current position soonest. HustlePlayer is entered
	/// with a time of 10000000, which FindMinElement's strict comparison never accepts, so that
	/// player is never chosen. findPlayerList needs at least playerList.Length slots; slots not
	/// written here keep their earlier contents and are still scanned.
	/// </summary>
	public static AIPlayer FindNearestPickBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer HustlePlayer) {
		BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
		float fReachTime = 0.0f;
		int nCount = 0;

		for(int i = 0; i < playerList.Length; ++i) {
			if(playerList[i] == HustlePlayer) {
				findPlayerList[nCount].aiPlayer = playerList[i];
				findPlayerList[nCount].fTime = 10000000.0f;
				nCount++;
			}
			else {
				Vector3 ballPos = ballPhysics.GetPosition(ballPhysics.GetLiveTime());
				fReachTime = playerList[i].CalcReachDist(ballPos);
				findPlayerList[nCount].fTime = fReachTime;
				findPlayerList[nCount].fBallReachTime = fReachTime;
				findPlayerList[nCount].aiPlayer = playerList[i];
				findPlayerList[nCount].rPos = ballPos;
				findPlayerList[nCount].rBPos = ballPos;
				nCount++;
			}
		}

		FindPlayerElement minElement = FindMinElement(findPlayerList);
		if(minElement.aiPlayer != null) {
			minElement.aiPlayer.m_CatchPos = minElement.rPos;
			minElement.aiPlayer.m_CatchBallPos = minElement.rBPos;
		}

		return minElement.aiPlayer;
	}

	/// <summary>
	/// Middle-height ground ball. Infielders other than the pitcher, the catcher and
	/// CurHustlePlayer join the list when their check says possible or diving. A diving-fail result
	/// marks that player as the hustle player and stores its catch positions; if several fail, the
	/// last in playerList order wins.
	/// </summary>
	public static AIPlayer FindPossible2MiddleCatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer CurHustlePlayer, out AIPlayer aiHustlePlayer, out DEFENDER_CATCH_TYPE MiddleGroundCatchType, out DEFENDER_CATCH_TYPE MiddleGroundHustleCatchType) {
		// Stays eMCT_DIVINGCATCH_FAIL even when no hustle player is found, so callers must test
		// aiHustlePlayer for null.
		MiddleGroundHustleCatchType = DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL;
		int nCount = 0;
		float fReachTime = 0.0f;
		float fBallReachTime = 0.0f;
		aiHustlePlayer = null;

		for(int i = 0; i < playerList.Length; ++i) {
			if(playerList[i].IsInFielder() && playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER && playerList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER && CurHustlePlayer != playerList[i]) {
				GameObject ballObj = GlobalData.GetSMHitBall();
				BallPhysics3 ballPhysics = ballObj.GetComponent<BallPhysics3>();
				Vector3 catchPos = Vector3.zero;
				Vector3 catchBallPos = Vector3.zero;

				DEFENDER_CATCH_TYPE catchType = playerList[i].CheckMiddleCatchingGroundBall(ballPhysics, out catchPos, out catchBallPos, out fReachTime, out fBallReachTime);
				if(catchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE || catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH) {
					findPlayerList[nCount].fTime = fReachTime;
					findPlayerList[nCount].fBallReachTime = fBallReachTime;
					findPlayerList[nCount].aiPlayer = playerList[i];
					findPlayerList[nCount].catchType = catchType;
					findPlayerList[nCount].rPos = catchPos;
					findPlayerList[nCount].rBPos = catchBallPos;
					nCount++;
				}
				else if(catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL) {
					aiHustlePlayer = playerList[i];
					MiddleGroundHustleCatchType = catchType;
					aiHustlePlayer.m_CatchPos = catchPos;
					aiHustlePlayer.m_CatchBallPos = catchBallPos;
				}
			}
		}

		FindPlayerElement minElement = FindMinElement(findPlayerList);
		MiddleGroundCatchType = minElement.catchType;
		if(minElement.aiPlayer != null) {
			minElement.aiPlayer.m_CatchPos = minElement.rPos;
			minElement.aiPlayer.m_CatchBallPos = minElement.rBPos;
		}

		return minElement.aiPlayer;
	}

	/// <summary>
	/// Ground-ball search using CheckGroundCatchPossible2, skipping CurHustlePlayer. Only
	/// m_CatchPos is updated on the chosen player.
	/// </summary>
	public static AIPlayer FindPossible2CatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer CurHustlePlayer) {
		Vector3 catchPos = Vector3.zero;
		int nCount = 0;
		float fReachTime = 0.0f;
		float fBallReachTime = 0.0f;

		for(int i = 0; i < playerList.Length; ++i) {
			if(CurHustlePlayer != playerList[i] && playerList[i].CheckGroundCatchPossible2(out catchPos, out fReachTime, out fBallReachTime)) {
				findPlayerList[nCount].fTime = fReachTime;
				findPlayerList[nCount].fBallReachTime = fBallReachTime;
				findPlayerList[nCount].aiPlayer = playerList[i];
				findPlayerList[nCount].rPos = catchPos;
				nCount++;
			}
		}

		FindPlayerElement minElement = FindMinElement(findPlayerList);
		if(minElement.aiPlayer != null) {
			minElement.aiPlayer.m_CatchPos = minElement.rPos;
		}

		return minElement.aiPlayer;
	}

	/// <summary>
	/// Nearest player to the first impact point. Only players whose z is greater than the impact's
	/// z and who are within 1000 units count; it returns null when none qualify.
	/// </summary>
	public static AIPlayer FindNeareastPlayer(AIPlayer[] playerList) {
		float fMinDistance = 1000.0f;
		BallPhysics3 ballPhysics = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
		Vector3 impactPos = ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		Vector3 playerPos = Vector3.zero;
		AIPlayer nearestPlayer = null;

		for(int i = 0; i < playerList.Length; ++i) {
			playerPos = playerList[i].GetGameObject().transform.position;
			if(playerPos.z > impactPos.z) {
				float fDistance = Vector3.Distance(playerList[i].GetGameObject().transform.position, impactPos);
				if(fMinDistance > fDistance) {
					fMinDistance = fDistance;
					nearestPlayer = playerList[i];
				}
			}
		}

		return nearestPlayer;
	}

	/// <summary>
	/// Largest fTime among slots with a player. Only fTime and aiPlayer are copied, and times of 0
	/// or below never win.
	/// </summary>
	public static FindPlayerElement FindMaxElement(FindPlayerElement[] findPlayerList) {
		FindPlayerElement maxElement = new FindPlayerElement();
		maxElement.fTime = 0.0f;
		maxElement.aiPlayer = null;

		for(int i = 0; i < findPlayerList.Length; ++i) {
			if(findPlayerList[i].aiPlayer != null && maxElement.fTime < findPlayerList[i].fTime) {
				maxElement.fTime = findPlayerList[i].fTime;
				maxElement.aiPlayer = findPlayerList[i].aiPlayer;
			}
		}

		return maxElement;
	}

	/// <summary>
	/// Smallest fTime among slots with a player and a non-NaN fBallReachTime. Because of the start
	/// value 10000000 and the strict comparison, ties keep the earlier slot and a time of 10000000
	/// or more is never chosen. With no match, the result has a null player and eMCT_NONE.
	/// </summary>
	public static FindPlayerElement FindMinElement(FindPlayerElement[] findPlayerList) {
		FindPlayerElement minElement = new FindPlayerElement();
		minElement.fTime = 10000000.0f;
		minElement.aiPlayer = null;
		minElement.catchType = DEFENDER_CATCH_TYPE.eMCT_NONE;

		for(int i = 0; i < findPlayerList.Length; ++i) {
			if(findPlayerList[i].aiPlayer != null && false == float.IsNaN(findPlayerList[i].fBallReachTime) && minElement.fTime > findPlayerList[i].fTime) {
				minElement.fTime = findPlayerList[i].fTime;
				minElement.aiPlayer = findPlayerList[i].aiPlayer;
				minElement.catchType = findPlayerList[i].catchType;
				minElement.rPos = findPlayerList[i].rPos;
				minElement.rBPos = findPlayerList[i].rBPos;
			}
		}

		return minElement;
	}

	/// <summary>
	/// Middle-height catch search over every player except the catcher and pitcher, sorted by
	/// distance to the landing point. Possible, diving and jump results fill findPlayerList; failed
	/// diving or jump results fill findHPlayerList. Each list gets its own FindMinElement pick, and
	/// both chosen players receive their catch positions.
	/// </summary>
	public static void FindPossible2MiddleCatchPlayer(FindPlayerElement[] findPlayerList, FindPlayerElement[] findHPlayerList, AIPlayer[] playerList, out AIPlayer rAIPlayer, out AIPlayer hAIPlayer, out DEFENDER_CATCH_TYPE CatchType, out DEFENDER_CATCH_TYPE HustleCatchType) {
		float fReachTime = 0.0f;
		float fBallReachTime = 0.0f;
		int nCount = 0;
		int nHustleCount = 0;
		hAIPlayer = null;

		AIPlayer[] sortedList = _GetList2Distance(playerList);
		DEFENDER_CATCH_TYPE catchType = DEFENDER_CATCH_TYPE.eMCT_NONE;

		for(int i = 0; i < sortedList.Length; ++i) {
			if(sortedList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER && sortedList[i].GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER) {
				GameObject ballObj = GlobalData.GetSMHitBall();
				BallPhysics3 ballPhysics = ballObj.GetComponent<BallPhysics3>();
				Vector3 catchPos = Vector3.zero;
				Vector3 catchBallPos = Vector3.zero;

				catchType = sortedList[i].CheckMiddleCatching(ballPhysics, out catchPos, out catchBallPos, out fReachTime, out fBallReachTime);
				if(catchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE || catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH || catchType == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH) {
					findPlayerList[nCount].fTime = fReachTime;
					findPlayerList[nCount].fBallReachTime = fBallReachTime;
					findPlayerList[nCount].aiPlayer = sortedList[i];
					findPlayerList[nCount].catchType = catchType;
					findPlayerList[nCount].rPos = catchPos;
					findPlayerList[nCount].rBPos = catchBallPos;
					nCount++;
				}
				else if(catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL || catchType == DEFENDER_CATCH_TYPE.eMCT_JUMPCATCH_FAIL) {
					// Hustle entries do not get fBallReachTime. FindMinElement's NaN test on these
					// slots reads whatever value the slot already held.
					findHPlayerList[nHustleCount].fTime = fReachTime;
					findHPlayerList[nHustleCount].aiPlayer = sortedList[i];
					findHPlayerList[nHustleCount].catchType = catchType;
					findHPlayerList[nHustleCount].rPos = catchPos;
					findHPlayerList[nHustleCount].rBPos = catchBallPos;
					nHustleCount++;
				}
			}
		}

		FindPlayerElement minElement = FindMinElement(findPlayerList);
		rAIPlayer = minElement.aiPlayer;
		CatchType = minElement.catchType;
		if(rAIPlayer != null) {
			rAIPlayer.m_CatchPos = minElement.rPos;
			rAIPlayer.m_CatchBallPos = minElement.rBPos;
		}

		minElement = FindMinElement(findHPlayerList);
		hAIPlayer = minElement.aiPlayer;
		HustleCatchType = minElement.catchType;
		if(hAIPlayer != null) {
			hAIPlayer.m_CatchPos = minElement.rPos;
			hAIPlayer.m_CatchBallPos = minElement.rBPos;
		}
	}

	/// <summary>
	/// Fly-ball search over all players sorted by landing distance. An infielder's diving fail
	/// makes that player the hustle player; later, farther infielders overwrite earlier ones. An
	/// outfielder's diving fail stays a normal candidate alongside possible and diving results.
	/// </summary>
	public static AIPlayer FindPossible2FlyCatchPlayer(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, out DEFENDER_CATCH_TYPE FlyCatchType, out AIPlayer HustlePlayer, out DEFENDER_CATCH_TYPE HustleFlyCatchType, out AIPlayer aiBackup) {
		aiBackup = null;
		HustlePlayer = null;
		HustleFlyCatchType = DEFENDER_CATCH_TYPE.eMCT_NONE;
		int nCount = 0;
		float fReachTime = 0.0f;
		float fBallReachTime = 0.0f;

		GameObject ballObj = GlobalData.GetSMHitBall();
		BallPhysics3 ballPhysics = ballObj.GetComponent<BallPhysics3>();
		AIPlayer[] sortedList = _GetList2Distance(playerList);

		for(int i = 0; i < sortedList.Length; ++i) {
			Vector3 catchPos = Vector3.zero;
			Vector3 catchBallPos = Vector3.zero;

			DEFENDER_CATCH_TYPE catchType = sortedList[i].CheckFlyCatching(ballPhysics, out catchPos, out catchBallPos, out fReachTime, out fBallReachTime);

			// 내야수의 다이빙 실패는 허슬 플레이어로 처리
			bool bHustle = (catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL && sortedList[i].IsInFielder());

			// The hustle player's catch positions are written immediately, before the main pick.
			if(bHustle) {
				HustlePlayer = sortedList[i];
				HustleFlyCatchType = catchType;
				HustlePlayer.m_CatchPos = catchPos;
				HustlePlayer.m_CatchBallPos = catchBallPos;
			}
			else if(catchType == DEFENDER_CATCH_TYPE.eMCT_POSSIBLE || catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH || catchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL) {
				findPlayerList[nCount].fTime = fReachTime;
				findPlayerList[nCount].fBallReachTime = fBallReachTime;
				findPlayerList[nCount].aiPlayer = sortedList[i];
				findPlayerList[nCount].catchType = catchType;
				findPlayerList[nCount].rPos = catchPos;
				findPlayerList[nCount].rBPos = catchBallPos;
				nCount++;
			}
		}

		// When a catcher is found, FindBackupPlayer chooses a backup from the sorted list,
		// excluding the catcher's role.
		FindPlayerElement minElement = FindMinElement(findPlayerList);
		FlyCatchType = minElement.catchType;
		if(minElement.aiPlayer != null) {
			minElement.aiPlayer.m_CatchPos = minElement.rPos;
			minElement.aiPlayer.m_CatchBallPos = minElement.rBPos;
			aiBackup = FindBackupPlayer(sortedList, minElement.aiPlayer.GetAIRole(), minElement.aiPlayer.IsInFielder());
		}

		return minElement.aiPlayer;
	}

	/// <summary>
	/// The backup is the player with the smallest CalcReachDist to the ball's current position. It
	/// skips the excluded role and, when the catcher is an outfielder, every infielder. It returns
	/// null when nobody remains under 9999.
	/// </summary>
	public static AIPlayer FindBackupPlayer(AIPlayer[] playerList, AIPLAYER_ROLE exceptPosition, bool bInfielder) {
		BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
		Vector3 ballPos = ballPhysics.GetPosition(ballPhysics.GetLiveTime());
		int nExceptIndex = -1;
		int nSelectIndex = -1;
		float fMinDistance = 9999.0f;

		for(int i = 0; i < playerList.Length; ++i) {
			if(exceptPosition == playerList[i].GetAIRole()) {
				nExceptIndex = i;
				continue;
			}

			if(false == bInfielder && playerList[i].IsInFielder()) {
				continue;
			}

			float fDistance = playerList[i].CalcReachDist(ballPos);
			if(fDistance < fMinDistance) {
				nSelectIndex = i;
				fMinDistance = fDistance;
			}
		}

		return (nSelectIndex == -1) ? null : playerList[nSelectIndex];
	}

	/// <summary>
	/// Catchers use seven equipment slots: body, pants, face, undershirt, shoes and both armbands.
	/// </summary>
	public static bool CheckCatcherItem(ITEM_EQUIP iEquip) {
		switch(iEquip) {
		case ITEM_EQUIP.eIE_BODY:
		case ITEM_EQUIP.eIE_PANTS:
		case ITEM_EQUIP.eIE_FACE:
		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
		case ITEM_EQUIP.eIE_SHOSE:
		case ITEM_EQUIP.eIE_ARMBAND_L:
		case ITEM_EQUIP.eIE_ARMBAND_R:
			return true;
		}

		return false;
	}

	/// <summary>
	/// Attackers use seventeen slots, the only kit here that includes bats and foot guards.
	/// </summary>
	public static bool CheckAttackerItem(ITEM_EQUIP iEquip) {
		switch(iEquip) {
		case ITEM_EQUIP.eIE_BODY:
		case ITEM_EQUIP.eIE_PANTS:
		case ITEM_EQUIP.eIE_FACE:
		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
		case ITEM_EQUIP.eIE_GLOVE_L:
		case ITEM_EQUIP.eIE_GLOVE_R:
		case ITEM_EQUIP.eIE_SHOSE:
		case ITEM_EQUIP.eIE_GUARD_FOOT_L:
		case ITEM_EQUIP.eIE_GUARD_FOOT_R:
		case ITEM_EQUIP.eIE_CAP:
		case ITEM_EQUIP.eIE_ARM_L:
		case ITEM_EQUIP.eIE_ARM_R:
		case ITEM_EQUIP.eIE_GOGGLE:
		case ITEM_EQUIP.eIE_ARMBAND_L:
		case ITEM_EQUIP.eIE_ARMBAND_R:
		case ITEM_EQUIP.eIE_BAT_L:
		case ITEM_EQUIP.eIE_BAT_R:
			return true;
		}

		return false;
	}

	/// <summary>
	/// Defenders use eleven slots: gloves, cap, arms and goggles on top of the basic clothing, with
	/// no bats, foot guards or armbands.
	/// </summary>
	public static bool CheckDefenderItem(ITEM_EQUIP iEquip) {
		switch(iEquip) {
		case ITEM_EQUIP.eIE_BODY:
		case ITEM_EQUIP.eIE_PANTS:
		case ITEM_EQUIP.eIE_FACE:
		case ITEM_EQUIP.eIE_UNDER_SHIRTS:
		case ITEM_EQUIP.eIE_GLOVE_L:
		case ITEM_EQUIP.eIE_GLOVE_R:
		case ITEM_EQUIP.eIE_SHOSE:
		case ITEM_EQUIP.eIE_CAP:
		case ITEM_EQUIP.eIE_ARM_L:
		case ITEM_EQUIP.eIE_ARM_R:
		case ITEM_EQUIP.eIE_GOGGLE:
			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds the slot holding ballTypeID and returns that slot's pitch value through the simulation
	/// player; returns 0 when no slot matches.
	/// </summary>
	public static float GetBallTypeSate(AISimulationPlayer playerData, int ballTypeID) {
		for(BPLAYER_STATPICTH i = BPLAYER_STATPICTH.eBPSP_PITCH1; i < BPLAYER_STATPICTH.eBPSP_MAX; ++i) {
			if(ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)i)) {
				return playerData.PitcherPitchValue((BPLAYER_PITCH)i, false);
			}
		}

		return 0;
	}

	/// <summary>
	/// Card-info overload: same slot search, reading the value straight from the card; 0 when no
	/// slot matches.
	/// </summary>
	public static float GetBallTypeSate(BPlayerCardBaseInfo playerData, int ballTypeID) {
		for(BPLAYER_STATPICTH i = BPLAYER_STATPICTH.eBPSP_PITCH1; i < BPLAYER_STATPICTH.eBPSP_MAX; ++i) {
			if(ballTypeID == playerData.GetPitcherPitchType((BPLAYER_PITCH)i)) {
				return playerData.GetPitcherPitchValue((BPLAYER_PITCH)i);
			}
		}

		return 0;
	}

	// 현재 숙련도 체크
	public static void GetPitcherPitchTurnAndCount(AISimulationPlayer playerData, int ballTypeID, out byte turn, out byte count) {
		// The loop does not stop at a match. If two slots hold the type, the later slot's turn and
		// count win; with no match, both stay 0.
		turn = 0;
		count = 0;

		for(BPLAYER_STATPICTH i = BPLAYER_STATPICTH.eBPSP_PITCH1; i < BPLAYER_STATPICTH.eBPSP_MAX; ++i) {
			if(ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)i)) {
				playerData.GetPlayerCardInfo().GetPitcherPitchTurnAndCount((BPLAYER_PITCH)i, out turn, out count);
			}
		}
	}

	/// <summary>
	/// Release grade from pitch value and stamina. A pitch value below eRD_RELEASE_DIVIDE_1ST is
	/// perfect, and below DIVIDE_2ND it is good. Beyond that, stamina decides: above
	/// eRD_STRENGTH_DIVIDE_1ST it is always normal.
	/// </summary>
	public static BPLAYER_PITCH_RELEASE CalcPitchRelease(float fCurStrengthRate, float fPitchValue) {
		if(fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_1ST )) {
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
		}
		if(fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_2ND )) {
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
		}
		// 여기서부터는 체력 구분
		if(fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST )) {
			// 체력이 평균이상
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		}

		// fRandom lies in 0..1, so the BAD_PER rule values act as probabilities. A value of 0.3
		// gives a bad release 30% of the time and normal otherwise, with the 2ND or 3RD value
		// picked by the stamina tier.
		float fRandom = UnityEngine.Random.Range(0.0f, 1.0f);

		if(fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND )) {
			if(fRandom < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER )) {
				return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
			}
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		}
		if(fRandom < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER )) {
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
		}
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
	}

	// SP 데이터에 따른 최종 구속 계산
	public static float CalcBallSpeed(AIPlayer aiPlayer, BALLDATA ballData, float fPSpeed, BPLAYER_PITCH_RELEASE pitcherRelease, out float fThrowPower) {
		// Base speed interpolates between the ball data's min and max by the speed stat. Fractions
		// of it for release grade and stamina are then subtracted. Example: min 100, max 160 and
		// stat 95 give 130; fractions 0.02 and 0.05 remove 2.6 and 6.5, leaving 120.9.
		float fStateRate			= (fPSpeed - GameRule.g_fMinStatPoint) / (GameRule.g_fMaxStatPoint - GameRule.g_fMinStatPoint);
		float fBallSpeedResult		= Mathf.Lerp(ballData.fMinSpeed, ballData.fMaxSpeed, fStateRate);
		float fReleaseTimeRate		= fBallSpeedResult * CalcBallSpeedApplyReleaseTime(pitcherRelease);
		float fStrengthValue		= fBallSpeedResult * CalcBallSpeedApplyStrengthValue(aiPlayer);

		fBallSpeedResult			-= fReleaseTimeRate + fStrengthValue;
		fThrowPower					= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * fBallSpeedResult / GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

		float runningTime		= 0.0f;

		MonoBehaviourExtend manager = GlobalData.GetGameManager();
		// In the game-manager scene, the batter play type divides by fHitViewThrowRatio and other
		// play types by fThrowViewThrowRatio. Outside that scene, the hit-view ratio is always
		// used.
		if(manager.GetClassType() == (int)eClassType.eCT_GAMEMANAGER) {
			HDLSceneManager main = manager as HDLSceneManager;
			if(main.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
				runningTime		= fBallSpeedResult / ballData.fHitViewThrowRatio;
			}
			else {
				runningTime		= fBallSpeedResult / ballData.fThrowViewThrowRatio;
			}
		}
		else {
			runningTime		= fBallSpeedResult / ballData.fHitViewThrowRatio;
		}

		// The result is eGC_THROW_DISTANCE × 3600 / runningTime. Example: distance 18 and
		// runningTime 900 give 72.
		float rv				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (runningTime / 3600.0f) ;

		return rv;
	}

	// 훈련운동 구속 계산
	public static float CalcBallSpeed(BALLDATA ballData, BPlayerCardBaseInfo playerData, out float fThrowPower) {
		// Training variant: the speed stat comes from the card, the release penalty is always the
		// normal grade's, no stamina penalty applies, and the same view-ratio and distance steps
		// follow.
		float fStateRate			= ((float)playerData.GetPitcherSpeed() - GameRule.g_fMinStatPoint) / (GameRule.g_fMaxStatPoint - GameRule.g_fMinStatPoint);
		float fBallSpeedResult		= Mathf.Lerp(ballData.fMinSpeed, ballData.fMaxSpeed, fStateRate);
		float fReleaseTimeRate		= fBallSpeedResult * CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);

		fBallSpeedResult			-= fReleaseTimeRate;
		fThrowPower					= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * fBallSpeedResult / GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

		float runningTime		= 0.0f;

		MonoBehaviourExtend manager = GlobalData.GetGameManager();
		if(manager.GetClassType() == (int)eClassType.eCT_GAMEMANAGER) {
			HDLSceneManager main = manager as HDLSceneManager;
			if(main.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
				runningTime		= fBallSpeedResult / ballData.fHitViewThrowRatio;
			}
			else {
				runningTime		= fBallSpeedResult / ballData.fThrowViewThrowRatio;
			}
		}
		else {
			runningTime		= fBallSpeedResult / ballData.fHitViewThrowRatio;
		}

		float rv				= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (runningTime / 3600.0f) ;

		return rv;
	}
	/// <summary>
	/// Ball-speed stamina tiers, with the same divides and order as CalcPitchTime but reading the
	/// eRD_BALLSPEED_STRENGTH values.
	/// </summary>
	private static float CalcBallSpeedApplyStrengthValue(AIPlayer aiPlayer) {
		 float fStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate(false);
		
		 if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND )) {
		 	fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_3RD );
			 return fStrengthRate;
		}
		if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST )) {
			fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_2ND );
			return fStrengthRate;
		}

		fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_1ST );
		 return fStrengthRate;
	}

	/// <summary>
	/// Fraction of speed lost for each release grade; any unlisted grade loses nothing.
	/// </summary>
	private static float CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease) {		
		switch(pitcherRelease) {
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_BAD );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_NORMAL );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:		return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_GOOD );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLSPEED_RELEASE_PERFECT );
		}

		return 0.0f;
	}

	// SP 데이터에 따른 최종 구위 계산
	public static float CalcBallQuality(AIPlayer aiPlayer, AISimulationPlayer playerData, BPLAYER_PITCH_RELEASE pitcherRelease, int ballTypeID) {
		// Quality rate is (stat − 40) / 60 with no clamp: 100 gives 1.0 and 150 about 1.83.
		// Stamina and release fractions of that rate are then subtracted. Example: stat 85 gives
		// 0.75, and fractions 0.1 and 0.05 leave 0.75 − 0.1125 = 0.6375.
		float fStateRate		= (GetBallTypeSate(playerData, ballTypeID) - GameRule.g_fMinStatPoint) / 60.0f;
		float fActiveRate		= fStateRate * CalcBallQualityApplyStrengthValue(aiPlayer);
		float fReleaseTimeRate	= fStateRate * CalcBallQualityApplyReleaseTime(pitcherRelease);

		fStateRate				-= fActiveRate + fReleaseTimeRate;

		return fStateRate;
	}
	// 훈련 에디터 시뮬레이터용
	public static float CalcBallQuality(BPlayerCardBaseInfo playerData, int ballTypeID) {
		// Editor variant: only the normal-release fraction is subtracted, with no stamina term.
		float fStateRate		= (GetBallTypeSate(playerData, ballTypeID) - GameRule.g_fMinStatPoint) / 60.0f;
		float fReleaseTimeRate	= fStateRate * CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);

		fStateRate				-= fReleaseTimeRate;

		return fStateRate;
	}
	/// <summary>
	/// Ball-quality stamina tiers, with the same divides and order as CalcPitchTime.
	/// </summary>
	private static float CalcBallQualityApplyStrengthValue(AIPlayer aiPlayer) {
		float fStrengthRate = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate(false);

		if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND )) {
			fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD );
			return fStrengthRate;
		}
		if(fStrengthRate < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST )) {
			fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND );
			return fStrengthRate;
		}

		fStrengthRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST );
		return fStrengthRate;
	}

	/// <summary>
	/// Fraction of quality lost for each release grade; any unlisted grade loses nothing.
	/// </summary>
	private static float CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease) {
		switch(pitcherRelease) {
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_BAD );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_NORMAL );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:	return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_GOOD );
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_PERFECT );
		}

		return 0.0f;
	}

	/// <summary>
	/// Centre of the strike zone: x is 0 and y is the bottom edge height plus half the zone height.
	/// </summary>
	public static Vector2 GetStrikeZoneCenter() {
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		Vector2 zoneCenter = new Vector3(0, zoneDistanc + zoneHeight * 0.5f);

		return zoneCenter;
	}
	


	/// <summary>
	/// Classifies x against ±0.525 × the zone width; bLeft swaps left and right. Example: width 0.6
	/// gives a threshold of 0.315. A value exactly at ±threshold is neither beyond it nor strictly
	/// inside, so it falls to the last branch.
	/// </summary>
	static public BALL_POS GetHutSwingType(float fX, bool bLeft) {
		float fStrikeZoneWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		fStrikeZoneWidth *= 0.525f;
		
		if(fX > fStrikeZoneWidth) {
			if(bLeft)
				return BALL_POS.eBP_LEFT;
			return BALL_POS.eBP_RIGHT;
		}
		
		if(fX > -fStrikeZoneWidth && fX < fStrikeZoneWidth) {
			return BALL_POS.eBP_CENTER;
		}
		
		if(bLeft)
			return BALL_POS.eBP_RIGHT;
		return BALL_POS.eBP_LEFT;
	}

	// 캐쳐 존나누는 수
	static int GetCatcherMotionNo(int xIndex, int yIndex) {
		// Numbers the 3×3 cells from 1 at the top of column 2. Along a row, numbers grow as the
		// column index falls, and they grow by three per row downward, so the bottom of column 0
		// is 9. Indexes outside 0–2 give 0.
		switch(xIndex) {
		case 0:
			switch(yIndex) {
			case 0: return 9;
			case 1: return 6;
			case 2: return 3;
			}
			break;

		case 1:
			switch(yIndex) {
			case 0: return 8;
			case 1: return 5;
			case 2: return 2;
			}
			break;

		case 2:
			switch(yIndex) {
			case 0: return 7;
			case 1: return 4;
			case 2: return 1;
			}
			break;
		}

		return 0;
	}

	// 캐쳐 모션 계산
	public static PLAYER_MOTION_TYPE CalcCatcherMotionType(Vector3 Pos) {
		// Chooses the catcher's catch motion from the ball position on a grid 1.4 times the strike
		// zone's size. The column works as in BatterAI_GetGuessPosition but uses the enlarged
		// width. Rows are measured from the unenlarged zone centre using the enlarged cell height.
		float zoneWidth		= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float zoneHeight	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float zoneDistanc	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		Vector2 zoneCenter	= new Vector3(0, zoneDistanc + zoneHeight * 0.5f);

		// Example: width 0.6 becomes 0.84 with cells 0.28 wide. x = 0.3 gives (0.3 + 0.42) / 0.28
		// ≈ 2.57, so column 2; at the centre row that maps to motion 4.
		zoneWidth			*= 1.4f;
		zoneHeight			*= 1.4f;

		float sectorWidth	=  zoneWidth / 3f;
		float sectorHeight	= zoneHeight / 3f;

		float tmpx			= Pos.x + zoneWidth * 0.5f;
		int startXIndex		= (int)(tmpx / sectorWidth);
		int startYIndex		= 0;
		if(startXIndex > 2) {
			startXIndex		= 2;
		}
		else if(startXIndex < 0) {
			startXIndex		= 0;
		}

		float tmpy			= Pos.y - zoneCenter.y;
		if(tmpy > 0) {
			if(tmpy > sectorHeight * 0.5f) {
				startYIndex		= 2;
			} 
			else {
				startYIndex		= 1;
			}
		}
		else {
			if(Utility.FABS(tmpy) > sectorHeight * 0.5f) {
				startYIndex		= 0;
			}
			else {
				startYIndex		= 1;
			}
		}

		switch(GetCatcherMotionNo(startXIndex, startYIndex)) {
		case 1:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA;
		case 2:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA;
		case 3:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA;
		case 4:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA;
		case 5:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA;
		case 6:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA;
		case 7:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA;
		case 8:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA;
		case 9:	return PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA;
		case 10:return PLAYER_MOTION_TYPE.ePMT_C_CATCH10_CA;
		case 11:return PLAYER_MOTION_TYPE.ePMT_C_CATCH11_CA;
		case 12:return PLAYER_MOTION_TYPE.ePMT_C_CATCH12_CA;
		case 13:return PLAYER_MOTION_TYPE.ePMT_C_CATCH13_CA;
		case 14:return PLAYER_MOTION_TYPE.ePMT_C_CATCH14_CA;
		case 15:return PLAYER_MOTION_TYPE.ePMT_C_CATCH15_CA;
		case 16:return PLAYER_MOTION_TYPE.ePMT_C_CATCH16_CA;
		case 17:return PLAYER_MOTION_TYPE.ePMT_C_CATCH17_CA;
		}
		return PLAYER_MOTION_TYPE.ePMT_NONE;
	}

	// 투수 레디타입에 따른 비율값을 계산해준다.
	public static float GetPitchReleaseAccelValue(ushort pitcherControl) {
		// Interpolates from the eRD_COTROL_RELEASE_ACCEL_40 value at control 40 to the ACCEL_100
		// value at control 150, clamped at both ends.
		float MacControlValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_40);
		float MinControlValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_100);
		return Mathf.Lerp( MacControlValue, MinControlValue, ((float)pitcherControl - GameRule.g_fMinStatPoint) /  (GameRule.g_fMaxStatPoint - GameRule.g_fMinStatPoint));
	}

	// 투수 컨트롤에 따른 비율값을 계산해 준다.
	public static float GetPitchReleaseSize(ushort pitcherControl) {
		// Scatter size by control: control 40 gives SIZE_MAX and control 150 gives SIZE_MIN, so
		// better control narrows the scatter. The interpolation is clamped.
		float MinControlValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN);
		float MaxControlValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
		return Mathf.Lerp( MaxControlValue, MinControlValue, ((float)pitcherControl - GameRule.g_fMinStatPoint) /  (GameRule.g_fMaxStatPoint - GameRule.g_fMinStatPoint));
	}

	/// <summary>
	/// Auto-tracking target: a random point in a square of half-size halfSize around PitchPos. The
	/// two inside types use fixed config half-sizes. Outside the extended box, the half-size
	/// interpolates by the contact stat over 40–150. Any other type leaves halfSize at 0 and
	/// returns PitchPos itself.
	/// </summary>
	public static Vector2 GetAutoTrackingPos( float contact, Vector2 PitchPos, AUTO_TRACKING_TYPE ATType) {
		float halfSize = 0.0f;
		switch(ATType) {
			case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX:
				halfSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX);
				break;

			case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX:
				halfSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT);
				break;

			case AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX:
			{
				GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;
				float fTime = (contact - g_fMinStatPoint) / (g_fMaxStatPoint - g_fMinStatPoint);
				
				float fMax = pGameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MAX);
				float fMin = pGameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MIN);

				halfSize = Mathf.Lerp(fMin, fMax, fTime);

			}
				break;
		}

		Vector2 rv = Vector2.zero;

		rv.x = UnityEngine.Random.Range( PitchPos.x - halfSize, PitchPos.x + halfSize);
		rv.y = UnityEngine.Random.Range( PitchPos.y - halfSize, PitchPos.y + halfSize);

		return rv;
	}

	/// <summary>
	/// Auto-tracking move speed, interpolated by the contact stat between the MIN value at 40 and
	/// the MAX value at 150.
	/// </summary>
	public static float GetAutoTrackingSpeed(float contact) { 
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		float fTime = (contact - g_fMinStatPoint) / (g_fMaxStatPoint - g_fMinStatPoint);

		float fMax = pGameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MAX);
		float fMin = pGameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MIN);
		

		return Mathf.Lerp(fMin, fMax, fTime);
	}

	/// <summary>
	/// eBPH_LTLH and eBPH_LTRH count as left-throwing; all other values count as right-throwing.
	/// </summary>
	public static bool IsLeftThrow(BPLAYER_HAND bHand) {
		if(bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_LTRH) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// eBPH_LTLH and eBPH_RTLH count as left-hitting. Switch hands return false here, which is why
	/// CreateBatterBasic tests IsSwitchHit first.
	/// </summary>
	public static bool IsLeftHit(BPLAYER_HAND bHand) {
		if(bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_RTLH) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// eBPH_LTBH and eBPH_RTBH are the switch-hitting hands.
	/// </summary>
	public static bool IsSwitchHit(BPLAYER_HAND bHand) {
		if(bHand == BPLAYER_HAND.eBPH_LTBH || bHand == BPLAYER_HAND.eBPH_RTBH) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Uniform stat bonus for a stat category. A teamID of 0, the only unsigned value ≤ 0, returns
	/// 0. For the user's team, it scans equipped items for a uniform in the HOME slot at home or
	/// the AWAY slot otherwise. For the opponent, only Battle mode applies, using
	/// g_OpponentUniformItemID.
	/// </summary>
	public static uint GetUniformItemStat(uint teamID, ItemStat.E_STAT_CATEGORY statCategory, bool bMyTeam) {
		if( teamID <= 0 ) return 0;

		BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		if(bMyTeam) {
			bool bHome = false;
			if(GlobalData.m_PlayData.IsMyHome && bMyTeam) {
				bHome = true;
			}

			List<InvenData> listDatas = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
			foreach(InvenData inven in listDatas) {
				ItemInfo itemInfo = null;
				if( false == tbl.FindFromTBL((uint)inven.ItemUID, out itemInfo) ) {
					Debug.LogError( "GetUniformID BItemTBL ID not Exist!! ID : " + inven.ItemUID );
					return 0;
				}


				if(itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM && itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM) {
					if(false == bHome) {
						// ItemEquipSlot is the ITEM_SLOT_TYPE it is equipped in (the mailbox's side: HOME 1, AWAY 2).
						if(inven.ItemEquipSlot == (int)ITEM_SLOT_TYPE.AWAY) {
							// Only the first three stat entries are read, so arrStat must hold at
							// least three. A uniform without the category does not end the scan,
							// so later items are still checked.
							for(int i=0; i<3; i++) {
								if(itemInfo.arrStat[i].StatCategory == statCategory) {
									return (uint)itemInfo.arrStat[i].StatValue;
								}
							}
						}
					}
					else {
						if(inven.ItemEquipSlot == (int)ITEM_SLOT_TYPE.HOME) {
							for(int i=0; i<3; i++) {
								if(itemInfo.arrStat[i].StatCategory == statCategory) {
									return (uint)itemInfo.arrStat[i].StatValue;
								}
							}
						}
					}
				}
			}
		} 
		else {
			if(GlobalData.m_PlayData.mode == E_GAME_MODE.Battle) {
				if(GlobalData.g_OpponentUniformItemID == 0)
					return 0;

				ItemInfo itemInfo = null;
				if( false == tbl.FindFromTBL(GlobalData.g_OpponentUniformItemID, out itemInfo) ) {
					Debug.LogError( "GetUniformID BItemTBL ID not Exist!! ID : " + GlobalData.g_OpponentUniformItemID );
					return 0;
				}

				if(itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM && itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM) {
					for(int i=0; i<3; i++) {
						if(itemInfo.arrStat[i].StatCategory == statCategory) {
							return (uint)itemInfo.arrStat[i].StatValue;
						}
					}
				}


			}
		}

		return 0;
	}
	
	/// <summary>
	/// The user's team takes the equipped uniform through GetUniformID. Opponents get the home or
	/// away uniform from the team row for nTeamUID, or 0 when that row is missing.
	/// </summary>
	public static uint GetUniformIDEx( TEAM_TYPE eTeamType, bool bMyTeam, uint nTeamUID ) {
		if( bMyTeam ) {
			return GetUniformID( eTeamType == TEAM_TYPE.eTT_HOME ? true : false );
		}

		// 상대일 경우 팀 uid 받아옴.
		BTeamTBL TeamTbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam Team = null;
		if( false == TeamTbl.FindFromTBL((uint)nTeamUID, out Team) ) {
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID );
			return 0;
		}

		return eTeamType == TEAM_TYPE.eTT_HOME ? Team.m_HomeUniform : Team.m_AwayUniform;
	}

	/// <summary>
	/// Returns the EffectValue of the first equipped uniform item in the HOME or AWAY slot that
	/// matches bHome. Any equipped item missing from the item table returns 0 at once.
	/// </summary>
	public static uint GetUniformID(bool bHome) {
		List<InvenData> listDatas = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		foreach(InvenData inven in listDatas) {
			ItemInfo itemInfo = null;
			if( false == tbl.FindFromTBL((uint)inven.ItemUID, out itemInfo) ) {
				Debug.LogError( "GetUniformID BItemTBL ID not Exist!! ID : " + inven.ItemUID );
				return 0;
			}

			if(itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM && itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM) {
				if(false == bHome) {
					if(inven.ItemEquipSlot == (int)ITEM_SLOT_TYPE.AWAY) {
						return itemInfo.EffectValue;
					}
				}
				else {
					if(inven.ItemEquipSlot == (int)ITEM_SLOT_TYPE.HOME) {
						return itemInfo.EffectValue;
					}
				}
			}
		}

		BTeamTBL TeamTbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam Team = null;
		if( false == TeamTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID, out Team) ) {
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID );
			return 0;
		}

		// The team-table fallback is returned only if an equipped batter card exists at slot index
		// 3; otherwise the method logs and returns 0.
		PlayerCard batter = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 3 );
		if(batter == null) {
			Debug.LogError("player data null!!" );
			return 0;
		}

		return bHome ? Team.m_HomeUniform : Team.m_AwayUniform;
	}


	/// <summary>
	/// The four AI_STATUS chase states: fly, middle, ground and follow.
	/// </summary>
	public static bool IsBallTrace(AI_STATUS aiStatus) {
		if(aiStatus == AI_STATUS.eAS_FLY_TRACE ||
			aiStatus == AI_STATUS.eAS_MIDDLE_TRACE ||
			aiStatus == AI_STATUS.eAS_GROUND_TRACE ||
			aiStatus == AI_STATUS.eAS_FOLLOW_TRACE)
			return true;

		return false;
	}

	/// <summary>
	/// The ten AI_STATUS2 chase states: three fly heights, ground, middle, follow, and the diving
	/// and jump chases with their failure variants.
	/// </summary>
	public static bool IsBallTrace(AI_STATUS2 aiStatus) {
		if(aiStatus == AI_STATUS2.eAS2_FLY_OVER_TRACE ||
			aiStatus == AI_STATUS2.eAS2_FLY_MIDDLE_TRACE ||
			aiStatus == AI_STATUS2.eAS2_FLY_UNDER_TRACE ||
			aiStatus == AI_STATUS2.eAS2_GROUND_TRACE ||
			aiStatus == AI_STATUS2.eAS2_MIDDLE_TRACE ||
			aiStatus == AI_STATUS2.eAS2_FOLLOW_TRACE ||
			aiStatus == AI_STATUS2.eAS2_DIVING_TRACE ||
			aiStatus == AI_STATUS2.eAS2_DIVING_FAIL_TRACE ||
			aiStatus == AI_STATUS2.eAS2_JUMP_TRACE ||
			aiStatus == AI_STATUS2.eAS2_JUMP_FAIL_TRACE)
			return true;

		return false;
	}

	// 베이스수비 관련
	public static bool IsBasePlayer(AIBASE_PLAYER_ROLE aiBaseRole) {
		// True for players covering first, second, third or home.
		if(aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE ||
			aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
			aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
			aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
			return true;

		return false;
	}

	/// <summary>
	/// Foul decision based on the ball's first impact. A ball that clears the fence on its first
	/// impact returns false, as the existing check says. Otherwise a test point is built and
	/// checked against the foul lines.
	/// </summary>
	public static bool CheckFoulBall() {
		float fLH			= GlobalData.GetBallPhysic().GetLHDegree();
		BallBounceItem2 b	= GlobalData.GetBallPhysic().GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		Vector3 lastImpactPos = b.GetImpactPos();

		// 펜스를 넘어서고 덕아웃 바깥쪽이라면 홈런
		BALL_PHYSICS_STATUS ePhysics = BALL_PHYSICS_STATUS.eBPS_NONE;
		if(GlobalData.GetBallPhysic().IsOverFence(out ePhysics) && ePhysics == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) return false;


		Vector3 startPos	= Vector3.zero;
		Vector3 endPos		= lastImpactPos;
		// If the first impact lies closer to the origin than h = 27.432 units, the test point is
		// pushed out to h units from the bounce's start position, toward the impact. Short balls
		// are then judged by where their path heads; otherwise the impact point itself is used.
		float h				= 9.144f * 3.0f;
		float dis			= Vector3.Distance(startPos,endPos);
		if(dis < h) {
			startPos = endPos - b.m_v3StartPos;
			startPos.Normalize();
			startPos			*= h;
			startPos			+= b.m_v3StartPos;
		}
		else startPos = endPos;

		// 파울라인 안쪽이면 페어
		if(Utility.FABS(startPos.x) < startPos.z && fLH > -45.0f && fLH < 90.0f) return false;


		// Reaching here means the test point failed the fair test: |x| < z, which keeps it between
		// the two 45° lines either side of the +z axis, together with a launch angle strictly
		// between -45° and 90°.
		return true;
	}

	/// <summary>
	/// Returns a random card whose player row passes the filters; 0 means no filter. Positions
	/// below 100 must match the main position exactly. Group codes: 100 all fielders (0, 2–9), 101
	/// infield (0, 2–6), 102 outfield (0, 7–9), 103 starting pitchers by sub-position, 104 relief
	/// or closing pitchers. Other codes of 100 or more let every card through.
	/// </summary>
	public static BPlayerCard FilterPlayerCard(Dictionary<BPlayerCard, BPlayer> dicPlayerData, ushort usYear, ushort usTeam, ushort usPosition) {
		List<BPlayerCard> listFiltered = new List<BPlayerCard>();

		foreach(KeyValuePair<BPlayerCard, BPlayer> item in dicPlayerData) {
			if(usYear != 0 && item.Value.m_Year != usYear) continue;
			if(usTeam != 0 && item.Value.m_TeamNo != (byte)usTeam) continue;

			if(usPosition != 0) {
				ushort usMainPosition = (ushort)item.Value.m_MainPosition;

				if(usPosition < 100) {
					if(usMainPosition != usPosition) continue;
				}
				else {
					switch(usPosition) {
					case 100:	// 야수 전체
						if(Array.IndexOf(new ushort[]{0, 2, 3, 4, 5, 6, 7, 8, 9}, usMainPosition) < 0) continue;
						break;
					case 101:	// 내야수
						if(Array.IndexOf(new ushort[]{0, 2, 3, 4, 5, 6}, usMainPosition) < 0) continue;
						break;
					case 102:	// 외야수
						if(Array.IndexOf(new ushort[]{0, 7, 8, 9}, usMainPosition) < 0) continue;
						break;
					case 103:	// 선발 투수
						if(false == (item.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER && item.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SPITCHER)) continue;
						break;
					case 104:	// 계투, 마무리 투수
						if(false == (item.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER &&
							(item.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_RPITCHER || item.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_CPITCHER))) continue;
						break;
					}
				}
			}

			listFiltered.Add(item.Key);
		}

		if(listFiltered.Count == 0) return null;
		if(listFiltered.Count == 1) return listFiltered[0];

		// Picks uniformly from the filtered list by casting a float draw in 0..Count to int.
		return listFiltered[(int)UnityEngine.Random.Range(0.0f, (float)listFiltered.Count)];
	}

	/// <summary>
	/// Korean display label for card kinds 1 to 6; any other kind gives "-".
	/// </summary>
	public static string GetCardKindStringKR(uint uiKind) {
		switch(uiKind) {
		case 1:	return "베이직";
		case 2:	return "레귤러";
		case 3:	return "스타";
		case 4:	return "골든";
		case 5:	return "레젼드";
		case 6:	return "커리어하이";
		}

		return "-";
	}

	/// <summary>
	/// Combines the base and added stat, applies the item bonus as an integer percentage
	/// (truncated), scales by the condition rate, and clamps to 40–150. Example: base 80, add 10
	/// and item 15 give 90 + 1350 / 100 = 103. With the default eBPCS_MAX the rate is 1.0, giving
	/// 103.00001.
	/// </summary>
	public static float CalcStat(int nBase, int nAdd, int nItemStat = 0, int nCondition = (int)BPLAYER_CONDITION_STATE.eBPCS_MAX) {
		int nStat = nBase + nAdd;
		int nItemAdd = nStat * nItemStat / 100;
		float fResult = nStat + nItemAdd;

		float fConditionRate = 0.0f;
		switch((BPLAYER_CONDITION_STATE)nCondition) {
		case BPLAYER_CONDITION_STATE.eBPCS_WORST:
			fConditionRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_BAD:
			fConditionRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
			fConditionRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
			fConditionRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_BEST:
			fConditionRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);
			break;
		case BPLAYER_CONDITION_STATE.eBPCS_MAX:
			fConditionRate = 1.0f;
			break;
		}

		fResult *= fConditionRate;
		// An unlisted condition value leaves the rate at 0, so the result clamps up to 40.
		fResult += 0.00001f;

		if(fResult > g_fMaxStatPoint) fResult = g_fMaxStatPoint;
		if(fResult < g_fMinStatPoint) fResult = g_fMinStatPoint;

		return fResult;
	}

	/// <summary>
	/// Scales a batter stat by a stamina tier rate from config. Tiers start at 0.81, 0.61, 0.41 and
	/// 0.21, with everything lower in the fifth tier, and the result is clamped to 40–150. Example:
	/// stamina 0.7 uses the 2ND rate; with 0.9 and stat 100 it gives 90.
	/// </summary>
	public static float CalcBatterStaminaStat(float stat, float stamina) {
		float fRate = 0.0f;
		if(stamina >= 0.81f) {
			fRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_1ST);
		}
		else if(stamina >= 0.61f) {
			fRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_2ND);
		}
		else if(stamina >= 0.41f) {
			fRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_3RD);
		}
		else if(stamina >= 0.21f) {
			fRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_4TH);
		}
		else {
			fRate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_5TH);
		}

		float fResult = stat * fRate;
		if(fResult < g_fMinStatPoint) fResult = g_fMinStatPoint;
		if(fResult > g_fMaxStatPoint) fResult = g_fMaxStatPoint;

		return fResult;
	}

	/// <summary>
	/// Pitch start offset, interpolated between the row's 40 and 100 columns by (value − 40) / 60.
	/// Mathf.Lerp clamps, so values above 100 give the 100 column. A missing row logs and returns
	/// the zero vector.
	/// </summary>
	public static Vector2 GetPitchStartPosValue(int ballID, float ballPitchValue) {
		Vector2 rv = Vector2.zero;

		BPlayerStatePitcherPitchTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
		BPlayerStatePitcherPitch Tdata = null;
		if( false == tbl.FindFromTBL((uint)ballID, out Tdata) ) {
			Debug.LogError( "GetPitchStartPosValue, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballID );
			return rv;
		}

		rv.x = Mathf.Lerp(Tdata.m_PitchStartX40, Tdata.m_PitchStartX100, (ballPitchValue - g_fMinStatPoint) / 60.0f);
		rv.y = Mathf.Lerp(Tdata.m_PitchStartY40, Tdata.m_PitchStartY100, (ballPitchValue - g_fMinStatPoint) / 60.0f);

		return rv;
	}

	/// <summary>
	/// Builds a card from explicit IDs after clearing it. When nSkillID is given, it must hold at
	/// least four entries, one for each skill slot; a null array skips skill setup.
	/// </summary>
	public static PlayerCard BuildNewPlayerCard(int nNewTeamUID, int nNewPlayerUID, int nNewPlayerCardUID, BPLAYER_DEF_POSITION eDefPosition, BPLAYER_DEF_POSITION eCurrentPosition, int nNewBattingOrder = 0, int[] nSkillID = null) {
		PlayerCard newCard = new PlayerCard();
		newCard.Clear();
		newCard.SetCardID((uint)nNewPlayerCardUID);
		newCard.SetPlayerID((uint)nNewPlayerUID);
		newCard.SetBattingOrder(nNewBattingOrder);
		newCard.SetDefensePosition((int)eDefPosition);
		newCard.SetTeamID((uint)nNewTeamUID);
		newCard.SetCurrGameDefensePosition((int)eCurrentPosition);

		PlayerCardSkillManager skillManager = newCard.GetSkillManager();
		if(nSkillID != null) {
			for(int i = 0; i < 4; i++) {
				skillManager.InitSkill(i, nSkillID[i]);
			}
		}

		return newCard;
	}

	/// <summary>
	/// Card from the card table. nPlayerUID is both the table key and the card ID, and the player
	/// ID comes from the row's m_PlayerUID. A missing row logs and returns null.
	/// </summary>
	public static PlayerCard BuildNewPlayerCard(uint nTeamUID, uint nPlayerUID, int nOrder, int nSlotType, int nDefPosition) {
		BPlayerCardTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard Tdata = null;
		if( false == tbl.FindFromTBL(nPlayerUID, out Tdata) ) {
			Debug.LogError( "BPlayerCardTBL ID not Exist!! ID : " + nPlayerUID );
			return null;
		}

		PlayerCard newCard = new PlayerCard();
		newCard.SetCardID(nPlayerUID);
		newCard.SetPlayerID(Tdata.m_PlayerUID);
		newCard.SetCardType(nSlotType);
		newCard.SetBattingOrder(nOrder);
		newCard.SetDefensePosition(nDefPosition);
		newCard.SetTeamID(nTeamUID);

		return newCard;
	}

	/// <summary>
	/// True only when the simulator view type is 0 and the active game manager is the game-manager
	/// class; false when there is no manager.
	/// </summary>
	public static bool CheckMissionStatus() {
		if(GlobalData.m_PlayData.AIsimulator.m_eViewType == 0) {
			MonoBehaviourExtend manager = GlobalData.GetGameManager();
			if(manager != null && manager.GetClassType() == (int)eClassType.eCT_GAMEMANAGER) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Looks up the compare value for the grade difference, batter minus pitcher: grades 5 and 3
	/// give the value for +2.
	/// </summary>
	public static float CalcGradeGapRate(int nBatterGrade, int nPitcherGrade) {
		float fRate = GlobalData.GetLevelManager().m_HitCompareManager.GetGradeCompareValue(nBatterGrade - nPitcherGrade);
		return fRate;
	}

	// 타구 낙하 지점과 가까운 순으로 정렬
	public static AIPlayer[] _GetList2Distance(AIPlayer[] list) {
		// Sorts the players by ground distance to the first impact point and returns a new array.
		// When the hit ball or its physics component is missing, the input array itself is
		// returned unsorted.
		GameObject ballObj = GlobalData.GetSMHitBall();
		if(null != ballObj) {
			BallPhysics3 ballPhysics = ballObj.GetComponent<BallPhysics3>();
			if(null != ballPhysics) {
				Vector3 impactPos = ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				float[] distances = new float[list.Length];
				int[] indices = new int[list.Length];

				for(int i = 0; i < list.Length; ++i) {
					Vector3 playerPos = list[i].GetGameObject().transform.position;
					// Both heights are flattened to 0.2, so only the horizontal distance counts.
					// Array.Sort with keys and items reorders indices in step with the distances.
					impactPos.y = 0.2f;
					playerPos.y = 0.2f;
					indices[i] = i;
					distances[i] = Vector3.Distance(impactPos, playerPos);
				}

				Array.Sort<float, int>(distances, indices);

				AIPlayer[] sortedList = new AIPlayer[list.Length];
				for(int i = 0; i < sortedList.Length; ++i) {
					sortedList[i] = list[indices[i]];
				}

				return sortedList;
			}
		}

		return list;
	}
}
