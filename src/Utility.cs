/*
 * Static helpers for a baseball game, grouped by job. Some turn table rows, enum values and raw
 * stats into display strings, texture paths, colours, letter grades and card kinds. Some build
 * pitch splines by blending two point sets. Some average player-card stats into team ratings.
 * Others clear NGUI lists, draw score digits and dress the locker room. Most lookups need
 * GlobalData's tables and level manager to be loaded first. Card stats are always read by calling
 * CheckBattleModeMyTeam and passing its result to BPlayerCardBaseInfo.initialize. The only shared
 * mutable state is the timing pair and the lazily filled material cache.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;

public class Utility
{
	/// <summary>
	/// Start timestamp shared by BeginTime and EndTime. Because it is a single static, only one
	/// measurement can be open at a time, and a second BeginTime discards the first.
	/// </summary>
	static float m_BeginTime = 0;
	/// <summary>
	/// Label recorded by the latest BeginTime call; each new call overwrites it.
	/// </summary>
	static string m_ID;

	/// <summary>
	/// Cache filled on the first SetPositionMat call. Slots 0 to 6 hold the S, A, B, C, D, E and F
	/// materials in that order, and the cache is never reset afterwards.
	/// </summary>
	static Material[] DetailGroup_PositionLevelMaterial;

	public Utility()
	{

	}

	/// <summary>
	/// Application.Quit has no effect when running inside the Unity Editor, so this only ends a
	/// built player.
	/// </summary>
	public static void ApplicationQiut()
	{
		Application.Quit();
	}

	public static void BeginTime(string ID)
	{
		// realtimeSinceStartup ignores Time.timeScale, so the measured span stays in wall-clock
		// seconds even while the game is paused or slowed.
		m_BeginTime = Time.realtimeSinceStartup;
		m_ID = ID;
	}

	public static void EndTime()
	{
		// Elapsed seconds since the most recent BeginTime; calling this without a prior BeginTime
		// measures from the start of the application, since m_BeginTime starts at 0.
		float endTime = Time.realtimeSinceStartup - m_BeginTime;
	}

	/** Vector2 Angle */
	public static float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		/// 계산 벡터
		Vector2 vector = pos2 - pos1;
		/// 기준 벡터
		Vector2 baseVector = new Vector2(1f, 0f);
		
		/// 각도
		float angle = Vector2.Angle(vector, baseVector);
		// Vector2.Angle alone is unsigned (0 to 180). Both vectors widen to Vector3 with z = 0, so
		// the cross product's z equals -vector.y; a positive z means the target lies below pos1
		// and the angle is reflected to give a counter-clockwise 0–360 result. Example: pos1 (0,0)
		// and pos2 (0,-1) give Angle 90 and cross z 1, so 270 is returned.
		if (Vector3.Cross(vector, baseVector).z > 0) {
			angle = 360 - angle;
		}
		return angle;
	}

	/// <summary>
	/// Copies sourceData into splineData, moving the start to the throw position and fading that
	/// shift out along z. splineData must be at least as long as sourceData, and sourceData must
	/// hold at least one point. v3ThrowPos is a struct passed by value, so the mirroring below does
	/// not reach the caller.
	/// </summary>
	static void AdjustSlpineThrowPos(Vector3 v3ThrowPos, Vector3[] splineData, Vector3[] sourceData)
	{
		// Mirrors the throw position on x before it is compared with the source points.
		v3ThrowPos.x *= -1f;

		Vector3 v3Temp = sourceData[0];

		// Offsets from the first source point to the mirrored throw position; z is left alone, so
		// the first point keeps its source depth.
		float fAdjustY = v3ThrowPos.y - v3Temp.y;
		float fAdjustX = v3ThrowPos.x - v3Temp.x;

		v3Temp.x = v3ThrowPos.x;
		v3Temp.y = v3ThrowPos.y;

		splineData[0] = v3Temp;

		float fAdjustValueX = 0f;
		float fAdjustValueY = 0f;
		for(int i=1; i<sourceData.Length; ++i)
		{
			v3Temp = sourceData[i];

			// The offset shrinks linearly with z. Mathf.Lerp clamps t to 0..1, so points with z ≤
			// 1 get the full offset and points with z ≥ 19.44 get none. Example: fAdjustX 0.5 at z
			// 10.22 gives t 0.5 and an x shift of 0.25.
			fAdjustValueX = Mathf.Lerp(fAdjustX, 0f, (v3Temp.z - 1) / 18.44f);
			fAdjustValueY = Mathf.Lerp(fAdjustY, 0f, (v3Temp.z - 1) / 18.44f);

			splineData[i] = new Vector3(sourceData[i].x + fAdjustValueX, sourceData[i].y + fAdjustValueY, sourceData[i].z);
		}
	}

	/// <summary>
	/// Builds a spline that starts at the throw position. SPMin and SPMax are each shifted toward
	/// that start on their own, then blended point by point with fRatio. ballData.count sets the
	/// array sizes, and AdjustSlpineThrowPos walks the full source arrays, so SPMin and SPMax must
	/// not be longer than count.
	/// </summary>
	public static Spline BuildSplinePoint2(Vector3 v3ThrowPos, BALLDATA ballData, float fRatio)
	{
		int nCount = ballData.count;
		Vector3[] aSplineData = new Vector3[nCount];
		Vector3[] adjustData1 = new Vector3[nCount];
		Vector3[] adjustData2 = new Vector3[nCount];

		AdjustSlpineThrowPos(v3ThrowPos, adjustData1, ballData.SPMin);
		AdjustSlpineThrowPos(v3ThrowPos, adjustData2, ballData.SPMax);

		for(int i=0; i<nCount; ++i)
		{
			// Vector3.Lerp clamps fRatio to 0..1: 0 yields the adjusted minimum path, 1 the
			// adjusted maximum, and 0.5 the midpoint of each pair.
			aSplineData[i] = Vector3.Lerp(adjustData1[i], adjustData2[i], fRatio);
		}

		Spline aSpline = new Spline();
		aSpline.Initialize(nCount, aSplineData);

		aSplineData = null;
		adjustData1 = null;
		adjustData2 = null;

		return aSpline;
	}

	/// <summary>
	/// Same blend as BuildSplinePoint2 but with no throw-position shift. It reads exactly count
	/// entries of SPMin and SPMax, so both need at least that many points.
	/// </summary>
	public static Spline BuildSplinePoint(BALLDATA ballData, float fRatio)
	{
		int nCount = ballData.count;
		Vector3[] aSplineData = new Vector3[nCount];
		for(int i=0; i<nCount; ++i)
		{
			aSplineData[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i], fRatio);
		}

		Spline aSpline = new Spline();
		aSpline.Initialize(nCount, aSplineData);

		return aSpline;
	}

	/// <summary>
	/// Resolves a defensive-position enum to the English abbreviation stored in the position-ID
	/// table. It returns the literal "none" and logs an error when no row exists.
	/// </summary>
	public static string GetDefPositionString(BPLAYER_DEF_POSITION defPosition)
	{
		BPlayerPositionIdTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL;
		BPlayerPositionId info = null;

		// The table is keyed by the enum's value narrowed to a byte.
		if (tbl.FindFromTBL((byte)defPosition, out info) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + (byte)defPosition);
			return "none";
		}

		return info.m_EngPosition;
	}


	/// <summary>
	/// Maps a team UID to the team enum through the team table, returning eKT_NONE with an error
	/// log when the UID is unknown.
	/// </summary>
	public static KBO_TEAM GetTeamUID(UInt32 team)
	{
		BTeamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam teamInfo = null;

		if (tbl.FindFromTBL(team, out teamInfo) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + team);
			return KBO_TEAM.eKT_NONE;
		}
		else
		{
			// The cast happens before the subtraction, so a table team number of 1 becomes enum
			// value 0. Table numbers are therefore one above the enum ordinals.
			return (KBO_TEAM)teamInfo.m_Team - 1;
		}
	}

	/// <summary>
	/// Chooses which icon-name column of the player-team table to return for the requested size.
	/// Unknown UIDs log and return null.
	/// </summary>
	public static string GetTeamLogoInitial(UInt32 nTeamNo, TEAM_LOGO_SIZE iconSize)
	{
		BPlayerTeamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam teamInfo = null;

		if (false == tbl.FindFromTBL(nTeamNo, out teamInfo))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + nTeamNo);
			return null;
		}

		// Returned unchanged when iconSize matches none of the cases below.
		string sTeamLogoInitialName = "Initial_QuestionMark";
		switch (iconSize)
		{
			case TEAM_LOGO_SIZE.eTLS_I:
				sTeamLogoInitialName = teamInfo.m_NewIcon;
				break;
			case TEAM_LOGO_SIZE.eTLS_S:
				sTeamLogoInitialName = teamInfo.m_NewIcon_S;
				break;
			case TEAM_LOGO_SIZE.eTLS_M:
				sTeamLogoInitialName = teamInfo.m_NewIcon_M;
				break;
			case TEAM_LOGO_SIZE.eTLS_L:
				sTeamLogoInitialName = teamInfo.m_NewIcon_L;
				break;
			case TEAM_LOGO_SIZE.eTLS_AI_H:
				sTeamLogoInitialName = teamInfo.m_NewIcon_AI_Home;
				break;
			case TEAM_LOGO_SIZE.eTLS_AI_A:
				sTeamLogoInitialName = teamInfo.m_NewIcon_AI_Away;
				break;
			case TEAM_LOGO_SIZE.eTLS_CARDLOGO:
				sTeamLogoInitialName = teamInfo.m_PlayerCardLogo;
				break;
		}
		return sTeamLogoInitialName;
	}

	/// <summary>
	/// Finds the UID of a team within a team group. Out-of-range teams and missing group rows log
	/// an error and return 0.
	/// </summary>
	public static UInt32 GetTeamUID(TEAM_GROUP teamGroup, KBO_TEAM team, bool bSkipMyTeam = false)
	{
		// Both sentinel ends are rejected, so only real team ordinals reach the array index below.
		if (team <= KBO_TEAM.eKT_NONE || team >= KBO_TEAM.eKT_MAX)
		{
			Debug.LogError("GetTeamUID() not defined team uid" + team.ToString());
			return 0;
		}

		// With bSkipMyTeam set, a team that matches the player's own team resolves to the player's
		// stored UID, and the group table is not consulted.
		if (bSkipMyTeam && GetTeamUID(GlobalData.g_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID) == team)
		{
			return GlobalData.g_LevelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID;
		}
		
		BTeamGroupTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL;
		BTeamGroup teamInfo = null;

		if (false == tbl.FindFromTBL((int)teamGroup, out teamInfo))
		{
			Debug.LogError("BTeamGroupTBL ID not Exist!! ID : " + (int)teamGroup);
			return 0;
		}
		else
		{
			// m_TeamUID is indexed by the team enum's ordinal, so its entries must follow the enum
			// order.
			return teamInfo.m_TeamUID[(int)team];
		}
	}


	/// <summary>
	/// Only GameRule.IsLeftHit decides the result; every hand value it rejects reads as "R".
	/// </summary>
	public static string GetHitHandString(BPLAYER_HAND hand)
	{
		if (true == GameRule.IsLeftHit(hand))
		{
			return "L";
		}
		else
		{
			return "R";
		}
	}

	/// <summary>
	/// Same rule as the hitting variant, but decided by GameRule.IsLeftThrow.
	/// </summary>
	public static string GetThrowHandString(BPLAYER_HAND hand)
	{
		if (true == GameRule.IsLeftThrow(hand))
		{
			return "L";
		}
		else
		{
			return "R";
		}
	}

	/// <summary>
	/// Starter, reliever and closer sub-positions get two-letter tags; every other sub-position
	/// gives "none".
	/// </summary>
	public static string GetPitcherPositionString(BPLAYER_SUB_POSITION position)
	{
		switch (position)
		{
			case BPLAYER_SUB_POSITION.eBPP_SPITCHER:
				return "SP";

			case BPLAYER_SUB_POSITION.eBPP_RPITCHER:
				return "RP";

			case BPLAYER_SUB_POSITION.eBPP_CPITCHER:
				return "CP";

			default:
				return "none";
		}
	}

	/// <summary>
	/// Tells whether the position row with postionID allows playing the given defensive position. A
	/// zero ID returns false before any lookup, and a missing row logs and returns false.
	/// </summary>
	public static bool CheckPositionDefence(BPLAYER_DEF_POSITION position, UInt32 postionID)
	{
		if(postionID == 0)
		{
			return false;
		}
		
		BPlayerPositionTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_TBL) as BPlayerPositionTBL;
		BPlayerPosition posInfo = null;

		if (false == tbl.FindFromTBL(postionID, out posInfo))
		{
			Debug.LogError("CheckPositionDefence, BPlayerPositionTBL ID not Exist!! ID : " + postionID);
			return false;
		}
		
		switch (position)
		{
			// Designated hitter needs no fielding entry, so it passes for any row that exists.
			case BPLAYER_DEF_POSITION.eBPDP_DH:
				return true;
				
			// m_Position holds one flag per fielding spot in the order catcher, first, second,
			// third, shortstop, left, centre, right (indices 0 to 7). Any value above zero means
			// the spot is allowed.
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
				if(posInfo.m_Position[0] > 0)
				{
					return true;
				}
				break;
			
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
				if(posInfo.m_Position[1] > 0)
				{
					return true;
				}
				break;
				
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
				if(posInfo.m_Position[2] > 0)
				{
					return true;
				}
				break;
				
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
				if(posInfo.m_Position[3] > 0)
				{
					return true;
				}
				break;
				
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
				if(posInfo.m_Position[4] > 0)
				{
					return true;
				}
				break;
			
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
				if(posInfo.m_Position[5] > 0)
				{
					return true;
				}
				break;
				
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
				if(posInfo.m_Position[6] > 0)
				{
					return true;
				}
				break;
				
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
				if(posInfo.m_Position[7] > 0)
				{
					return true;
				}
				break;
				
			// Pitcher and any other position reach here and fall through to false.
			default:
				break;
		}
		
		
		return false;
	}

	/// <summary>
	/// Takes a raw int rather than the enum. Ordinals 0 to 9 and the two pitcher codes 100 and 101
	/// map to string-table entries, and everything else, including 10 to 99, returns the literal
	/// "None".
	/// </summary>
	public static string GetCardPositionName(int position)
	{
		switch (position)
		{
			case 0:		//	eBPDP_CATCHER
				return BCommonStringTBL.GetStringG(220013);
			case 1:		//	eBPDP_1STBASE
				return BCommonStringTBL.GetStringG(220022);
			case 2:		//	eBPDP_2STBASE
				return BCommonStringTBL.GetStringG(220021);
			case 3:		//	eBPDP_3STBASE
				return BCommonStringTBL.GetStringG(220014);
			case 4:		//	eBPDP_SSMAN
				return BCommonStringTBL.GetStringG(220015);
			case 5:		//	eBPDP_LFMAN
				return BCommonStringTBL.GetStringG(220016);
			case 6:		//	eBPDP_CFMAN
				return BCommonStringTBL.GetStringG(220018);
			case 7:		//	eBPDP_RFMAN
				return BCommonStringTBL.GetStringG(220019);
			case 8:		//	eBPDP_OUTFIELD
				return BCommonStringTBL.GetStringG(220017);
			case 9:		//	eBPDP_DH
				return BCommonStringTBL.GetStringG(220020);
			case 100:	//	eBPDP_PITCHER
				return BCommonStringTBL.GetStringG(220024);
			case 101:	//	eBPDP_PITCHER2
				return BCommonStringTBL.GetStringG(220023);

			default:
				return "None";
		}
	}

	/// <summary>
	/// Short-label counterpart to GetCardPositionName. It covers ordinals 0 to 12, which add
	/// grouped categories, plus 100 and 101.
	/// </summary>
	public static string GetCardPositionCompactName(int position)
	{
		switch (position)
		{
			case 0:		//	eBPDP_CATCHER
				return BCommonStringTBL.GetStringG(220025);
			case 1:		//	eBPDP_1STBASE
				return BCommonStringTBL.GetStringG(220026);
			case 2:		//	eBPDP_2STBASE
				return BCommonStringTBL.GetStringG(220027);
			case 3:		//	eBPDP_3STBASE
				return BCommonStringTBL.GetStringG(220028);
			case 4:		//	eBPDP_SSMAN
				return BCommonStringTBL.GetStringG(220029);
			case 5:		//	eBPDP_RFMAN
				return BCommonStringTBL.GetStringG(220030);
			case 6:		//	eBPDP_CFMAN
				return BCommonStringTBL.GetStringG(220031);
			case 7:		//	eBPDP_LFMAN
				return BCommonStringTBL.GetStringG(220032);
			case 8:		//	eBPDP_IF
				return BCommonStringTBL.GetStringG(220033);
			case 9:		//	eBPDP_OF
				return BCommonStringTBL.GetStringG(220034);
			case 10:	//	eBPDP_IFOF
				return BCommonStringTBL.GetStringG(220035);
			case 11:	//	eBPDP_Field
				return BCommonStringTBL.GetStringG(220036);
			case 12:	//	eBPDP_Others
				return BCommonStringTBL.GetStringG(220037);
			case 100:	//	eBPDP_PITCHER
				return BCommonStringTBL.GetStringG(220024);
			case 101:	//	eBPDP_PITCHER2
				return BCommonStringTBL.GetStringG(220676);

			default:
				return "None";
		}
	}

	/// <summary>
	/// Fills arrRand with a random permutation of 0..arrCount-1 by rejection sampling. Example for
	/// arrCount 3: a possible result is [2, 0, 1]. With arrCount 0 the array is empty and the loop
	/// never runs.
	/// </summary>
	public static void GetRandom(int arrCount, out int[] arrRand)
	{
		arrRand = new int[arrCount];
		bool[] arrFlag = new bool[arrCount];

		for (int i = 0; i < arrCount; i++)
		{
			arrFlag[i] = false;
		}

		// The integer overload of Random.Range excludes its maximum, so n is always a valid index.
		int n = UnityEngine.Random.Range(0, arrCount);

		for (int i = 0; i < arrRand.Length; i++)
		{
			// Redraws until an unused value appears. Later slots need more draws: the last slot
			// accepts only 1 in arrCount draws on average.
			while (arrFlag[n])
			{
				n = UnityEngine.Random.Range(0, arrRand.Length);
			}

			arrRand[i] = n;
			arrFlag[n] = true;
		}
	}

	/// <summary>
	/// The pitcher maps to its own AI role here. Designated hitter and any other value give
	/// eAPR_NONE.
	/// </summary>
	public static AIPLAYER_ROLE ConvertAIPlayerRole(BPLAYER_DEF_POSITION position)
	{
		switch (position)
		{
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
				return AIPLAYER_ROLE.eAPR_CATCHER;
			case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
				return AIPLAYER_ROLE.eAPR_PITCHER;
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
				return AIPLAYER_ROLE.eAPR_FBMAN;
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
				return AIPLAYER_ROLE.eAPR_SBMAN;
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
				return AIPLAYER_ROLE.eAPR_TBMAN;
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
				return AIPLAYER_ROLE.eAPR_SSMAN;
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
				return AIPLAYER_ROLE.eAPR_LFMAN;
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
				return AIPLAYER_ROLE.eAPR_CFMAN;
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
				return AIPLAYER_ROLE.eAPR_RFMAN;
			default:
				{
					return AIPLAYER_ROLE.eAPR_NONE;
				}
		}
	}

	/// <summary>
	/// Unlike ConvertAIPlayerRole, the pitcher is not mapped here; pitcher, designated hitter and
	/// others all return the eBPP_MAX sentinel.
	/// </summary>
	public static BPLAYER_POSITION ConvertAIPlayerPosition(BPLAYER_DEF_POSITION position)
	{
		switch (position)
		{
			case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
				return BPLAYER_POSITION.eBPP_CATCHER;
			case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
				return BPLAYER_POSITION.eBPP_1STBASE;
			case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
				return BPLAYER_POSITION.eBPP_2STBASE;
			case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
				return BPLAYER_POSITION.eBPP_3STBASE;
			case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
				return BPLAYER_POSITION.eBPP_SSMAN;
			case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
				return BPLAYER_POSITION.eBPP_LFMAN;
			case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
				return BPLAYER_POSITION.eBPP_CFMAN;
			case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
				return BPLAYER_POSITION.eBPP_RFMAN;
			default:
				{
					return BPLAYER_POSITION.eBPP_MAX;
				}
		}
	}

	/// <summary>
	/// Inverse of ConvertAIPlayerPosition for the eight fielders, so those round-trip unchanged.
	/// Anything else yields the eBPDP_BEST_MAX sentinel.
	/// </summary>
	public static BPLAYER_DEF_POSITION ConvertPlayerPosition(BPLAYER_POSITION position)
	{
		switch (position)
		{
			case BPLAYER_POSITION.eBPP_CATCHER:
				return BPLAYER_DEF_POSITION.eBPDP_CATCHER;
			case BPLAYER_POSITION.eBPP_1STBASE:
				return BPLAYER_DEF_POSITION.eBPDP_1STBASE;
			case BPLAYER_POSITION.eBPP_2STBASE:
				return BPLAYER_DEF_POSITION.eBPDP_2STBASE;
			case BPLAYER_POSITION.eBPP_3STBASE:
				return BPLAYER_DEF_POSITION.eBPDP_3STBASE;
			case BPLAYER_POSITION.eBPP_SSMAN:
				return BPLAYER_DEF_POSITION.eBPDP_SSMAN;
			case BPLAYER_POSITION.eBPP_LFMAN:
				return BPLAYER_DEF_POSITION.eBPDP_LFMAN;
			case BPLAYER_POSITION.eBPP_CFMAN:
				return BPLAYER_DEF_POSITION.eBPDP_CFMAN;
			case BPLAYER_POSITION.eBPP_RFMAN:
				return BPLAYER_DEF_POSITION.eBPDP_RFMAN;
			default:
				{
					return BPLAYER_DEF_POSITION.eBPDP_BEST_MAX;
				}
		}
	}

	/// <summary>
	/// Swaps a base-running order with its opposite: running to a base becomes returning to it, and
	/// back again. Running home maps to itself, and anything unlisted gives eABR_NONE.
	/// </summary>
	public static AI_BASE_RUNNING GetAsLookBase(AI_BASE_RUNNING lookBase)
	{
		switch (lookBase)
		{
			case AI_BASE_RUNNING.eABR_TO_1B:
				return AI_BASE_RUNNING.eABR_BACK_TO_1B;
			case AI_BASE_RUNNING.eABR_BACK_TO_1B:
				return AI_BASE_RUNNING.eABR_TO_1B;

			case AI_BASE_RUNNING.eABR_TO_2B:
				return AI_BASE_RUNNING.eABR_BACK_TO_2B;
			case AI_BASE_RUNNING.eABR_BACK_TO_2B:
				return AI_BASE_RUNNING.eABR_TO_2B;

			case AI_BASE_RUNNING.eABR_TO_3B:
				return AI_BASE_RUNNING.eABR_BACK_TO_3B;
			case AI_BASE_RUNNING.eABR_BACK_TO_3B:
				return AI_BASE_RUNNING.eABR_TO_3B;

			case AI_BASE_RUNNING.eABR_TO_HOME:
				return AI_BASE_RUNNING.eABR_TO_HOME;
		}

		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// Converts an advance toward base N+1 into a retreat to base N; for example, heading to third
	/// becomes going back to second. Heading to first and all retreat values give eABR_NONE.
	/// </summary>
	public static AI_BASE_RUNNING ConvertBackBase(AI_BASE_RUNNING lookBase)
	{
		switch (lookBase)
		{
			case AI_BASE_RUNNING.eABR_TO_2B:
				return AI_BASE_RUNNING.eABR_BACK_TO_1B;
			case AI_BASE_RUNNING.eABR_TO_3B:
				return AI_BASE_RUNNING.eABR_BACK_TO_2B;
			case AI_BASE_RUNNING.eABR_TO_HOME:
				return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		}

		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// Picks a y value of 1.5 or 2 from the distance band. The open bounds send 0, negative
	/// distances, exactly 25 and anything of 50 or more to the last branch.
	/// </summary>
	public static float CalcRandYValue(float fDist)
	{
		if ((0 < fDist) && (fDist < 25))
		{
			return 1.5f;
		}
		else if ((25 < fDist) && (fDist < 50))
		{
			// Random.Range(0, 9) yields integers 0 to 8, so 2 is returned with probability 2/9.
			if (UnityEngine.Random.Range(0, 9) < 2)
			{
				return 2f;
			}
			else
			{
				return 1.5f;
			}
		}
		else
		{
			// Here 1.5 has probability 5/9 and 2 has probability 4/9.
			if (UnityEngine.Random.Range(0, 9) < 5)
			{
				return 1.5f;
			}
			else
			{
				return 2f;
			}
		}
	}

	/// <summary>
	/// Inverse linear interpolation without clamping. Example: min 10, max 20 gives 0.5 for pos 15
	/// and 1.5 for pos 25. When min equals max the float division gives infinity or NaN rather than
	/// throwing.
	/// </summary>
	public static float Rate(float min, float max, float pos)
	{
		float range = max - min;
		float repos = (pos - min) / range;

		return repos;
	}

	/// <summary>
	/// Turns each two-character "^&amp;" marker in table text into the platform's newline sequence.
	/// </summary>
	public static string GetLinePeedText(string text)
	{
		return text.Replace("^&", Environment.NewLine);
	}

	public static bool CheckRandomPer100(float fValue )
	{
		// The float overload of Random.Range can return exactly 0, so without this early exit a 0%
		// chance could still succeed. Values of 100 or more always succeed, and negative values
		// never do.
		if( fValue == 0f )
			return false;
		
		if( UnityEngine.Random.Range(0f, 100f) <= fValue )
			return true;
		
		return false;
	}

	/// <summary>
	/// Plain absolute value written out by hand; it returns the same magnitude as Mathf.Abs for
	/// ordinary inputs.
	/// </summary>
	public static float FABS(float fValue)
	{
		float fTemp = (fValue >= 0) ? fValue : -fValue;

		return fTemp;
	}

	/// <summary>
	/// int.MinValue has no positive counterpart; negating it wraps in unchecked arithmetic, so it
	/// comes back unchanged.
	/// </summary>
	public static int ABS(int value)
	{
		int temp = (value >= 0) ? value : -value;
		return temp;
	}

	/// <summary>
	/// Validates a team name with a weighted length. Empty text and any character outside ASCII
	/// letters, digits and the precomposed Hangul syllable block are rejected. The total weight
	/// must not exceed 16.
	/// </summary>
	public static bool CheckTeamName(string text)
	{
		if( text.Length == 0 )
			return false;

		// ASCII letters and digits weigh 1 and Hangul syllables weigh 2. Example: 8 syllables
		// weigh 16 and pass, while 8 syllables plus one digit weigh 17 and fail.
		Byte checkSize = 0;
		for(int i=0; i< text.Length; ++i )
		{
			// A char compares as its UTF-16 code, so these ranges are code-point ranges.
			if( text[i] >= 65 && text[i] <= 90 )
			{
				// 영어 대문자 체크							
				checkSize += 1;
			}			
			else if( text[i] >= 97 && text[i] <= 122 )
			{
				// 영어 소문자 체크
				checkSize += 1;
			}
			else if( text[i] >= 48 && text[i] <= 57 )
			{
				// 숫자 체크
				checkSize += 1;
			}
			else if( text[i] >= 44032 && text[i] <= 55203 )
			{
				// 한글 체크 (국한문)
				checkSize += 2;
			}
			else
			// 특수문자 등
			{
				return false;
			}
		}
		
		if(checkSize > 16)
			return false;

		return true;
	}

	/// 팀레이트 계산 for 원정팀
	public static void CalcTeamRate(UInt32 teamUID, TeamRate teamRate)
	{
		// Builds a table-defined team's rating from its stored lineup. It sums raw card stats for
		// batters, starters and six relievers, then divides each sum by the number of stats added.
		// An unknown UID sets m_teamUID, logs and returns with the other rating fields untouched.
		BTeamTBL teamTBL = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BPlayerCardTBL cardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BTeam teamInfo = null;
		teamRate.m_teamUID = teamUID;
		
		if (teamTBL.FindFromTBL(teamRate.m_teamUID, out teamInfo) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamRate.m_teamUID);
			return;
		}

		// One base-info object is reinitialized for every card rather than allocated per player.
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

		teamRate.m_Batting		= 0.0f;
		teamRate.m_Pitching		= 0.0f;
		teamRate.m_Fielding		= 0.0f;
		teamRate.m_Running		= 0.0f;

		int batterCount			= 0;
		int pitchCount			= 0;

		// Each batter adds three batting stats, one running stat and three fielding stats. The
		// third fielding stat depends on the defensive position assigned to that lineup slot.
		for(int i=0; i<(int)BBATTER_LINEUP.eBBL_MAX; ++i)
		{
			baseInfo.initialize(teamInfo.m_StartingBatterLineUp[i], CheckBattleModeMyTeam(teamUID));

			teamRate.m_Batting		+= baseInfo.GetBatterContactL();
			teamRate.m_Batting		+= baseInfo.GetBatterContactR();
			teamRate.m_Batting		+= baseInfo.GetBatterPower();

			teamRate.m_Running		+= baseInfo.GetCommonSpeed();

			teamRate.m_Fielding		+= baseInfo.GetCommonDefence();
			teamRate.m_Fielding		+= baseInfo.GetCommonThrow();
			teamRate.m_Fielding		+= baseInfo.GetBatterPositionStat((BPLAYER_DEF_POSITION)teamInfo.m_BatterPosition[i]);

			++batterCount;
		}
		
		// 선발투수
		for(int i=0; i<(int)BPITCHER_LINEUP.eBPL_MAX; ++i)
		{
			baseInfo.initialize(teamInfo.m_StartingPitcher[i], CheckBattleModeMyTeam(teamUID));

			teamRate.m_Pitching		+= baseInfo.GetPitcherControl();
			teamRate.m_Pitching		+= baseInfo.GetPitcherSpeed();
			teamRate.m_Pitching		+= baseInfo.GetCommonMental();

			++pitchCount;
		}
		
		// 중간투수
		for(int i=0; i<6; ++i)
		{
			// Relief pitchers come from the first six entries of m_SubPitcher, after the eBPL_MAX
			// starters have been counted.
			baseInfo.initialize(teamInfo.m_SubPitcher[i], CheckBattleModeMyTeam(teamUID));

			teamRate.m_Pitching		+= baseInfo.GetPitcherControl();
			teamRate.m_Pitching		+= baseInfo.GetPitcherSpeed();
			teamRate.m_Pitching		+= baseInfo.GetCommonMental();

			++pitchCount;
		}

		// The sums become per-stat averages. Example: 9 batters with a batting sum of 2160 give
		// 2160 / 27 = 80.
		teamRate.m_Batting		/= batterCount * 3;
		teamRate.m_Pitching		/= pitchCount * 3;
		teamRate.m_Running		/= batterCount;
		teamRate.m_Fielding		/= batterCount * 3;
	}

	/// 팀레이트 계산 for 내팀
	public static void CalcMyTeamRate(UInt32 teamUID, TeamRate teamRate)
	{
		// Rates the player's own team from equipped cards. Card bonuses are folded in with
		// GameRule.CalcStat, and empty slots are skipped. If the card manager has no data yet, it
		// is filled with the default lineup for the player's team first.
		PlayerCard playerCard = null;
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		teamRate.m_teamUID = teamUID;

		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		}

		teamRate.m_Batting		= 0.0f;
		teamRate.m_Pitching		= 0.0f;
		teamRate.m_Fielding		= 0.0f;
		teamRate.m_Running		= 0.0f;

		int batterCount			= 0;
		int pitchCount			= 0;

		for(int i=0; i<(int)BBATTER_LINEUP.eBBL_MAX; ++i)
		{
			//선수 가져오기
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);

			// A unique ID of zero or less marks an empty slot. Skipping it keeps the slot out of
			// both the sums and the counts, so the averages cover filled slots only.
			if (playerCard.GetUniqueID() <= 0)
				continue;

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT));
			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT));
			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER));

			teamRate.m_Running		+= GameRule.CalcStat(baseInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED));

			// Defence is added as the raw base value, while the other batting, running and
			// throwing stats include the card's total bonus.
			teamRate.m_Fielding		+= baseInfo.GetCommonDefence();
			teamRate.m_Fielding		+= GameRule.CalcStat(baseInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW));
			teamRate.m_Fielding		+= playerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)playerCard.GetDefensePosition());

			++batterCount;
		}

		// 선발투수
		for(int i=0; i<(int)BPITCHER_LINEUP.eBPL_MAX; ++i)
		{
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);

			if (playerCard.GetUniqueID() <= 0)
				continue;

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED));
			teamRate.m_Pitching		+= GameRule.CalcStat(baseInfo.GetCommonMental(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL));

			++pitchCount;
		}
		
		// 중간투수
		for(int i=0; i<6; ++i)
		{
			// Relievers occupy the pitcher slots right after the starters, at indices eBPL_MAX to
			// eBPL_MAX + 5.
			playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (int)BPITCHER_LINEUP.eBPL_MAX + i);

			if (playerCard.GetUniqueID() <= 0)
				continue;

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED));
			teamRate.m_Pitching		+= GameRule.CalcStat(baseInfo.GetCommonMental(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL));

			++pitchCount;
		}

		// If every slot in a group was empty, the count is 0 and the float division yields NaN for
		// that rating.
		teamRate.m_Batting		/= batterCount * 3;
		teamRate.m_Pitching		/= pitchCount * 3;
		teamRate.m_Running		/= batterCount;
		teamRate.m_Fielding		/= batterCount * 3;
	}

	/// 팀레이트 계산 for 상대팀 네트워크
	public static void CalcNetworkOtherTeamRate(UInt32 teamUID, TeamRate teamRate)
	{
		// Rates a networked opponent from its card manager with the same bonus-aware formula as
		// CalcMyTeamRate. It always reads 9 batters, 5 starters and 6 relievers and skips no empty
		// slots.
		PlayerCard playerCard = null;
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		teamRate.m_teamUID = teamUID;

		if (GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.IsLoaded() == false)
		{
		}

		teamRate.m_Batting		= 0.0f;
		teamRate.m_Pitching		= 0.0f;
		teamRate.m_Fielding		= 0.0f;
		teamRate.m_Running		= 0.0f;

		int batterCount			= 0;
		int pitchCount			= 0;

		// The running counter doubles as the slot index, so batters come from slots 0 to 8 in
		// order.
		for(int i=0; i< 9; ++i)
		{
			//선수 가져오기
			playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterCount);

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterContactL(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT));
			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterContactR(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT));
			teamRate.m_Batting		+= GameRule.CalcStat(baseInfo.GetBatterPower(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER));

			teamRate.m_Running		+= GameRule.CalcStat(baseInfo.GetCommonSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED));

			teamRate.m_Fielding		+= baseInfo.GetCommonDefence();
			teamRate.m_Fielding		+= GameRule.CalcStat(baseInfo.GetCommonThrow(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW));
			teamRate.m_Fielding		+= playerCard.GetBatterPositionStat((BPLAYER_DEF_POSITION)playerCard.GetDefensePosition());

			++batterCount;
		}

		// 선발투수
		for(int i=0; i<5; ++i)
		{
			// pitchCount starts at 0, so starters come from pitcher slots 0 to 4.
			playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitchCount);

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED));
			teamRate.m_Pitching		+= GameRule.CalcStat(baseInfo.GetCommonMental(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL));

			++pitchCount;
		}
		
		// 중간투수
		for(int i=0; i<6; ++i)
		{
			// pitchCount is still rising from the starter loop, so relievers come from pitcher
			// slots 5 to 10.
			playerCard = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitchCount);

			baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherControl(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
			teamRate.m_Pitching		+= GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED));
			teamRate.m_Pitching		+= GameRule.CalcStat(baseInfo.GetCommonMental(), playerCard.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL));

			++pitchCount;
		}

		// The counts are always 9 and 11 here, so the divisors are 27 for batting and fielding, 33
		// for pitching and 9 for running.
		teamRate.m_Batting		/= batterCount * 3;
		teamRate.m_Pitching		/= pitchCount * 3;
		teamRate.m_Running		/= batterCount;
		teamRate.m_Fielding		/= batterCount * 3;
	}


	/// <summary>
	/// Converts an average rating to a card-class texture path through the table's rate banding.
	/// Any rate outside the five classes gives an empty string.
	/// </summary>
	public static string GetTeamRateIcon(int avg)
	{
		BCommonTeamRateTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL;
		switch((TEAM_RATE) tbl.GetTeamRate(avg))
		{
		case TEAM_RATE.eTR_BASIC:
			return "UITexture/card class_basic";
		case TEAM_RATE.eTR_REGULAR:
			return "UITexture/card class_regular";
		case TEAM_RATE.eTR_STAR:
			return "UITexture/card class_star";
		case TEAM_RATE.eTR_GOLDEN:
			return "UITexture/card class_golden";
		case TEAM_RATE.eTR_LEGEND:
			return "UITexture/card class_legend";
		}
		return string.Empty;
	}

	/// <summary>
	/// Same five texture paths selected directly by level 0 to 4, with no table lookup; other
	/// levels give an empty string.
	/// </summary>
	public static string GetTeamRateIcon_Level(int Level)
	{
		switch(Level)
		{
		case 0:
			return "UITexture/card class_basic";
		case 1:
			return "UITexture/card class_regular";
		case 2:
			return "UITexture/card class_star";
		case 3:
			return "UITexture/card class_golden";
		case 4:
			return "UITexture/card class_legend";
		}
		return string.Empty;
	}

	/// <summary>
	/// English label for each rate class, or "UNKNOWN" for any other value.
	/// </summary>
	public static string GetTeamRateText(TEAM_RATE rate)
	{
		switch(rate)
		{
		case TEAM_RATE.eTR_BASIC:
			return "BASIC";
		case TEAM_RATE.eTR_REGULAR:
			return "REGULAR";
		case TEAM_RATE.eTR_STAR:
			return "STAR";
		case TEAM_RATE.eTR_GOLDEN:
			return "GOLDEN";
		case TEAM_RATE.eTR_LEGEND:
			return "LEGEND";
		}
		return "UNKNOWN";
	}

	/// <summary>
	/// Localized name for each card kind. PLATINUM and LIMITED use fixed Korean literals instead of
	/// string-table entries, and unlisted kinds return null.
	/// </summary>
	public static string GetKindTextName(PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
		case PLAYERCARD_KIND.BASIC:
			return BCommonStringTBL.GetStringG(220778);
		case PLAYERCARD_KIND.REGULAR:
			return BCommonStringTBL.GetStringG(220779);
		case PLAYERCARD_KIND.STAR:
			return BCommonStringTBL.GetStringG(220414);
		case PLAYERCARD_KIND.GOLDEN:
			return BCommonStringTBL.GetStringG(220780);
		case PLAYERCARD_KIND.LEGEND:
			return BCommonStringTBL.GetStringG(220781);
		case PLAYERCARD_KIND.PLATINUM:
			return "플래티넘";
		case PLAYERCARD_KIND.LIMITED:
			return "리미티드";
		case PLAYERCARD_KIND.ELITE:
			return BCommonStringTBL.GetStringG(220903);
		case PLAYERCARD_KIND.SUPERSTAR:
			return BCommonStringTBL.GetStringG(220902);
		}
		return null;
	}

	/// <summary>
	/// Looks up the display text for an average rating. Rate 0 returns an empty string before any
	/// row lookup.
	/// </summary>
	public static string GetTeamRateText(int avg)
	{
		BCommonTeamRateTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL;
		int kind = tbl.GetTeamRate(avg);
		if(kind == 0)
		{
			return string.Empty;
		}

		BCommonTeamRate res = null;

		// The text row key is the rate plus one. For example, rate 2 reads row 3, and a missing
		// row gives an empty string.
		if(tbl.FindFromTBL((uint)kind+1, out res) == true)
		{
			return res.m_Text;
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Returns the table's band for avg cast straight to the enum, with no range check.
	/// </summary>
	public static TEAM_RATE GetTeamRate(int avg)
	{
		BCommonTeamRateTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL;
		return (TEAM_RATE)tbl.GetTeamRate(avg);
	}

	/// <summary>
	/// Converts an average to a multiplier between 1.0 and 0.4 that drops 0.05 per 5-point band.
	/// </summary>
	public static float GetTeamRateGrade(int avg)
	{
		float fRet = 1f;
		// Thresholds are 98, 93, 88 and so on down to 43. Example: avg 90 fails 98 and 93 (fRet
		// 0.95, then 0.90) and passes 88, returning about 0.90. Any avg below 43 returns 0.4.
		for (int i = 98; i > 40; i-=5 )
		{
			if ( avg >= i )
				return fRet;

			fRet -= 0.05f;
		}

		return 0.4f;
	}

	/// <summary>
	/// Joins the kind's name, built the same way as in GetKindTextName, with a shared suffix entry
	/// using a single space between them. Unlisted kinds return "none kind".
	/// </summary>
	public static string GetPlayerKindText(PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
		case PLAYERCARD_KIND.BASIC:
			string s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220778),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.REGULAR:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220779),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.STAR:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220414),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.GOLDEN:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220780),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.LEGEND:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220781),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.PLATINUM:
			s = string.Format("{0} {1}","플래티넘",BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.LIMITED:
			s = string.Format("{0} {1}","리미티드",BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.ELITE:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220903),BCommonStringTBL.GetStringG(220904));
			return s;
		case PLAYERCARD_KIND.SUPERSTAR:
			s = string.Format("{0} {1}",BCommonStringTBL.GetStringG(220902),BCommonStringTBL.GetStringG(220904));
			return s;
		}
		return "none kind";
	}


	/// <summary>
	/// Builds the UITexture resource path of a team's initial icon. Unknown logo IDs log and return
	/// null.
	/// </summary>
	public static string GetPlayerLogoFile(UInt32 cardLogo)
	{
		BPlayerTeamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam teamInfo = null;

		if (false == tbl.FindFromTBL(cardLogo, out teamInfo))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + cardLogo);
			return null;
		}

		return string.Format("UITexture/{0}", teamInfo.m_InitialIcon);
	}

	/// <summary>
	/// Builds the PlayerCard name-bar texture path from the team row, or logs and returns null when
	/// the row is missing.
	/// </summary>
	public static string GetPlayerNamebarFile(UInt32 cardLogo)
	{
		BPlayerTeamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam teamInfo = null;
		
		if (tbl.FindFromTBL(cardLogo, out teamInfo) == false)
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + cardLogo);
			return null;
		}

		return string.Format("UITexture/PlayerCard/{0}", teamInfo.m_PlayerCardNameBar2014);
	}

	/// <summary>
	/// Localized title for the three postseason series types; every other type gives an empty
	/// string.
	/// </summary>
	public static string GetSeriesText(SERIES_TYPE type)
	{
		switch(type)
		{
			case SERIES_TYPE.eST_SEMI_PLAYOFF:
				return BCommonStringTBL.GetStringG(220200);
			
			case SERIES_TYPE.eST_PLAYOFF:
				return BCommonStringTBL.GetStringG(220201);
			
			case SERIES_TYPE.eST_KOREAN_SERIES:
				return BCommonStringTBL.GetStringG(220202);
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Builds reward text with the count. Two reserved IDs use fixed currency labels, and every
	/// other ID is looked up in the item table. Unknown items give an empty string.
	/// </summary>
	public static string GetMissionRewardName(UInt32 rewardID, UInt32 count)
	{
		string text = string.Empty;
		if (rewardID == 43000015u) //레인코인
		{
			// "n0" adds group separators and drops decimals, so 12345 renders as "12,345" under a
			// comma-grouping culture.
			text = string.Format("{0:n0} {1}", count, BCommonStringTBL.GetStringG(220271));
		}
		else if (rewardID == 43000016u)
		{
			text = string.Format("{0:n0} {1}", count, BCommonStringTBL.GetStringG(220414));
		}
		else
		{
			BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo data = null;

			if (tbl.FindFromTBL(rewardID, out data))
			{
				// Item rewards print the raw count without group separators, between the item name
				// and a fixed suffix string.
				text = string.Format("{0} {1} {2}", data.ItemName, count, BCommonStringTBL.GetStringG(220746));
			}
		}
		
		return text;
	}

	/// <summary>
	/// Same ID handling as GetMissionRewardName, but it returns only the name, without a count.
	/// </summary>
	public static string GetRewardItemName(UInt32 rewardID)
	{
		string text = string.Empty;
		if (rewardID == 43000015u) //레인코인
		{
			text = string.Format("{0}", BCommonStringTBL.GetStringG(220271));
		}
		else if (rewardID == 43000016u)
		{
			text = string.Format("{0}", BCommonStringTBL.GetStringG(220414));
		}
		else
		{
			BItemTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo data = null;

			if (tbl.FindFromTBL(rewardID, out data))
			{
				text = string.Format("{0}", data.ItemName);
			}
		}
		
		return text;
	}

	/// <summary>
	/// Colour for a card kind. BASIC, REGULAR and any unlisted kind all return white.
	/// </summary>
	public static Color GetPlayerCardKindColor(PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
			case PLAYERCARD_KIND.BASIC:
				return Color.white;
			case PLAYERCARD_KIND.REGULAR:
				return Color.white;
			case PLAYERCARD_KIND.STAR:
				return new Color(0x52/255.0f, 0xCB/255.0f, 0x52/255.0f, 1f);
			case PLAYERCARD_KIND.GOLDEN:
				return new Color(0xFC/255.0f, 0xA9/255.0f, 0x00/255.0f, 1f);
			case PLAYERCARD_KIND.LEGEND:
				return new Color(0xFF/255.0f, 0x53/255.0f, 0x53/255.0f, 1f);
				
			case PLAYERCARD_KIND.PLATINUM:
				return new Color(0xFB/255.0f, 0xFB/255.0f, 0xFB/255.0f, 1f);
			case PLAYERCARD_KIND.LIMITED:
				return new Color(0xFC/255.0f, 0xC7/255.0f, 0x8C/255.0f, 1f);
			case PLAYERCARD_KIND.ELITE:
				return new Color(0x1F/255.0f, 0x9B/255.0f, 0xF4/255.0f, 1f);
			case PLAYERCARD_KIND.SUPERSTAR:
				return new Color(0xCC/255.0f, 0x66/255.0f, 0xFF/255.0f, 1f);
		}

		return Color.white;
	}

	/// <summary>
	/// Same palette as the enum overload for STAR through SUPERSTAR, but BASIC and REGULAR get
	/// distinct non-white colours here. Only values outside the enum's listed kinds fall back to
	/// white.
	/// </summary>
	public static Color GetPlayerCardKindColor(int nKind)
	{
		switch((PLAYERCARD_KIND)nKind)
		{
			case PLAYERCARD_KIND.BASIC:
				return new Color(0x17/255.0f, 0x17/255.0f, 0x17/255.0f, 1f);
			case PLAYERCARD_KIND.REGULAR:
				return new Color(0x88/255.0f, 0x88/255.0f, 0x88/255.0f, 1f);
			case PLAYERCARD_KIND.STAR:
				return new Color(0x52/255.0f, 0xCB/255.0f, 0x52/255.0f, 1f);
			case PLAYERCARD_KIND.GOLDEN:
				return new Color(0xFC/255.0f, 0xA9/255.0f, 0x00/255.0f, 1f);
			case PLAYERCARD_KIND.LEGEND:
				return new Color(0xFF/255.0f, 0x53/255.0f, 0x53/255.0f, 1f);
				
			case PLAYERCARD_KIND.PLATINUM:
				return new Color(0xFB/255.0f, 0xFB/255.0f, 0xFB/255.0f, 1f);
			case PLAYERCARD_KIND.LIMITED:
				return new Color(0xFC/255.0f, 0xC7/255.0f, 0x8C/255.0f, 1f);
			case PLAYERCARD_KIND.ELITE:
				return new Color(0x1F/255.0f, 0x9B/255.0f, 0xF4/255.0f, 1f);
			case PLAYERCARD_KIND.SUPERSTAR:
				return new Color(0xCC/255.0f, 0x66/255.0f, 0xFF/255.0f, 1f);
		}

		return Color.white;
	}

	public static void OnGUI()
	{
	}

	/// <summary>
	/// Concatenates 2 to 5 values with no separator. Other argument counts log and return null.
	/// Example: ("A", 1, "B") gives "A1B".
	/// </summary>
	public static string GetCompleteString(params object[] args)
	{
		if (args.Length < 2 || args.Length > 5)
		{
			Debug.Log("GetCompleteString args error!!!");
			return null;
		}

		StringBuilder temptString = new StringBuilder();

		switch(args.Length)
		{
		case 2:
			{
				// The array binds to AppendFormat's params parameter, so each element fills one
				// placeholder; a null element formats as an empty string.
				temptString.AppendFormat("{0}{1}", args);
			}
			break;
		case 3:
			{
				temptString.AppendFormat("{0}{1}{2}", args);
			}
			break;
		case 4:
			{
				temptString.AppendFormat("{0}{1}{2}{3}", args);
			}
			break;
		case 5:
			{
				temptString.AppendFormat("{0}{1}{2}{3}{4}", args);
			}
			break;
		}

		return temptString.ToString();
	}
	// 능력치 Rating System, NGUI System
	public static string GetStatusAlphabetGrade(int positionValue)
	{
		// S,A,B,C,D,E,F
		string strGrade = "";

		// Letter grade with strict lower bounds: 91 and up is S, 86 to 90 is A, 81 to 85 is B,
		// then C, D and E in 10-point bands, and 50 or less is F. For example, exactly 90 gives A.
		if (positionValue > 90)
			strGrade = "S";
		else if (positionValue > 85)
			strGrade = "A";
		else if (positionValue > 80)
			strGrade = "B";
		else if (positionValue > 70)
			strGrade = "C";
		else if (positionValue > 60)
			strGrade = "D";
		else if (positionValue > 50)
			strGrade = "E";
		else
			strGrade = "F";

		return strGrade;
	}

	public static Color GetStatusAlphabetColor(int positionValue)
	{
		Color32 gradeColor;

		// Uses the same thresholds as GetStatusAlphabetGrade, so a value's colour always lines up
		// with its letter. The Color32 is implicitly converted to Color on return.
		if (positionValue > 90)
			gradeColor = new Color32(0xcc, 0x66, 0xff, 0xff);
		else if (positionValue > 85)
			gradeColor = new Color32(0x1f, 0x9b, 0xf4, 0xff);
		else if (positionValue > 80)
			gradeColor = new Color32(0xfc, 0xc7, 0x8c, 0xff);
		else if (positionValue > 70)
			gradeColor = new Color32(0xff, 0x53, 0x53, 0xff);
		else if (positionValue > 60)
			gradeColor = new Color32(0xfc, 0xa9, 0x00, 0xff);
		else if (positionValue > 50)
			gradeColor = new Color32(0x52, 0xcb, 0x52, 0xff);
		else
			gradeColor = new Color32(0x88, 0x88, 0x88, 0xff);

		return gradeColor;
	}

	/// <summary>
	/// Loads the seven grade materials into the static cache on the first call; later calls return
	/// at once. A material missing from Resources leaves its slot null.
	/// </summary>
	public static void SetPositionMat(GameObject go, int positionValue)
	{
		if (null == DetailGroup_PositionLevelMaterial)
		{
			DetailGroup_PositionLevelMaterial = new Material[7];
			DetailGroup_PositionLevelMaterial[0] = Resources.Load("UITexture/Materials/change_hitter_grade_S_mat") as Material;
			DetailGroup_PositionLevelMaterial[1] = Resources.Load("UITexture/Materials/change_hitter_grade_A_mat") as Material;
			DetailGroup_PositionLevelMaterial[2] = Resources.Load("UITexture/Materials/change_hitter_grade_B_mat") as Material;
			DetailGroup_PositionLevelMaterial[3] = Resources.Load("UITexture/Materials/change_hitter_grade_C_mat") as Material;
			DetailGroup_PositionLevelMaterial[4] = Resources.Load("UITexture/Materials/change_hitter_grade_D_mat") as Material;
			DetailGroup_PositionLevelMaterial[5] = Resources.Load("UITexture/Materials/change_hitter_grade_E_mat") as Material;
			DetailGroup_PositionLevelMaterial[6] = Resources.Load("UITexture/Materials/change_hitter_grade_F_mat") as Material;
		}
	}

	/// <summary>
	/// Builds the uniform photo path from a fixed prefix, the team key and a home or away suffix.
	/// An unlisted team adds no key, which leaves a double underscore before the suffix.
	/// </summary>
	public static string GetTeamUnifomIcon(KBO_TEAM eTeam, TEAM_TYPE eType)
	{
		string szUnifomIconName = "Texture/UniformPhoto/teamitem_";
		switch (eTeam)
		{
			case KBO_TEAM.eKT_LOTTE:		// 롯데
				szUnifomIconName += "lotte";
				break;
			case KBO_TEAM.eKT_KIA:			// 기아
				szUnifomIconName += "kia";
				break;
			case KBO_TEAM.eKT_DOOSAN:		// 두산
				szUnifomIconName += "doosan";
				break;
			case KBO_TEAM.eKT_HANWHA:		// 한화
				szUnifomIconName += "hanwha";
				break;
			case KBO_TEAM.eKT_SK:			// SK
				szUnifomIconName += "sk";
				break;
			case KBO_TEAM.eKT_SAMSUNG:		// 삼성
				szUnifomIconName += "samsung";
				break;
			case KBO_TEAM.eKT_LG:			// LG
				szUnifomIconName += "lg";
				break;
			case KBO_TEAM.eKT_NEXEN:		// 넥센
				szUnifomIconName += "nexen";
				break;
			case KBO_TEAM.eKT_NC:			// NC
				szUnifomIconName += "nc";
				break;
			case KBO_TEAM.eKT_KT:			// KT
				szUnifomIconName += "kt";
				break;
		}

		// Only eTT_HOME picks the home uniform; every other team type falls to away.
		if (eType == TEAM_TYPE.eTT_HOME)
		{
			szUnifomIconName += "_home";
		}
		else
		{
			szUnifomIconName += "_away";
		}

		return szUnifomIconName;
	}

	/// <summary>
	/// Short company-style or full team name for each listed team; an unlisted team gets "noname"
	/// in both modes.
	/// </summary>
	public static string GetTeamName(KBO_TEAM eTeam, bool bOnlyCompany)
	{
		if (true == bOnlyCompany)
		{
			switch (eTeam)
			{
				case KBO_TEAM.eKT_LOTTE:
					return "롯데";
				case KBO_TEAM.eKT_KIA:
					return "기아";
				case KBO_TEAM.eKT_DOOSAN:
					return "두산";
				case KBO_TEAM.eKT_HANWHA:
					return "한화";
				case KBO_TEAM.eKT_SK:
					return "SK";
				case KBO_TEAM.eKT_SAMSUNG:
					return "삼성";
				case KBO_TEAM.eKT_LG:
					return "LG";
				case KBO_TEAM.eKT_NEXEN:
					return "넥센";
				case KBO_TEAM.eKT_NC:
					return "NC";
				case KBO_TEAM.eKT_KT:
					return "KT";
			}
		}
		else
		{
			switch (eTeam)
			{
				case KBO_TEAM.eKT_LOTTE:
					return "롯데자이언츠";
				case KBO_TEAM.eKT_KIA:
					return "기아타이거즈";
				case KBO_TEAM.eKT_DOOSAN:
					return "두산베어스";
				case KBO_TEAM.eKT_HANWHA:
					return "한화이글스";
				case KBO_TEAM.eKT_SK:
					return "SK와이번스";
				case KBO_TEAM.eKT_SAMSUNG:
					return "삼성라이온즈";
				case KBO_TEAM.eKT_LG:
					return "LG트윈스";
				case KBO_TEAM.eKT_NEXEN:
					return "넥센히어로즈";
				case KBO_TEAM.eKT_NC:
					return "NC다이노스";
				case KBO_TEAM.eKT_KT:
					return "KT위즈";
			}
		}

		return "noname";
	}

	/// <summary>
	/// Upper-case romanized team name, or an empty string for an unlisted team.
	/// </summary>
	public static string GetTeamName(KBO_TEAM eTeam)
	{
		switch (eTeam)
		{
			case KBO_TEAM.eKT_LOTTE:
				return "LOTTE";
			case KBO_TEAM.eKT_KIA:
				return "KIA";
			case KBO_TEAM.eKT_DOOSAN:
				return "DOOSAN";
			case KBO_TEAM.eKT_HANWHA:
				return "HANWHA";
			case KBO_TEAM.eKT_SK:
				return "SK";
			case KBO_TEAM.eKT_SAMSUNG:
				return "SAMSUNG";
			case KBO_TEAM.eKT_LG:
				return "LG";
			case KBO_TEAM.eKT_NEXEN:
				return "NEXEN";
			case KBO_TEAM.eKT_NC:
				return "NC";
			case KBO_TEAM.eKT_KT:
				return "KT";

			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Tells whether one stat of a card reaches 150. The base value is added to the card's own
	/// bonus from GetAddStatus, not the total bonus that the rating helpers use.
	/// </summary>
	public static bool IsOverMaxStat(PlayerCard playerCard, int statType)
	{
		int nStat = 0;
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(playerCard.GetCardID(), CheckBattleModeMyTeam(playerCard.GetTeamID()));

		// The card's slot type picks which stats count. A stat type from the other group, or a
		// card of any other slot type, leaves nStat at 0 and returns false.
		switch ((PLAYERCARD_SLOT_TYPE)playerCard.GetCardType())
		{
			case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
			case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
				{
					switch (statType)
					{
						case (int)PLAYERCARD_ADD_STAT.B_LCONTACT:
							nStat = baseInfo.GetBatterContactL() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
							break;
						case (int)PLAYERCARD_ADD_STAT.B_RCONTACT:
							nStat = baseInfo.GetBatterContactR() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
							break;
						case (int)PLAYERCARD_ADD_STAT.B_POWER:
							nStat = baseInfo.GetBatterPower() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
							break;
						case (int)PLAYERCARD_ADD_STAT.C_SPEED:
							nStat = baseInfo.GetCommonSpeed() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
							break;
						case (int)PLAYERCARD_ADD_STAT.C_THROW:
							nStat = baseInfo.GetCommonThrow() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
							break;
						case (int)PLAYERCARD_ADD_STAT.B_DEFENCE:
							nStat = baseInfo.GetCommonDefence() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_DEFENCE);
							break;
					}
					break;
				}
			case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
			case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
				{
					switch (statType)
					{
						case (int)PLAYERCARD_ADD_STAT.P_CONTROL:
							nStat = (int)baseInfo.GetPitcherControl() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
							break;
						case (int)PLAYERCARD_ADD_STAT.P_SPEED:
							nStat = (int)baseInfo.GetPitcherSpeed() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
							break;
						case (int)PLAYERCARD_ADD_STAT.C_STAMINA:
							nStat = baseInfo.GetCommonStamina() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
							break;
						case (int)PLAYERCARD_ADD_STAT.C_RECOVERY:
							nStat = baseInfo.GetCommonRecovery() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
							break;
						case (int)PLAYERCARD_ADD_STAT.C_MENTAL:
							nStat = baseInfo.GetCommonMental() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_MENTAL);
							break;
					}
					break;
				}
		}

		if (nStat >= 150f)
		{
			return true;
		}
		return false;
	}

	/* 팀로고 텍스쳐 가져오기 */
	public static Texture2D GetTeamLogoTexture(UInt32 btTeamUID, TEAM_LOGO_SIZE iconSize)
	{
		// Loads a team logo texture from the team-logo asset bundle, choosing the name column by
		// size. Unknown UIDs log and return null, and there is no card-logo case here.
		BPlayerTeamTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam teamInfo = null;
		
		if (false == tbl.FindFromTBL(btTeamUID, out teamInfo))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + btTeamUID);
			return null;
		}

		string sTeamLogoName = string.Empty;
		switch (iconSize)
		{
			case TEAM_LOGO_SIZE.eTLS_I:
				sTeamLogoName = teamInfo.m_NewIcon;
				break;
			case TEAM_LOGO_SIZE.eTLS_S:
				sTeamLogoName = teamInfo.m_NewIcon_S;
				break;
			case TEAM_LOGO_SIZE.eTLS_M:
				sTeamLogoName = teamInfo.m_NewIcon_M;
				break;
			case TEAM_LOGO_SIZE.eTLS_L:
				sTeamLogoName = teamInfo.m_NewIcon_L;
				break;
			case TEAM_LOGO_SIZE.eTLS_AI_H:
				sTeamLogoName = teamInfo.m_NewIcon_AI_Home;
				break;
			case TEAM_LOGO_SIZE.eTLS_AI_A:
				sTeamLogoName = teamInfo.m_NewIcon_AI_Away;
				break;
		}

		// An unmatched size leaves the name empty, so the path is just the folder; if the bundle
		// has nothing at that path, null is returned.
		string sTeamLogoTextureName = string.Format("Texture/TeamLogo/{0}", sTeamLogoName);
		Texture2D newTexture = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_TeamLogo", sTeamLogoTextureName) as Texture2D;
		if (null != newTexture)
		{
			return newTexture;
		}

		return null;
	}

	/// <summary>
	/// Encodes the string's UTF-8 bytes as Base64. For example, "A" becomes "QQ==".
	/// </summary>
	public static string StringConvertBase64(string _str)
	{
		byte[] byteStr = System.Text.Encoding.UTF8.GetBytes(_str);
		return System.Convert.ToBase64String(byteStr);
	}

	/// <summary>
	/// XORs each character with the key, repeating the key as often as needed, and Base64-encodes
	/// the result. strKey must be non-empty, since password[0] is read on the first character.
	/// </summary>
	public static string xorEncode(string cipherString, string strKey)
	{
		int nDLength = 0;
		char[] ch = cipherString.ToCharArray();
		char[] password = strKey.ToCharArray();
		byte[] bret = new byte[ch.Length];

		for (int i = 0; i < ch.Length; i++)
		{
			ch[i] = (char)(ch[i] ^ password[nDLength]);
			
			// Wraps the key index back to 0 once every key character has been used.
			if (++nDLength >= strKey.Length)
			{
				nDLength = 0;
			}

			// Only the low 8 bits of each XORed character are kept, so characters above 255 lose
			// their high bits before encoding.
			bret[i] = (byte)ch[i];
		}

		string retStr = System.Convert.ToBase64String(bret);
		return retStr;
	}

	/// <summary>
	/// Destroys the global UI manager's static UI root if the manager exists. Object.Destroy is
	/// deferred to the end of the frame, but the field is cleared now so that code running later in
	/// this frame already sees null.
	/// </summary>
	public static void DestroyStaticUI()
	{
		if (null != GlobalUIManager.Instance)
		{
			UnityEngine.Object.Destroy(GlobalUIManager.Instance.m_StaticUIElement);
			GlobalUIManager.Instance.m_StaticUIElement = null;
		}
	}

	/// <summary>
	/// Serializes ints as 4 little-endian bytes each, so the result length is 4 × arrValue.Length.
	/// For example, [1] becomes 01 00 00 00.
	/// </summary>
	public static byte[] IntArrayToByteArray( int[] arrValue )
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter( stream );
		for( int i=0; i<arrValue.Length; ++i )
		{
			writer.Write(arrValue[i]);
		}
		return stream.ToArray();
	}

	/// <summary>
	/// Inverse of IntArrayToByteArray. It fills the caller-sized lfValue in place, reading
	/// lfValue.Length ints; a blob shorter than 4 bytes per slot throws EndOfStreamException, and
	/// extra bytes are ignored.
	/// </summary>
	public static void ByteArrayToIntArray( byte[] blob, int[] lfValue )
	{
		MemoryStream memoryStream = new MemoryStream( blob );
		memoryStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader reader = new BinaryReader( memoryStream );
		for( int i=0; i<lfValue.Length; ++i )
		{
			lfValue[i] = reader.ReadInt32();
		}
		
	}	
	
	/// <summary>
	/// Whole number with group separators, e.g. 1234567 as "1,234,567" under a comma-grouping
	/// culture.
	/// </summary>
	public static string BuildMoneyText(int nMoney)
	{
		return string.Format("{0:n0}", nMoney);
		
	}
	
	/// <summary>
	/// Single-syllable Korean weekday for the date; "-" comes back only for values outside the
	/// seven defined days.
	/// </summary>
	public static string DayOfWeek( System.DateTime spacialdate )
	{
		switch(spacialdate.DayOfWeek)
		{
			case System.DayOfWeek.Monday :
				return "월";
			case System.DayOfWeek.Tuesday :
				return "화";
			case System.DayOfWeek.Wednesday :
				return "수";
			case System.DayOfWeek.Thursday :
				return "목";
			case System.DayOfWeek.Friday :
				return "금";
			case System.DayOfWeek.Saturday :
				return "토";				
			case System.DayOfWeek.Sunday :
				return "일";	
		}
		
		return "-";
	}
	
	/// <summary>
	/// Korean label for each league stage, or an empty string for any other status.
	/// </summary>
	public static string LeagueStatus(E_LEAGUE_STATUS eLeagueStatus)
	{
		switch(eLeagueStatus)
		{
			case E_LEAGUE_STATUS.eLS_PENNANT_RACE:
				return "페넌트레이스";
			
			case E_LEAGUE_STATUS.eLS_WILD_CARD:
				return "와일드카드";
				
			case E_LEAGUE_STATUS.eLS_SEMI_PLAYOFF:
				return "준플레이오프";
				
			case E_LEAGUE_STATUS.eLS_PLAYOFF:
				return "플레이오프";
				
			case E_LEAGUE_STATUS.eLS_KOREAN_SERIES:
				return "한국시리즈";
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Destroys every child of an NGUI grid right away and then lays out the emptied grid. An
	/// already empty grid returns without repositioning.
	/// </summary>
	public static void ClearGridList(UIGrid grid)
	{
		if(grid.transform.childCount == 0)
		{
			return;
		}
		
		// Counting down means removing the last child first, so the indices still to visit stay
		// valid while DestroyImmediate detaches children.
		for(int i=grid.transform.childCount-1; i>=0; --i)
		{
			Transform temp = grid.GetChild(i);
			if(temp != null)
			{
				UnityEngine.Object.DestroyImmediate(temp.gameObject);
			}
			
			grid.repositionNow = true;
		}

		grid.Reposition();
	}

	/// <summary>
	/// Destroys every item in the table's child list right away. Items are removed from the
	/// returned list as they go, and the list is emptied at the end.
	/// </summary>
	public static void ClearTableList(UITable table)
	{
		List<Transform> temp = table.GetChildList();
		if(temp.Count == 0)
		{
			return;
		}

		for(int i=temp.Count-1; i>=0; --i)
		{
			Transform tableItem = temp[i];
			if(tableItem != null)
			{
				temp.Remove(tableItem);
			}

			UnityEngine.Object.DestroyImmediate(tableItem.gameObject);
		}

		temp.Clear();
	}

	/// <summary>
	/// Destroys every child of a wrap content immediately, making each one active first, and then
	/// clears the wrap's own child list so it holds no destroyed entries.
	/// </summary>
	public static void ClearWrapList(UIWrapContent wrap)
	{
		if(wrap.transform.childCount == 0)
		{
			return;
		}

		for(int i=wrap.transform.childCount-1; i>=0; --i)
		{
			Transform temp = wrap.transform.GetChild(i);
			temp.gameObject.SetActive(true);

			if (temp != null)
			{
				UnityEngine.Object.DestroyImmediate(temp.gameObject);
			}
		}

		wrap.ClearChildList();
	}

	/// <summary>
	/// Colour for skill grades 1 to 9, using the same palette and order as the int overload of
	/// GetPlayerCardKindColor. Any other grade is white.
	/// </summary>
	public static Color GetSkillGradeColor(int nGrade)
	{
		switch(nGrade)
		{
			case 1:	// eSKT_BASIC_ONE
				return new Color(0x17/255.0f, 0x17/255.0f, 0x17/255.0f, 1f);
			
			case 2:	// eSKT_BASIC_TWO
				return new Color(0x88/255.0f, 0x88/255.0f, 0x88/255.0f, 1f);
			
			case 3:	// eSKT_STAR
				return new Color(0x52/255.0f, 0xCB/255.0f, 0x52/255.0f, 1f);
			
			case 4:	// eSKT_GOLDEN
				return new Color(0xFC/255.0f, 0xA9/255.0f, 0x00/255.0f, 1f);
			
			case 5:	// eSKT_LEGEND
				return new Color(0xFF/255.0f, 0x53/255.0f, 0x53/255.0f, 1f);
				
			case 6:	// eSKT_PLATINUM
				return new Color(0xFB/255.0f, 0xFB/255.0f, 0xFB/255.0f, 1f);
			
			case 7:	// eSKT_LIMITED
				return new Color(0xFC/255.0f, 0xC7/255.0f, 0x8C/255.0f, 1f);
				
			case 8:	// eSKT_ELITE
				return new Color(0x1F/255.0f, 0x9B/255.0f, 0xF4/255.0f, 1f);
				
			case 9:	// eSKT_SUPERSTAR
				return new Color(0xCC/255.0f, 0x66/255.0f, 0xFF/255.0f, 1f);
		}
		
		return Color.white;
	}

	/// <summary>
	/// Predicts the highest kind a card can reach by adding its mix limit to its current kind. Key
	/// players use their own limit; for example, kind 2 with a limit of 3 gives kind 5. The result
	/// is not clamped to defined kinds.
	/// </summary>
	public static PLAYERCARD_KIND GetMaxUpgradePlayerCard(PlayerCard pCard)
	{
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		baseInfo.initialize(pCard.GetCardID(), CheckBattleModeMyTeam(pCard.GetTeamID()));

		bool bKeyPlayer = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(pCard.GetUniqueID());

		int max = baseInfo.GetMaxMix();
		if (bKeyPlayer == true)
		{
			max = baseInfo.GetMaxMixKeyPlayer();
		}

		PLAYERCARD_KIND nextgradeKind = (PLAYERCARD_KIND)(baseInfo.GetKind() + max);

		return nextgradeKind;
	}

	/// <summary>
	/// NGUI inline colour tag in [RRGGBB] form to put before text of that kind; unlisted kinds get
	/// an empty string.
	/// </summary>
	public static string GetPlayerKindFontColorString(PLAYERCARD_KIND kind)
	{
		string sTextColor = string.Empty;

		switch (kind)
		{
			case PLAYERCARD_KIND.BASIC:
				sTextColor = "[575757]";
				break;

			case PLAYERCARD_KIND.REGULAR:
				sTextColor = "[888888]";
				break;

			case PLAYERCARD_KIND.STAR:
				sTextColor = "[52CB52]";
				break;

			case PLAYERCARD_KIND.GOLDEN:
				sTextColor = "[FCA900]";
				break;

			case PLAYERCARD_KIND.LEGEND:
				sTextColor = "[FF5353]";
				break;

			case PLAYERCARD_KIND.PLATINUM:
				sTextColor = "[FBFBFB]";
				break;

			case PLAYERCARD_KIND.LIMITED:
				sTextColor = "[FCC78C]";
				break;

			case PLAYERCARD_KIND.ELITE:
				sTextColor = "[1F9BF4]";
				break;

			case PLAYERCARD_KIND.SUPERSTAR:
				sTextColor = "[CC66FF]";
				break;
		}

		return sTextColor;
	}

	/// <summary>
	/// Bonus for one stat type from the emblem table. A player with no emblem (UID 0) gets 0
	/// without a table lookup.
	/// </summary>
	public static int GetEmblemStatus(PLAYERCARD_ADD_STAT type)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nEmblemUID == 0)
		{
			return 0;
		}

		BEmblemStatusTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_EMBLEM_STATUS_TBL) as BEmblemStatusTBL;
		return tbl.GetEmblemStat(type);
	}

	/// <summary>
	/// Opens the daily check popup under the "UI Root" object. It returns null without creating
	/// anything when both arguments are 0 or when the count exceeds 28.
	/// </summary>
	public static GameObject OpenDailyCheckPopup(Byte btMonth, Byte btCount)
	{
		if ((btMonth == 0 && btCount == 0) || btCount > 28)
		{
			return null;
		}

		GameObject resDailyCheckPopup = UnityEngine.Object.Instantiate(Resources.Load("UI/DailyCheckPopup")) as GameObject;
		GameObject uiParent = GameObject.Find("UI Root");

		// Setting parent keeps world position, so zeroing local position while still unparented
		// places the popup at the world origin. Scale is reset after parenting, so it ends as one
		// relative to the UI root.
		resDailyCheckPopup.transform.localPosition = Vector3.zero;
		resDailyCheckPopup.transform.parent = uiParent.transform;
		resDailyCheckPopup.transform.localScale = Vector3.one;

		DailyCheckPopup popupDailyCheck = resDailyCheckPopup.GetComponent<DailyCheckPopup>();
		popupDailyCheck.InitDailyCheckPopup(btMonth, btCount);

		return resDailyCheckPopup;
	}

	/// <summary>
	/// NGUI colour tag for a pitch speed: below 140, 140 to 149, or 150 and up each get their own
	/// tag.
	/// </summary>
	public static string GetBallSpeedColor(int nSpeed)
	{
		if (140 > nSpeed)
		{
			return "[ffffffff]";
		}
		else if (150 > nSpeed)
		{
			return "[fca900ff]";
		}

		return "[ff0000ff]";
	}

	/// <summary>
	/// Fixed colour per listed team, or opaque white for any other value.
	/// </summary>
	public static Color32 GetTeamColor(KBO_TEAM eTeam)
	{
		switch (eTeam)
		{
		case KBO_TEAM.eKT_LOTTE:
			return new Color32(0xff, 0x4e, 0x00, 0xff);
		case KBO_TEAM.eKT_KIA:
			return new Color32(0xe7, 0x00, 0x12, 0xff);
		case KBO_TEAM.eKT_DOOSAN:
			return new Color32(0x14, 0x12, 0x31, 0xff);
		case KBO_TEAM.eKT_HANWHA:
			return new Color32(0xf3, 0x73, 0x21, 0xff);
		case KBO_TEAM.eKT_SK:
			return new Color32(0xe4, 0x19, 0x37, 0xff);
		case KBO_TEAM.eKT_SAMSUNG:
			return new Color32(0x00, 0x65, 0xb3, 0xff);
		case KBO_TEAM.eKT_LG:
			return new Color32(0xc1, 0x0b, 0x4b, 0xff);
		case KBO_TEAM.eKT_NEXEN:
			return new Color32(0x82, 0x00, 0x24, 0xff);
		case KBO_TEAM.eKT_NC:
			return new Color32(0x26, 0x4e, 0x91, 0xff);
		case KBO_TEAM.eKT_KT:
			return new Color32(0x60, 0x60, 0x60, 0xff);
		default:
			return new Color32(0xff, 0xff, 0xff, 0xff);
		}
	}

	/// <summary>
	/// Shows a score of up to three digits on three sprites, whose layout depends on the side. The
	/// array needs at least 3 sprites. Digits come from integer division; for example, 147 gives 1,
	/// 4 and 7.
	/// </summary>
	public static void SetScoreSprite(int nScore, UISprite[] sprScoreUI, bool bHome)
	{
		int nScore1 = nScore / 100;
		int nScore2 = (nScore % 100) / 10;
		int nScore3 = (nScore % 100) % 10;

		// Every sprite is shown again first, so digits hidden by an earlier call do not stay
		// hidden.
		for (int i = 0; i < sprScoreUI.Length; ++i)
		{
			sprScoreUI[i].gameObject.SetActive(true);
		}

		if (bHome == true)
		{
			// Home side: one digit uses only sprite 1. Two digits put ones on sprite 1 and tens on
			// sprite 2 and hide sprite 0. Three digits fill sprites 0, 1 and 2 with ones, tens and
			// hundreds.
			if (nScore < 100)
			{
				if (nScore < 10)
				{
					sprScoreUI[0].gameObject.SetActive(false);
					sprScoreUI[2].gameObject.SetActive(false);
					sprScoreUI[1].spriteName = nScore3.ToString();	// 원점
				}
				else
				{
					sprScoreUI[0].gameObject.SetActive(false);
					sprScoreUI[1].spriteName = nScore3.ToString();	// 원점
					sprScoreUI[2].spriteName = nScore2.ToString();	// 십점
				}
			}
			else
			{
				sprScoreUI[0].spriteName = nScore3.ToString();	// 원점
				sprScoreUI[1].spriteName = nScore2.ToString();	// 십점
				sprScoreUI[2].spriteName = nScore1.ToString();	// 백점
			}
		}
		else
		{
			// Away side: one digit uses only sprite 1. Otherwise sprites 0, 1 and 2 hold ones,
			// tens and hundreds, with sprite 2 hidden below 100. For example, 47 shows "7" on
			// sprite 0 and "4" on sprite 1.
			if (nScore < 10)
			{
				sprScoreUI[0].gameObject.SetActive(false);
				sprScoreUI[2].gameObject.SetActive(false);
				sprScoreUI[1].spriteName = nScore3.ToString();	// 원점
			}
			else
			{
				if (nScore < 100)
				{
					sprScoreUI[2].gameObject.SetActive(false);
				}

				sprScoreUI[2].spriteName = nScore1.ToString();	// 백점
				sprScoreUI[1].spriteName = nScore2.ToString();	// 십점
				sprScoreUI[0].spriteName = nScore3.ToString();	// 원점
			}
		}
	}

	/// <summary>
	/// Seasons 9 and 10 get special Korean names; every other number is shown as its digits.
	/// </summary>
	public static string BuindSeasonNameString(Byte btSeasonNum)
	{
		switch (btSeasonNum)
		{
			case 9:
				return "히든시즌 1";
			case 10:
				return "히든시즌 2";
		}

		return btSeasonNum.ToString();
	}

	// 11-12.27 수치 개편 / 특훈 스탯 최대치 개편
	/// 타자 스탯 계산 / 200, 500
	/// 등급 1 ~ 15
	public static int CalcBatterStatus2Grade(int nContactL, int nContactR, int nPower, int nDef, int nThrow, int nSpeed)
	{
		// Batter score is 1.2 × the mean contact plus the mean of defence and throw plus power and
		// speed, with each mean truncated before summing. Example: contacts 80/80, defence 70,
		// throw 70, power 80 and speed 60 give 96 + 70 + 80 + 60 = 306, which is grade 7.
		float fBatter = ((float)nContactL + (float)nContactR) / 2.0f * 1.2f;
		float fCatch = ((float)nDef + (float)nThrow) / 2.0f;
		float nValue = (int)fBatter + (int)fCatch + nPower + nSpeed;

		return _GetStatus2Grade((int)nValue);
	}

	// 11-12.27 수치 개편 / 특훈 스탯 최대치 개편
	/// 투수 스탯 계산 / 개인 15.9, 중간 25.9, 선발 35.9
	/// 등급 1 ~ 15
	public static int CalcPitcherStatus2Grade(int nControl, int nSpeed, int nMental, int nRecovery, Byte[] nPicthValue)
	{
		// Pitcher score is the mean of the non-zero pitch values plus the mean of mental and
		// recovery plus control and speed, each mean truncated first. Example: pitches [50, 40, 0]
		// average 45, and mental 60 with recovery 50 averages 55, so control 70 and speed 80 make
		// 250, grade 5.
		float fStat = ((float)nMental + (float)nRecovery) / 2.0f;
		float nPitchAver = 0.0f;
		int nPicthCount = 0;

		for (int i = 0; i < nPicthValue.Length; ++i)
		{
			if (0 < nPicthValue[i])
			{
				nPicthCount++;
			}

			nPitchAver += nPicthValue[i];
		}
		// Zero entries add nothing to the sum and are left out of the count. When no entry is
		// positive this is 0/0, giving NaN.
		nPitchAver /= nPicthCount;

		float nValue = (int)nPitchAver + (int)fStat + nControl + nSpeed;
		return _GetStatus2Grade((int)nValue);
	}

	public static int _GetStatus2Grade(int nStatus)
	{
		// Score bands for grades 1 to 15, 15 points wide at first, then 30 to 35 points in the
		// middle and about 13 near the top. Anything of 437 or more is grade 15.
		if (nStatus <= 184)
		{
			return 1;
		}
		else if (185 <= nStatus && nStatus <= 199)
		{
			return 2;
		}
		else if (200 <= nStatus && nStatus <= 214)
		{
			return 3;
		}
		else if (215 <= nStatus && nStatus <= 229)
		{
			return 4;
		}
		else if (230 <= nStatus && nStatus <= 259)
		{
			return 5;
		}
		else if (260 <= nStatus && nStatus <= 289)
		{
			return 6;
		}
		else if (290 <= nStatus && nStatus <= 324)
		{
			return 7;
		}
		else if (325 <= nStatus && nStatus <= 359)
		{
			return 8;
		}
		else if (360 <= nStatus && nStatus <= 372)
		{
			return 9;
		}
		else if (373 <= nStatus && nStatus <= 385)
		{
			return 10;
		}
		else if (386 <= nStatus && nStatus <= 398)
		{
			return 11;
		}
		else if (399 <= nStatus && nStatus <= 411)
		{
			return 12;
		}
		else if (412 <= nStatus && nStatus <= 421)
		{
			return 13;
		}
		else if (422 <= nStatus && nStatus <= 436)
		{
			return 14;
		}

		return 15;
	}

	/// <summary>
	/// Two grades per card kind from BASIC up to PLATINUM, and three grades (13 to 15) for LIMITED.
	/// Anything outside 1 to 15 returns the PLAYERCARD_MAX sentinel.
	/// </summary>
	public static PLAYERCARD_KIND GetGrade2Kind(int nGrade)
	{
		switch (nGrade)
		{
			case 1:
			case 2:
				return PLAYERCARD_KIND.BASIC;

			case 3:
			case 4:
				return PLAYERCARD_KIND.REGULAR;

			case 5:
			case 6:
				return PLAYERCARD_KIND.STAR;

			case 7:
			case 8:
				return PLAYERCARD_KIND.GOLDEN;

			case 9:
			case 10:
				return PLAYERCARD_KIND.LEGEND;

			case 11:
			case 12:
				return PLAYERCARD_KIND.PLATINUM;

			case 13:
			case 14:
			case 15:
				return PLAYERCARD_KIND.LIMITED;
		}

		return PLAYERCARD_KIND.PLAYERCARD_MAX;
	}

	// 배슽모드에서 선택한 구단외 구단이면 false
	public static bool CheckBattleModeMyTeam(UInt32 nTeamUID)
	{
		// Returns true in every mode except Battle, where only the player's own team UID passes.
		// Every card-stat read in this file passes this result as the second argument of
		// BPlayerCardBaseInfo.initialize.
		bool bRet = true;

		if (GlobalData.m_PlayData.mode == E_GAME_MODE.Battle &&
			nTeamUID != GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID)
		{
			bRet = false;
		}

		return bRet;
	}

	/// <summary>
	/// Dresses a locker-room object for the player's team, setting textures on the children named
	/// TEX_TEAM_LOGO and TEX_TEAM_OBJECT. A child whose texture fails to load is hidden instead.
	/// </summary>
	public static bool SetLockerRoom(GameObject goRoom)
	{
		//현재 팀 가져오기 
		KBO_TEAM team = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
		//팀에 맞는 테이블 정보 가져오기 

		BTeamLockerRoomTBL tbl = GlobalData.GetTable(TBL_NAME.eTN_TEAM_LOCKERROOM_TBL) as BTeamLockerRoomTBL;
		BTeamLockerRoom info;
		// This table is keyed by the team enum derived from the player's UID, not by the UID
		// itself.
		if (tbl.FindFromTBL(team, out info) == true)
		{
			if (null != goRoom)
			{
				Transform transLogo = goRoom.transform.FindChild("TEX_TEAM_LOGO");

				if (null != transLogo)
				{
					MeshRenderer renderer = transLogo.GetComponent<MeshRenderer>();

					if (null != renderer)
					{
						Texture2D res = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_TeamLogo", "Texture/TeamLogo/" + info.szLogo) as Texture2D;

						if (null != res)
						{
							// Renderer.material makes a per-renderer copy of the material, so the
							// texture change affects only this room object.
							renderer.material.mainTexture = res;
						}
						else
						{
							transLogo.gameObject.SetActive(false);
						}
					}
				}

				Transform transObject = goRoom.transform.FindChild("TEX_TEAM_OBJECT");

				if (null != transObject)
				{
					MeshRenderer renderer = transObject.GetComponent<MeshRenderer>();

					if (null != renderer)
					{
						// The bundle name ends with only the file-name part of szObject, while the
						// asset path keeps the full relative path. For example, "a/b/poster" loads
						// from bundle "AssetBundle_Texture_COMMERCIAL_poster".
						Texture2D res = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_COMMERCIAL_" + System.IO.Path.GetFileName(info.szObject), "Texture/COMMERCIAL/" + info.szObject, false) as Texture2D;

						if (null != res)
						{
							renderer.material.mainTexture = res;
						}
						else
						{
							transObject.gameObject.SetActive(false);
						}
					}
				}
			}

			// True means only that the team's row exists; it holds even when goRoom is null or
			// either texture failed to load.
			return true;
		}
		return false;
	}
}
