/*
 * Static helpers for player animation. They turn motion, mesh, attach-point, object and item enums
 * into clip, bone and child names, and pass animation requests to the MotionEvent component on a
 * GameObject. They also sort catch heights into three bands. RepositionFootStep reads the last
 * motion type that MotionEvent recorded and, depending on it, moves the player, its root dummy or
 * its footstep object. CheckMotionAndReposition lets only a listed set of last motions reach
 * RepositionFootStep. Two lookup methods report whether a motion type belongs to a fixed set, one
 * for off-screen checks and one for forced LOD.
 */
using UnityEngine;

public class MotionUtil 
{
	//던지기 타입
	public const float cfCatchHigh		= 2.0f;		//높은 공
	public const float cfCatchMiddle	= 1.0f; 	//중간 공
	public const float cfCatchLow		= 0.0f;		//낮은 공

	public const float cfMaxCatchHigh	= 2.5f;		//잡을 수 있는 높이 최대치
	public const float cfMaxCatchWidth  = 2.0f;		//잡을 수 있는 넓이 최대치

	
	/// <summary>
	/// The clip name is the enum member's own identifier text. Animation clips must therefore be
	/// named exactly like the PLAYER_MOTION2 members, or Play will not find them.
	/// </summary>
	public static string GetMotionName( PLAYER_MOTION2 playerMotion )
	{
		return playerMotion.ToString();
	}

	/// <summary>
	/// Returns the dummy bone name for the throwing hand: true gives the left-hand dummy and false
	/// gives the right.
	/// </summary>
	public static string GetPitcherHDummy( bool bLeft )
	{
		if( bLeft == true )
		{
			return "L_Hand_throw";
		}
		else
		{
			return "R_Hand_throw";
		}
	}

	/// <summary>
	/// Same left and right choice as GetPitcherHDummy, but for the catching-hand dummy.
	/// </summary>
	public static string GetGloveDummy( bool bLeft )
	{
		if( bLeft == true )
		{
			return "L_Hand_catch";
		}
		else
		{
			return "R_Hand_catch"; 
		}
	}
	/// <summary>
	/// Stops every clip on the Animation component before playing, so nothing blends in from the
	/// previous clip. Animation.Play returns false when no clip has that name, and only then is a
	/// warning logged.
	/// </summary>
	public static void PlayAnimation( GameObject go, string animName )
	{
		go.animation.Stop();
		if( go.animation.Play( animName ) == false )
		{
			Debug.LogWarning( "PlayAnimation Error: " + go.name + ", " + animName );
		}

	}

	/// <summary>
	/// A null object logs an error and returns. The object must also carry a MotionEvent component,
	/// because the result of the lookup is used without a null check.
	/// </summary>
	public static void PlayAnimation( GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion )
	{
		if ( go == null)
		{
			Debug.LogError(string.Format(" PlayAnimation  GameObject == null, type({0}), motion({1})", type, motion));
			return;
		}
		MotionEvent motionEvent = go.GetComponent( typeof( MotionEvent ) ) as MotionEvent;

		motionEvent.PlayAnimation(type, motion );
	}

	/* 
* 오브젝트 모션 이벤트 플레이 
 * 
*/
	public static void PlayAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		// Same null guard as the typed overload, but only the motion is passed on, with no
		// PLAYER_MOTION_TYPE.
		if ( go == null)
		{
			Debug.LogError(string.Format(" PlayAnimation  GameObject == null, motion({0})", motion));
			return;
		}
		MotionEvent motionEvent = go.GetComponent( typeof( MotionEvent ) ) as MotionEvent;
		motionEvent.PlayAnimation(motion );
	}

	/// <summary>
	/// Plays the clip straight on the Animation component without going through MotionEvent and
	/// without the explicit Stop that PlayAnimation(go, string) does.
	/// </summary>
	public static void PlayObjectAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		go.animation.Play( motion.ToString() );
	}

	/// <summary>
	/// PlayQueued with its default mode starts the clip after the other animations on the object
	/// have finished, instead of cutting them off.
	/// </summary>
	public static void QueueObjectAnimation( GameObject go, PLAYER_MOTION2 motion )
	{
		go.animation.PlayQueued( motion.ToString() );
	}

	/// <summary>
	/// Unlike PlayAnimation, this has no null guard: both go and its MotionEvent component must
	/// exist.
	/// </summary>
	public static void QueueAnimation( GameObject go, PLAYER_MOTION_TYPE type, PLAYER_MOTION2 motion )
	{
		MotionEvent motionEvent = go.GetComponent( typeof( MotionEvent ) ) as MotionEvent;
		motionEvent.QueueAnimation( type, motion );
	}

	/// <summary>
	/// The result is whatever motion type MotionEvent recorded last, so it reflects the most recent
	/// PlayAnimation or QueueAnimation request it handled.
	/// </summary>
	public static PLAYER_MOTION_TYPE GetLastMotionType( GameObject go )
	{
		MotionEvent motionEvent = go.GetComponent( typeof( MotionEvent ) ) as MotionEvent;
		return motionEvent.GetLastMotionType();
	}

	/// <summary>
	/// Same lookup as the GameObject overload, reached through the player's GetGameObject.
	/// </summary>
	public static PLAYER_MOTION_TYPE GetLastMotionType( AIPlayer player )
	{
		MotionEvent motionEvent = player.GetGameObject().GetComponent( typeof( MotionEvent ) ) as MotionEvent;
		return motionEvent.GetLastMotionType();
	}

	/// <summary>
	/// The three tests split height at cfCatchMiddle and cfCatchHigh with no gap or overlap. For
	/// example, 0.99 is low, 1.0 and 1.99 are middle, and 2.0 or more is high.
	/// </summary>
	public static bool isCatchHigh(float y)
	{
		if (y >= cfCatchHigh)
			return true;
		return false;
	}
	
	public static bool isCatchMiddle(float y)
	{
		if ((y < cfCatchHigh) && (y >= cfCatchMiddle))
			return true;
		return false;
	}
	
	public static bool isCatchLow(float y)
	{
		if (y < cfCatchMiddle)
			return true;
		return false;
	}

	/// <summary>
	/// Maps a texture mesh slot to the child mesh name; note that eTM_START maps to "Face". Any
	/// other value logs a warning and returns null, so callers must handle a null name.
	/// </summary>
	public static string GetMeshName( TEXTURE_MESH tMesh )
	{
		switch( tMesh )
		{
			case TEXTURE_MESH.eTM_UNDERSHIRT : return "Undershirt";
			case TEXTURE_MESH.eTM_START : return "Face";
			case TEXTURE_MESH.eTM_Hand_L : return "Hand_L";
			case TEXTURE_MESH.eTM_Hand_R : return "Hand_R";
			case TEXTURE_MESH.eTM_UNIFORM_PANTS : return "Uniform_Pants_A";
			case TEXTURE_MESH.eTM_SPIKE : return "Spike";
			case TEXTURE_MESH.eTM_UNIFORM_BODY : return "Uniform_Body";
			default : 
				Debug.LogWarning( " GetMesh Name : " + tMesh ); 
				return null;
		}
	}

	/// <summary>
	/// Cap and helmet share the same head bone, and the left and right bats use two different prop
	/// bones. Values not listed log a warning and return null.
	/// </summary>
	public static string GetAttachName( ATTACH_POINT aPoint )
	{
		switch( aPoint )
		{
			case ATTACH_POINT.eAP_CAP : return "Bip001 Head";
			case ATTACH_POINT.eAP_HELMET : return "Bip001 Head";
			case ATTACH_POINT.eAP_BAT_L : return "Bip001 Prop2";
			case ATTACH_POINT.eAP_BAT_R : return "Bip001 Prop1";
			default :
				Debug.LogWarning( "GetAttachName : " + aPoint ); 
				return null;
		}
	}

	/// <summary>
	/// Same pattern: four hand and glove names, with a warning and null for anything else.
	/// </summary>
	public static string GetObjecthName( OBJECT_NAME oName )
	{
		switch( oName )
		{
			case OBJECT_NAME.eON_GLOVE_L : return "Glove_L";
			case OBJECT_NAME.eON_GLOVE_R : return "Glove_R";
			case OBJECT_NAME.eON_HAND_L : return "Hand_L";
			case OBJECT_NAME.eON_HAND_R : return "Hand_R";
			default : 
				Debug.LogWarning( "GetObjecthName : " + oName );
				return null; 
		}
	}

	/// <summary>
	/// Same pattern for the three item names.
	/// </summary>
	public static string GetItemName( ITEM_NAME iName )
	{
		switch( iName )
		{
			case ITEM_NAME.eIN_BAT : return "Bat";
			case ITEM_NAME.eIN_CAP : return "Cap";
			case ITEM_NAME.eIN_HELMET : return "Helmet";
			default : 
				Debug.LogWarning( "GetItemName : " + iName );
				return null;
		}
	}
	public static string GetBipedRePosName()
	{
		return "Bip001 Footsteps";
	}

	/// <summary>
	/// Chooses a repositioning step from the last motion MotionEvent recorded, with
	/// playerMotionType as a second key for the lead motions. For example, if the last motion is
	/// ePMT_R_LEAD_ADD and the default ePMT_NONE is passed, the footstep object is reset to its
	/// local origin. If the last motion is ePMT_R_LEAD and ePMT_R_LEAD_BACK is passed, nothing
	/// moves.
	/// </summary>
	public static void RepositionFootStep( AIPlayer aiPlayer, PLAYER_MOTION_TYPE playerMotionType = PLAYER_MOTION_TYPE.ePMT_NONE )
	{
		switch ( GetLastMotionType( aiPlayer ) )
		{
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP :
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN :
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_DE :
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH :
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1 :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2 :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN :
		case PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC :
		case PLAYER_MOTION_TYPE.ePMT_RP_HOMERUN_HOME_IN_1 :
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3_1 :
		case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4_1 :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1 :
			{
				// For these motions the object root dummy is always repositioned, whatever
				// playerMotionType is.
				aiPlayer.RepositionObjectRootDummy();
			}
			break;
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD :
			{
				// After lead add, any of the six listed lead or run types repositions the root
				// dummy. Any other type, including the default, only zeroes the footstep's local
				// position.
				if ( playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC )
				{
					aiPlayer.RepositionObjectRootDummy();
				}
				else
				{
					aiPlayer.GetFootStep().transform.localPosition = new Vector3(0,0,0);
				}
			}
			break;
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK :
			{
				// Same six-type test and the same two outcomes as the lead-add case.
				if ( playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC )
				{
					aiPlayer.RepositionObjectRootDummy();
				}
				else
				{
					aiPlayer.GetFootStep().transform.localPosition = new Vector3(0,0,0);
				}
			}
			break;
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD :
			{
				// This list has five types and leaves out ePMT_R_LEAD_BACK. Any type not listed
				// falls through with no change at all.
				if ( playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2 ||
						playerMotionType == PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN_AC )
				{
					
					// The root dummy's local x is first set to GlobalData.g_RunnerLeadDefault,
					// with y and z zeroed. Only after that is the reposition done.
					aiPlayer.m_ObjectRootDummy.transform.localPosition = new Vector3(GlobalData.g_RunnerLeadDefault, 0,0);
					aiPlayer.RepositionObjectRootDummy();
				}
			}
			break;
		default :
			{
				// Any last motion not listed moves the player to its current foot position.
				aiPlayer.SetPosition( aiPlayer.GetFootPos() );
			}
			break;
		}
	}

	/// <summary>
	/// Reads the last motion through aiPlayer.GetMotionEvent rather than GetComponent. Only the
	/// listed motions call RepositionFootStep, and the two lists differ. ePMT_D_CATCH_NORMAL1_DE
	/// passes this gate but has no case there, so it ends in SetPosition(GetFootPos()).
	/// ePMT_D_THROW_RUN1_RETURN has a case there but is not listed here, so it moves nothing when
	/// reached through this method.
	/// </summary>
	public static void CheckMotionAndReposition( AIPlayer aiPlayer, PLAYER_MOTION_TYPE playerMotionType )
	{
		MotionEvent motionEvent = aiPlayer.GetMotionEvent();
		PLAYER_MOTION_TYPE lastMotionType = motionEvent.GetLastMotionType();



		switch ( lastMotionType )
		{
		case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN8_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_DE:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL:
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_WALK :
		case PLAYER_MOTION_TYPE.ePMT_D_INNINGCHANGE_RUN :
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH :
		case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT :
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1 :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2 :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN :
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST :
		case PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY :
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L :
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R :
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME :  
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME :
		case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1 :
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL :
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL :
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY :
		case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END :
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:
		case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD :
		case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK :
		case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH :
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2 :
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC :
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC :
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 :		
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 :
		case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3 :
		case PLAYER_MOTION_TYPE.ePMT_B_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING :
		case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4:
		case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE :
			{
				RepositionFootStep( aiPlayer, playerMotionType );
			}
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// A plain membership test over runner, batter, pitcher, catcher and fielder motion types.
	/// Every type not listed returns false.
	/// </summary>
	public static bool CheckOffScreenMotion( PLAYER_MOTION_TYPE pMotionType )
	{
		switch( pMotionType )
		{
			case PLAYER_MOTION_TYPE.ePMT_C_GAMEOVER_R:
			case PLAYER_MOTION_TYPE.ePMT_C_GAMEOVER_L:
			case PLAYER_MOTION_TYPE.ePMT_R_FINISH :
			case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT :
			case PLAYER_MOTION_TYPE.ePMT_R_LEAD :
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING_AC : 
			case PLAYER_MOTION_TYPE.ePMT_R_WAIT :
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC :
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:
        	case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT:
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:
			case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT:
			case PLAYER_MOTION_TYPE.ePMT_R_LEAD_ADD :
			case PLAYER_MOTION_TYPE.ePMT_R_LEAD_BACK :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_2 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_2 :
			case PLAYER_MOTION_TYPE.ePMT_RP_HOMERUN_HOME_IN_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_WINNING_HITTER:
			case PLAYER_MOTION_TYPE.ePMT_R_WINNING_FRIEND_1:
			case PLAYER_MOTION_TYPE.ePMT_R_WINNING_FRIEND_2:

			case PLAYER_MOTION_TYPE.ePMT_B_SWING :
			case PLAYER_MOTION_TYPE.ePMT_B_WAIT :
			case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT :
			case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING :
			case PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL :
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT :
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_START :
			case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING :
			case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING :
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH :
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2	:
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 :
			case PLAYER_MOTION_TYPE.ePMT_B_WAIT2 :
			case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2 :
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_4:
			
			case PLAYER_MOTION_TYPE.ePMT_P_RETURN :
			case PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 :
			case PLAYER_MOTION_TYPE.ePMT_P_WAIT_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_END :
			case PLAYER_MOTION_TYPE.ePMT_P_STRETCH	:
			case PLAYER_MOTION_TYPE.ePMT_P_P_STRIKOUT_CHANGE :
			case PLAYER_MOTION_TYPE.ePMT_P_P_STRIKOUT_CHANGE_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_CHANGE :
			case PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT :
			case PLAYER_MOTION_TYPE.ePMT_P_CONDITION_1 :
			case PLAYER_MOTION_TYPE.ePMT_P_CONDITION_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_GAME_OVER :
			case PLAYER_MOTION_TYPE.ePMT_P_STRETCH_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_STRIKEOUT_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_STRETCH_3 :
			
			case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1 :
			case PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2 :
			case PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1 :
			case PLAYER_MOTION_TYPE.ePMT_C_HD_CHANGE_P :

			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 :
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN :
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN :

			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_DE:
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL:
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_DE:
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL:
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_DE:
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL:
			case PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP:
				return true;
			default :
				return false;
		}
	}

	/// <summary>
	/// Returns true only for the eleven home-run run and home-in motions. Each of these also
	/// returns true from CheckOffScreenMotion.
	/// </summary>
	public static bool CheckForceLODMotion( PLAYER_MOTION_TYPE pMotionType )
	{
		switch( pMotionType )
		{
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_2 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_2 :
			case PLAYER_MOTION_TYPE.ePMT_RP_HOMERUN_HOME_IN_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_3_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_4_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN:
        	case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1 :
			case PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 :
			return true;
			default :
			return false;
		}
	}
}
