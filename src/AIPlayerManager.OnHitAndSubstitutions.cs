/*
 * Decides how the AI fielders and runners react once a ball is batted, and forwards lineup
 * changes, team setup and per-frame updates to the defense, base-runner and judge managers. OnHit2
 * runs a chain of GameRule searches (middle fly, fly, middle grounder, grounder, nearest pick) to
 * pick the main catcher and a hustle fielder, sets the shared AI ball status and then notifies the
 * other managers. CalcDefPosition2Throw and CheckAndChangeBaseMan later choose the throw target
 * and who covers a base, reading m_BasePlayerList, which is indexed by base role. IsOverRunCalc
 * feeds IsPossibleNextBaseRun, which decides whether a runner may take the next base.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//AI下指示
/*
	ボールヒット時には他のCatchがセットされないため
	AIPlayerManagerからAIにボールを取る指示をする
*/
public partial class AIPlayerManager {

    //到達時間検査
    public bool CheckAndChangeBaseMan( AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos ) {
        // Assigned first so the out value is set even when the role matches none of the four
        // bases; in that case both reach times are measured to the origin.
        targetPos = Vector3.zero;

        // Both players' reach times are measured to the base the current base man covers, so the
        // two numbers can be compared directly.
        switch( oBaseMan.GetBaseRole( ) ) {
            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                targetPos = m_Base1st.transform.position;
                break;

            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                targetPos = m_Base2st.transform.position;
                break;

            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                targetPos = m_Base3st.transform.position;
                break;

            case AIBASE_PLAYER_ROLE.eABPR_HOME:
                targetPos = m_BaseHome.transform.position;
                break;
        }

        float oBaseManReachTime = oBaseMan.CalcReachTime( targetPos, true );
        float newBaseManReachTime = newBaseMan.CalcReachTime( targetPos, true );

        // A failed jump or sliding catch adds 3 to that player's reach time. For example, an old
        // base man at 2.0 after a failed slide becomes 5.0, so a new man at 4.0 takes over.
        if( oBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL
			|| oBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL
			|| oBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL
			|| oBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL ) {
            oBaseManReachTime += 3;
        }
        if( newBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL
			|| newBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL
			|| newBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL
			|| newBaseMan.GetMotionEvent( ).GetLastMotionType( ) == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL ) {
            newBaseManReachTime += 3;
        }

        // The comparison is strict, so on a tie the current base man keeps the base.
        if( oBaseManReachTime > newBaseManReachTime ) {
            //塁の入れ替え
            m_BasePlayerList[( int ) oBaseMan.GetBaseRole( )] = newBaseMan;
            newBaseMan.SetBaseRole( oBaseMan.GetBaseRole( ) );
            newBaseMan.SetBaseReach( false );

            // This reads oBaseMan's role while it is still set. It must run before the role is
            // cleared below, or the pending throw would be pointed at the NONE role.
            if( m_ToThrowPlayer != null ) {
                SetToThrowThrow( oBaseMan.GetBaseRole( ) );
            }

            // Any fielder already throwing to the old base man is retargeted to the new one, so
            // the ball is not thrown to a player who has left the base.
            AIPlayer throwMan = oBaseMan.GetThrowPlayer( );
            if( throwMan != null ) {
                throwMan.SetAITargetPlayer( newBaseMan );
            }

            // The old man is taken off the base list's role and his AI is stopped. Returning true
            // tells the caller a swap happened.
            oBaseMan.SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_NONE );
            oBaseMan.InitStopAI( );

            return true;
        }

        return false;
    }

    //どのベースに・誰に送球するか
    public bool CalcDefPosition2Throw( AIPlayer catchPlayer, out AIPlayer targetPlayer ) {
        // With three or more outs no target is chosen. Control drops to the end, which returns
        // false with a null target and starts the user-control wait.
        if( m_HDLSceneManager.GetOutCount( ) < 3 ) {
            switch( catchPlayer.GetAIRole( ) ) {
                case AIPLAYER_ROLE.eAPR_CATCHER:
                case AIPLAYER_ROLE.eAPR_PITCHER:
                case AIPLAYER_ROLE.eAPR_FBMAN:
                case AIPLAYER_ROLE.eAPR_SBMAN:
                case AIPLAYER_ROLE.eAPR_TBMAN:
                case AIPLAYER_ROLE.eAPR_SSMAN:

                    // With two outs the only play is a race at first against the batter-runner, if
                    // one is running.
                    if (m_HDLSceneManager.GetOutCount() == 2)
                    {
                        // バッターランナーとの競争 = drill up
                        // 空き状況により、ランナーと競争を行う。
                        if (m_BaseRunnerManager.IsRunningPlayer())
                        {
                            // throwTime is the distance to first divided by the throw speed,
                            // converted from km/h to m/s (/3600*1000), plus the throw motion time.
                            // The runner constant is seconds per 100 m, so runTime is really the
                            // distance the batter covers in that time. For example, 30 m at 108
                            // km/h (30 m/s) plus a 0.5 s motion gives 1.5 s; at 12 s per 100 m the
                            // batter covers 12.5 m. The throw goes to slot 0 only if the batter is
                            // farther than that from first.
                            if ( m_BaseRunnerManager.IsRunningPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER ) ) {
                                AIPlayer aiBatter = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
                                float catchPlayerDist = Vector3.Distance( m_Base1st.transform.position, catchPlayer.GetGameObject( ).transform.position);
                                float batterDist = Vector3.Distance( m_Base1st.transform.position, aiBatter.GetGameObject( ).transform.position);

                                float throwBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );  // 時速[km/h]
                                float runnerSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );

                                float forceOutThrowTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );

                                // 送球の所要時間と、走者の距離を 100[m]走るのにかかる時間を比較する
                                float throwTime = ( catchPlayerDist / ( throwBallSpeed / 3600f * 1000f) ) + forceOutThrowTime;
                                float runTime = throwTime * ( 100 / runnerSpeed );
                                if( runTime < batterDist ) {
                                    targetPlayer = m_BasePlayerList[0];
                                }
                                else {
                                    // The batter would win the race, so the target falls back to
                                    // CalcEmptyBase.
                                    targetPlayer = CalcEmptyBase( catchPlayer );
                                }
                            }
                            else {
                                // Runners are moving but the batter is not, so CalcEmptyBase picks
                                // the target.
                                targetPlayer = CalcEmptyBase( catchPlayer );
                            }
                        }
                        else {
                            // broken error
                            targetPlayer = catchPlayer;

                            if (m_HDLSceneManager != null)
                            {
                                m_HDLSceneManager.OnEnterUserControlWait(0.0f);
                            }

                            return false;
                        }
                    }
                    else if( m_HDLSceneManager.GetOutCount( ) == 1 ) {
                        // With one out, each forced runner is tested in turn at home, third and
                        // second. resultTime holds a distance, not a time: the fielder-to-base
                        // distance plus that base's distance to first. The smallest total wins,
                        // and because the test is strict, an earlier base keeps a tie.
                        AIBASE_PLAYER_ROLE resultRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
                        if( m_BaseRunnerManager.IsRunningPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER ) ) {
                            AIPlayer aiBatter = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
							float batterDist = Vector3.Distance( m_Base1st.transform.position, aiBatter.GetGameObject( ).transform.position );
							// Forced runners are only considered when the batter is at least 10
							// units from first. batterDist is then reused to hold each runner's
							// distance to his base.
							if( batterDist >= 10 ) {
                                float resultTime = float.MaxValue;

                                float throwBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );  // 時速[km/h]
                                float runnerSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );

                                float forceOutThrowTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );

                                float catchPlayerDist = 0;
                                float runnerDist = 0;
                                float needTime = 0;

                                AIPlayer aiRunner = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
                                // A forced runner bound for home is cut down only if the distance
                                // he covers during the throw is less than his distance to the
                                // plate, using the same km/h and per-100 m conversion as the
                                // two-out case.
                                if( aiRunner != null && aiRunner.IsForceOutState( ) ) {
                                    catchPlayerDist = Vector3.Distance( m_BaseHome.transform.position, catchPlayer.GetGameObject( ).transform.position );
                                    batterDist = Vector3.Distance( m_BaseHome.transform.position, aiRunner.GetGameObject( ).transform.position );

                                    needTime = ( catchPlayerDist / ( throwBallSpeed / 3600f * 1000f) ) + forceOutThrowTime;
                                    runnerDist = needTime * ( 100f / runnerSpeed );

                                    if( runnerDist < batterDist ) {
                                        catchPlayerDist = catchPlayerDist + Vector3.Distance( m_BaseHome.transform.position, m_Base1st.transform.position );
                                        if( catchPlayerDist < resultTime ) {
                                            resultRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                                            resultTime = catchPlayerDist;
                                        }
                                    }
                                }

                                aiRunner = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
                                if( aiRunner != null && aiRunner.IsForceOutState( ) ) {
                                    catchPlayerDist = Vector3.Distance( m_Base3st.transform.position, catchPlayer.GetGameObject( ).transform.position );
                                    batterDist = Vector3.Distance( m_Base3st.transform.position, aiRunner.GetGameObject( ).transform.position );

                                    // The throw to third is only tried when the fielder is within
                                    // 2 units of third base.
                                    if( catchPlayerDist < 2 ) {
                                        needTime = ( catchPlayerDist / ( throwBallSpeed / 3600f * 1000f) ) + forceOutThrowTime;
                                        runnerDist = needTime * ( 100f / runnerSpeed );

                                        if( runnerDist < batterDist ) {
                                            catchPlayerDist = catchPlayerDist + Vector3.Distance( m_Base3st.transform.position, m_Base1st.transform.position );
                                            if( catchPlayerDist < resultTime ) {
                                                resultRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                                                resultTime = catchPlayerDist;
                                            }
                                        }
                                    }
                                }

                                aiRunner = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
                                if( aiRunner != null && aiRunner.IsForceOutState( ) ) {
                                    catchPlayerDist = Vector3.Distance( m_Base2st.transform.position, catchPlayer.GetGameObject( ).transform.position );
                                    batterDist = Vector3.Distance( m_Base2st.transform.position, aiRunner.GetGameObject( ).transform.position );

                                    needTime = ( catchPlayerDist / ( throwBallSpeed / 3600f * 1000f) ) + forceOutThrowTime;
                                    runnerDist = needTime * ( 100f / runnerSpeed );

                                    if( runnerDist < batterDist ) {
                                        catchPlayerDist = catchPlayerDist + Vector3.Distance( m_Base2st.transform.position, m_Base1st.transform.position );
                                        if( catchPlayerDist < resultTime ) {
                                            resultRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                                            resultTime = catchPlayerDist;
                                        }
                                    }
                                }
							}
                        }

                        // 送球先が見つからない
                        if( resultRole == AIBASE_PLAYER_ROLE.eABPR_NONE ) {
                            targetPlayer = CalcEmptyBase( catchPlayer );
                        }
                        else {
                            targetPlayer = m_BasePlayerList[( int ) resultRole];
                        }
                    }
                    else {
                        // With no outs, the target always comes from CalcEmptyBase.
                        targetPlayer = CalcEmptyBase( catchPlayer );
                    }

                    // マイナケース
                    if( targetPlayer == catchPlayer ) {
                        if (m_HDLSceneManager != null)
                        {
                            m_HDLSceneManager.OnEnterUserControlWait(0.0f);
                        }

                        return false;
                    }
                    else {
                        return true;
                    }
                case AIPLAYER_ROLE.eAPR_LFMAN:
                case AIPLAYER_ROLE.eAPR_CFMAN:
                case AIPLAYER_ROLE.eAPR_RFMAN:
                    if( catchPlayer == null ) {
                        targetPlayer = null;
                        return false;
                    }

                    // A null result returns true with a null target, so callers must check
                    // targetPlayer as well as the return value.
                    targetPlayer = CalcEmptyBase( catchPlayer );
                    if( targetPlayer == null ) {
                        return true;
                    }

                    float dist = Vector3.Distance( catchPlayer.GetGameObject( ).transform.position, targetPlayer.GetGameObject( ).transform.position );
                    // Beyond the outfielder direct-throw limit the relay man receives the ball,
                    // but only if one is assigned. Otherwise the throw goes straight to the base
                    // player.
                    if( dist > GlobalData.GetLevelManager( ).m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) && m_DefRelayMan != null ) {
                        targetPlayer = m_DefRelayMan;
                        return true;
                    }
                    else {
                        return true;
                    }
            }
        }

        // Reached with three or more outs, or for a role not listed in the switch.
        targetPlayer = null;

        if (m_HDLSceneManager != null)
        {
            m_HDLSceneManager.OnEnterUserControlWait(0.0f);
        }

        return false;
    }

    // 現在いる基の次の基へオーバーランできるかどうか判定
    // 自身が走ろうとしている場合は、基準となる距離が変わるため 判定が変わる
    public bool IsOverRunCalc( AIPlayer aiRunner, AIPlayer aiCatchPlayer, out AI_BASE_RUNNING nextBase ) {
		float middleDist = 0;
		float lastDist = 0 ;
		float dist = 0;

        nextBase = AI_BASE_RUNNING.eABR_NONE;

        // A runner on a fly lead or returning to his base is never sent on an overrun.
        if( aiRunner.IsFlyLead( ) ) {
            return false;
        }

        if( aiRunner.IsBaseReturn( ) ) {
            return false;
        }

        Vector3 baseTarget = Vector3.zero;
        Vector3 baseCalcTarget = Vector3.zero;
        // The catcher's current AI target point stands in for the ball position when no ball
        // object is in flight.
        aiCatchPlayer.GetCurrAITargetPos( out baseCalcTarget );

        // nextBase is the base after the one the runner is heading to. Runners heading home, or in
        // any other state, return false.
        switch( aiRunner.m_CurrRunningState ) {
            case AI_BASE_RUNNING.eABR_TO_1B:
                baseTarget = m_Base2st.transform.position;
                nextBase = AI_BASE_RUNNING.eABR_TO_2B;
                break;

            case AI_BASE_RUNNING.eABR_TO_2B:
                baseTarget = m_Base3st.transform.position;
                nextBase = AI_BASE_RUNNING.eABR_TO_3B;
                break;

            case AI_BASE_RUNNING.eABR_TO_3B:
                baseTarget = m_BaseHome.transform.position;
                nextBase = AI_BASE_RUNNING.eABR_TO_HOME;
                break;

            default:
                return false;
        }

        // The distance source is chosen in this order: a thrown ball gives its direct distance to
        // the next base. A hit ball gives ball-to-catcher plus ball-to-next-base. Otherwise the
        // catcher's target point to the next base is used.
        if( GlobalData.g_ThrowBall != null ) {
            dist = Vector3.Distance( GlobalData.g_ThrowBall.transform.position, baseTarget );
        }
        else if( GlobalData.g_SMHitBall != null ) {

            middleDist = Vector3.Distance( GlobalData.g_SMHitBall.transform.position,baseTarget);
            lastDist = Vector3.Distance( GlobalData.g_SMHitBall.transform.position,aiCatchPlayer.GetGameObject( ).transform.position );
            // For example, a hit ball 20 units from the catcher and 30 from the next base gives
            // 50. Against a runner judgment distance of 40, the overrun is allowed.
            dist = lastDist + middleDist;
        }
        else {
            dist = Vector3.Distance( baseCalcTarget, baseTarget );
        }

        // The test is strict: a distance equal to the runner's judgment distance does not allow
        // the run.
        if( dist > aiRunner.GetRunningJudgmentDistans( ) ) {
            return true;
        }

        return false;
    }

    // 隣の基へ盗塁できるかどうか判定
    public bool IsPossibleNextBaseRun( AIPlayer aiRunner, AIPlayer aiPlayer, out AI_BASE_RUNNING ToRunBase ) {
        ToRunBase = AI_BASE_RUNNING.eABR_NONE;
        // Only base runners qualify, and a two-base dead-ball award blocks any extra run here.
        if( !aiRunner.IsBaseRunner( ) ) {
            return false;
        }

        if( GetAIBallDeadAdvanceType( ) == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE ) {
            return false;
        }

		switch( m_HDLSceneManager.m_PlayType ) {
			case PLAY_SCENE_TYPE.ePST_BATTER:
				// In batter play the runner's own run-next-base flag decides. Heading to a base or
				// returning to it maps to the following base.
				if( aiRunner.IsRunNextBase() ) {
				
					switch( aiRunner.m_CurrRunningState ) {
					    case AI_BASE_RUNNING.eABR_TO_1B:
					    case AI_BASE_RUNNING.eABR_BACK_TO_1B:
						    ToRunBase = AI_BASE_RUNNING.eABR_TO_2B;
						    return true;
					    case AI_BASE_RUNNING.eABR_TO_2B:
					    case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						    ToRunBase = AI_BASE_RUNNING.eABR_TO_3B;
						    return true;
					    case AI_BASE_RUNNING.eABR_TO_3B:
					    case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						    ToRunBase = AI_BASE_RUNNING.eABR_TO_HOME;
						    return true;
					}
				}
				break;
			case PLAY_SCENE_TYPE.ePST_PITCHER:
				// currRunnerlist collects running states already taken or blocked, each with its
				// GetAsLookBase counterpart. baseRunner becomes true once the loop has reached
				// aiRunner itself.
				bool baseRunner = false;
				List<AI_BASE_RUNNING> currRunnerlist = new List<AI_BASE_RUNNING>();
				AI_BASE_RUNNING resultBase = AI_BASE_RUNNING.eABR_NONE;
                
                // ドリルアップの始点となる選手を求め、始点から順番にドリルアップできるか判定する
                // 詰まりすぎた場合及びホームへ 進むときはDRILLUPしない
                for( int i = 2; i != -1; i = m_BaseRunnerManager.DescendRunnerIndex( i ) ) {
					// ドリルアップ始点
					AIPlayer fromBaseRunner = m_BaseRunnerManager.GetPlayer( i );
                    if( fromBaseRunner == null ) {
                        continue;
                    }

                    // Only runners for whom IsOverRunCalc allows the next base take part. The
                    // others only block their current state, in the else branch below.
                    if( IsOverRunCalc( fromBaseRunner, aiPlayer, out resultBase ) ) {
						// aiRunner advances only if its next base, its own state and their
						// look-base forms are all absent from the list. Otherwise its next base is
						// blocked for the runners checked after it.
						if( fromBaseRunner == aiRunner ) {
							baseRunner = true;
							
							// 移動できない ( アウトがとれる可能性がある )
							if( !currRunnerlist.Contains( resultBase ) && !currRunnerlist.Contains( Utility.GetAsLookBase( resultBase ) )
							   && !currRunnerlist.Contains( aiRunner.m_CurrRunningState ) && !currRunnerlist.Contains( Utility.GetAsLookBase(fromBaseRunner.m_CurrRunningState) ) ) {
								ToRunBase = resultBase;
								return true;
							}
							else {
								currRunnerlist.Add( resultBase );
								currRunnerlist.Add( Utility.GetAsLookBase( resultBase ) );
							}
						}
						else {
							// Runners met before aiRunner reserve their next base, but only when
							// it is not already in the list.
							if( !baseRunner ) {
                                // 自身の走ろうとしている基の裏向きに走っていない場合
                                // ( 自身がドリルアップに巻き込まれないようにしなければならない )
                                if( !currRunnerlist.Contains( resultBase ) && !currRunnerlist.Contains( Utility.GetAsLookBase( resultBase ) ) ) {
                                    currRunnerlist.Add( resultBase );
                                    currRunnerlist.Add( Utility.GetAsLookBase( resultBase ) );
                                }
							}
							else {
								// ドリルアップ終点 対自身
                                if( fromBaseRunner.m_CurrRunningState == resultBase
									|| Utility.GetAsLookBase( fromBaseRunner.m_CurrRunningState ) == resultBase ) {
                                    ToRunBase = resultBase;
                                    return true;
                                }
								else {
									currRunnerlist.Add( resultBase );
									currRunnerlist.Add( Utility.GetAsLookBase( resultBase ) );
								}
							}
						}
                    }
					else {
						// A runner who cannot overrun blocks his current state unless he is
						// heading home.
						if( fromBaseRunner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME ) {
							currRunnerlist.Add( fromBaseRunner.m_CurrRunningState );
							currRunnerlist.Add( Utility.GetAsLookBase( fromBaseRunner.m_CurrRunningState ) );
						}
					}
                }

				break;
		}

		// Every path that does not return early leaves ToRunBase as NONE and returns false,
		// including other play types.
		ToRunBase = AI_BASE_RUNNING.eABR_NONE;
		return false;
    }

    /// <summary>
    /// The ball position is found in this order: while a hit ball exists, the catching player's AI
    /// target point is used, so m_CatchingPlayer must already be set. Next comes the player holding
    /// the ball, then the second throw ball object, which is tested through Unity's object-to-bool
    /// check. Otherwise the origin is returned.
    /// </summary>
    public Vector3 GetCurrBallPos( ) {
        Vector3 ball;

        if( GlobalData.GetSMHitBall( ) != null ) {
            m_CatchingPlayer.GetCurrAITargetPos( out ball );
        }
        else if( GlobalData.GetAttachedPlayer( ) != null ) {
            ball = GlobalData.GetAttachedPlayer( ).GetGameObject( ).transform.position;
        }
        else if( GlobalData.GetThrowBall2() ) {
            ball = GlobalData.GetThrowBall2( ).transform.position;
        }
        else {
            ball = Vector3.zero;
        }

        return ball;
    }

    /// <summary>
    /// Returns the player himself when he is catching, waiting to catch, tagging, or tracing in one
    /// of the four trace states. For a throwing player it returns the throw target. Every other
    /// case gives null.
    /// </summary>
    private AIPlayer GetOldCatchPlayer( AIPlayer aiPlayer ) {
        if( aiPlayer.GetAIType( ) == GAME_AI_TYPE.eGAT_CATCH ) {
            return aiPlayer;
        }
        else if( aiPlayer.GetAIType( ) == GAME_AI_TYPE.eGAT_CATCH_WAIT ) {
            return aiPlayer;
        }
        else if( aiPlayer.GetAIType( ) == GAME_AI_TYPE.eGAT_TAG ) {
            return aiPlayer;
        }
        else if( aiPlayer.GetAIType( ) == GAME_AI_TYPE.eGAT_TRACE ) {
            if( aiPlayer.GetAIStatus( ) == AI_STATUS.eAS_FLY_TRACE ) {
                return aiPlayer;
            }
            else if( aiPlayer.GetAIStatus( ) == AI_STATUS.eAS_MIDDLE_TRACE ) {
                return aiPlayer;
            }
            else if( aiPlayer.GetAIStatus( ) == AI_STATUS.eAS_GROUND_TRACE ) {
                return aiPlayer;
            }
            else if( aiPlayer.GetAIStatus( ) == AI_STATUS.eAS_FOLLOW_TRACE ) {
                return aiPlayer;
            }
        }
        else if( aiPlayer.GetAIType( ) == GAME_AI_TYPE.eGAT_THROW ) {
            AIPlayer throwTarget = aiPlayer.GetThrowToTarget( );
            if( throwTarget != null ) {
                return throwTarget;
            }
        }

        return null;
    }

    public AIPlayer GetBallCatchPlayer( ) {
        return m_CatchingPlayer;
    }

    private void AttackerOnHit( ) {
        m_BaseRunnerManager.SetBallStatus( );
    }

    /// <summary>
    /// Returns true only when the vertical angle is at most 90 and the horizontal angle is strictly
    /// between -90 and 90. For example, LR 45 with LH 30 gives true, while LR exactly 90 gives
    /// false.
    /// </summary>
    private bool CheckForwardFoulBall( ) {
        float lrDegree = GlobalData.GetBallPhysic( ).GetLRDegree( );
        float lhDegree = GlobalData.GetBallPhysic( ).GetLHDegree( );

        if( lhDegree > 90 ) {
            return false;
        }

        if( lrDegree < 90 && lrDegree > -90 ) {
            return true;
        }
        return false;
    }

    public void OnHit2( AIPlayer hitPlayer ) {
        // The foul result is fixed once here and used below to choose the foul, bunt-out or ground
        // status.
        bool isFoulBall = GameRule.CheckFoulBall( );
		if( isFoulBall ) {
			m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_FOUL_BALL );
		}

        // The find lists are shared by every GameRule search, so they are cleared before each new
        // search in the chain.
        ClearFindElement( );

        // 1st, いわゆる最初に捕球を行うキャッチャーを決める
        AIPlayer attendingCatchPlayer = null;
        AIPlayer attendingHustlePlayer = null;
        AIPlayer swapDefPlayer = null;
        DEFENDER_CATCH_TYPE aiCatchType = DEFENDER_CATCH_TYPE.eMCT_NONE;
        DEFENDER_CATCH_TYPE aiHustleType = DEFENDER_CATCH_TYPE.eMCT_NONE;
        DEFENDER_CATCH_TYPE flyCatchType = DEFENDER_CATCH_TYPE.eMCT_NONE;
        DEFENDER_CATCH_TYPE throwType = DEFENDER_CATCH_TYPE.eMCT_NONE;
        DEFENDER_CATCH_TYPE relayType = DEFENDER_CATCH_TYPE.eMCT_NONE;
        DEFENDER_CATCH_TYPE bunthitType = DEFENDER_CATCH_TYPE.eMCT_NONE;

        bool isPickDenseBall = false;

        // 中飛 ( 一部の野手=ショート・サード等 はジャンピング捕球を行う )
        GameRule.FindPossible2MiddleCatchPlayer( m_FindPlayerList, m_FindHPlayerList, m_DefenseTeam.GetDefensePlayer( ), out attendingCatchPlayer, out attendingHustlePlayer, out aiCatchType, out aiHustleType );
        if( attendingCatchPlayer == null ) {

            // 次に飛球を確認
            AIPlayer tagPlayer = null;
            ClearFindElement( );
            // If the fly catcher is the same player found as the hustle player, the hustle role is
            // dropped so one fielder is not given two jobs.
            attendingCatchPlayer = GameRule.FindPossible2FlyCatchPlayer( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer( ), out flyCatchType, out tagPlayer, out throwType, out swapDefPlayer );
            if( attendingCatchPlayer != null && attendingCatchPlayer == attendingHustlePlayer ) {
                // リレーにマークされていなかったら
                attendingHustlePlayer = null;
            }

            // Without a hustle player, the fly search's tag player fills the role, keeping
            // throwType. When a hustle player already exists, throwType is cleared so he gets no
            // throw motion.
            if( attendingHustlePlayer == null ) {
                // 仮にリレー進出者が見つからなかったら　送球者で割り当てる
                attendingHustlePlayer = tagPlayer;
            }
            else {
                // リレー進出者が見つかった場合　送球選手に モーションステータスを割り振らない
                throwType = DEFENDER_CATCH_TYPE.eMCT_NONE;
            }

            // フライで捕球者が見つからなかったら
            if( attendingCatchPlayer == null ) {
                // 中間ゴロでの捕球者を探す
                ClearFindElement( );
                // The middle-grounder search takes the current hustle player as input. Its tag
                // player is used only if no hustle player exists yet; otherwise bunthitType is
                // cleared.
                attendingCatchPlayer = GameRule.FindPossible2MiddleCatchGroundBall( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer( ), attendingHustlePlayer, out tagPlayer, out relayType, out bunthitType );

                if( attendingHustlePlayer == null ) {
                    attendingHustlePlayer = tagPlayer;
                }
                else {
                    // 中間ゴロへの進出選手が見つかった
                    bunthitType = DEFENDER_CATCH_TYPE.eMCT_NONE;
                }

                // 中間ゴロでの捕球選手も見つからなかったら
                if( attendingCatchPlayer == null ) {
                    // ゴロでの捕球者を探す
                    ClearFindElement( );
                    // Both the plain grounder search and the nearest-pick fallback set
                    // isPickDenseBall to true.
                    attendingCatchPlayer = GameRule.FindPossible2CatchGroundBall( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer( ), attendingHustlePlayer );

                    // それでもまだ見つからなかったら
                    if( attendingCatchPlayer == null ) {
                        ClearFindElement( );
                        attendingCatchPlayer = GameRule.FindNearestPickBall( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer( ), attendingHustlePlayer );
                        isPickDenseBall = true;
                    }
                    else {
                        isPickDenseBall = true;
                    }

                    // On this ground path a foul becomes bunt-out or foul status; a fair ball gets
                    // ground status.
                    if( isFoulBall ) {
						if( m_HDLSceneManager.IsBuntOut( ) ) {
							SetAIBallStatus( AI_BALL_STATUS.eABS_BUNT_OUT_STATUS );
						}
						else {
							SetAIBallStatus( AI_BALL_STATUS.eABS_FOUL_STATUS );
						}
                    }
                    else {
                        SetAIBallStatus( AI_BALL_STATUS.eABS_GROUND_STATUS );
                    }
                }
                else {
                    // ゴロ捕球(中間）
                    SetAIBallStatus( AI_BALL_STATUS.eABS_GROUND_STATUS );
                }
            }
            else {
                // A failed diving catch is treated as a grounder, or as a foul on a foul ball. Any
                // other fly catch gets fly status.
                if( flyCatchType == DEFENDER_CATCH_TYPE.eMCT_DIVINGCATCH_FAIL ) {
                    // 空振りダイビングキャッチなら　ゴロ捕球へ
                    if( isFoulBall ) {
                        SetAIBallStatus( AI_BALL_STATUS.eABS_FOUL_STATUS );
                    }
                    else {
                        SetAIBallStatus( AI_BALL_STATUS.eABS_GROUND_STATUS );
                    }
                }
                else {
                    // フライ捕球
                    SetAIBallStatus( AI_BALL_STATUS.eABS_FLY_STATUS );
                }
            }
        }
        else {
            SetAIBallStatus( AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS );
        }

        // ball set
        bool isInit = attendingCatchPlayer.InitTraceAIWithMotion( aiCatchType, flyCatchType, relayType, isPickDenseBall );
        // For foul status the catcher still gets his trace motion, but he is not registered as
        // catching player and no formation or hit commentary runs.
        if( GetAIBallStatus( ) != AI_BALL_STATUS.eABS_FOUL_STATUS ) {
            attendingCatchPlayer.m_AIBallStatus = GetAIBallStatus( );

            SetCatchingPlayer( attendingCatchPlayer );

            SetCatchingHustlePlayer( attendingHustlePlayer );

            // The ball reach time is copied from this player's entry in the find list, which holds
            // the results of the last search that ran.
            for( int i = 0; i < m_FindPlayerList.Length; i++ ) {
                if( m_FindPlayerList[i].aiPlayer == attendingCatchPlayer ) {
                    attendingCatchPlayer.SetBallCatchTime( m_FindPlayerList[i].fBallReachTime, GetAIBallStatus( ) );
                }
            }

            // The formation routine is chosen by the catcher's field role, so the rest of the
            // defense is placed around the player going for the ball.
            switch( attendingCatchPlayer.GetAIRole( ) ) {
                case AIPLAYER_ROLE.eAPR_CATCHER:
                    CATCHERFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_PITCHER:
                    PITCHERFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_FBMAN:
                    FBMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_SBMAN:
                    SBMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_SSMAN:
                    SSMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_TBMAN:
                    TBMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_LFMAN:
                    LFMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_CFMAN:
                    CFMANFormation( attendingCatchPlayer );
                    break;
                case AIPLAYER_ROLE.eAPR_RFMAN:
                    RFMANFormation( attendingCatchPlayer );
                    break;
            }
        }

        if( GetAIBallStatus( ) != AI_BALL_STATUS.eABS_FOUL_STATUS ) {
            switch( attendingCatchPlayer.GetAIRole( ) ) {
                case AIPLAYER_ROLE.eAPR_LFMAN:
                case AIPLAYER_ROLE.eAPR_CFMAN:
                case AIPLAYER_ROLE.eAPR_RFMAN:
                    Vector3 impactPos = GlobalData.GetBallPhysic( ).GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
                    Vector3 startPos = GlobalData.GetBallPhysic( ).GetStartPos( );
                    float impactDist = Vector3.Distance( startPos, impactPos );
                    float hdegree = GlobalData.GetBallPhysic( ).GetLHDegree( );

                    // An outfield ball with a launch angle over 10 and a first landing point more
                    // than 70 units out gets long-ball commentary. It is a homerun if it clears
                    // the fence with no bounce, or with one bounce when the first impact height is
                    // above 1; otherwise it is an outfield call. For example, 25 degrees, 95 units
                    // and clearing at zero impact gives a homerun.
                    if( hdegree > 10 && impactDist > 70 ) {
                        bool overFence = false;

                        BALL_PHYSICS_STATUS physicsState;
                        if( GlobalData.GetBallPhysic( ).IsOverFence( out physicsState ) ) {
                            if( physicsState == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ) {
                                overFence = true;
                            }
                            else if( physicsState == BALL_PHYSICS_STATUS.eBPS_1_IMPACT ) {
                                Vector3 fencePos = GlobalData.GetBallPhysic( ).GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
                                if( fencePos.y > 1 ) {
                                    overFence = true;
                                }
                            }
                        }

                        if( overFence ) {
                            m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_HOMERUN );
                        }
                        else {
                            m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_OUTFILED );
                        }
                    }
                    else {
                        m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_INFIELD );
                    }

                    break;

                default:
                    m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_INFIELD );
                    break;
            }
        }

        if( attendingHustlePlayer != null ) {
            // The hustle player gets the hustle catch type together with throwType and
            // bunthitType, which the steps above may have cleared. The ball status is copied only
            // if his trace was set up.
            bool tryHustle = attendingHustlePlayer.InitTraceAIWithMotion( aiHustleType, throwType, bunthitType, isPickDenseBall );
            if( tryHustle ) {
                attendingHustlePlayer.m_AIBallStatus = GetAIBallStatus( );
            }
        }

        // The swap player from the fly search is only started when the catcher is an outfielder,
        // the swap player is someone else, and he is not an infielder.
        if( swapDefPlayer != null ) {
            if( attendingCatchPlayer != swapDefPlayer ) {
                switch( attendingCatchPlayer.GetAIRole( ) ) {
                    case AIPLAYER_ROLE.eAPR_LFMAN:
                    case AIPLAYER_ROLE.eAPR_CFMAN:
                    case AIPLAYER_ROLE.eAPR_RFMAN:
                        if( !swapDefPlayer.IsInFielder( ) ) {
                            swapDefPlayer.InitTraceAIWithMotion( DEFENDER_CATCH_TYPE.eMCT_NONE, DEFENDER_CATCH_TYPE.eMCT_NONE, DEFENDER_CATCH_TYPE.eMCT_NONE, isPickDenseBall );
                            swapDefPlayer.m_AIBallStatus = GetAIBallStatus( );
                        }
                        break;
                }
            }
        }

        // The judge, attack side and batter are updated after the ball status is final. Steal
        // selection is cancelled, and the force-out states that CalcDefPosition2Throw later reads
        // are set last.
        m_JudgeManager.OnHit( );

        AttackerOnHit( );

        hitPlayer.m_AIBallStatus = GetAIBallStatus( );

        // 選手の状態設定
        m_BaseRunnerManager.CancelSelectStealState( );

        m_BaseRunnerManager.SetRunnerForceOutState( );
    }

    public void OnEnterPitching_RunnerAction( ) {
        m_BaseRunnerManager.OnEnterPitching_RunnerAction( );
    }

    /// <summary>
    /// The base-runner manager runs first. The judge shows a ball call unless the play type is
    /// pitcher, and the defense then returns to its waiting state.
    /// </summary>
    public void OnExitPitching_RunnerAction( ) {
        m_BaseRunnerManager.OnExitPitching_RunnerAction( );
        if( m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER ) {
            m_JudgeManager.JudgeMotionforBase( PLAYER_MOTION_TYPE.ePMT_J_BALL );
        }

        m_DefenseTeam.StartDefenseWait( );
    }

    /// <summary>
    /// Each frame the defense is updated, then the base runners, then the judge.
    /// </summary>
    public void Update( ) {
        // プレイ判定関連
        m_DefenseTeam.Update( );

        // ベースランナー関連
        m_BaseRunnerManager.Update( );

        m_JudgeManager.Update( );
    }

    /// <summary>
    /// The pitcher-change commentary plays for either team. The call always returns true.
    /// </summary>
    public bool ChangePitcher( AIPlayer aiPlayer, bool isDefenceTeam = true ) {
        m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_PITCHER_CHANGE );

        if( isDefenceTeam ) {
            m_DefenseTeam.ChangePitcher( aiPlayer );
        }
        else {
            m_AttackTeam.ChangePitcher( aiPlayer );
        }

        return true;
    }

    /// <summary>
    /// For a switch hitter, the batter's game object is destroyed and his equipment cleared before
    /// he is rebuilt with the same role and uniform. He is then placed back at the plate, which may
    /// put him on the other side for his hand.
    /// </summary>
    public void CheckSwitchBatter( AIPlayer aiBatter ) {
        if( GameRule.IsSwitchHit( aiBatter.GetCardBaseInfo( ).GetHand( ) ) ) {
            UnityEngine.Object.Destroy( aiBatter.GetGameObject( ) );
            aiBatter.ClearAllEquip( );
            aiBatter.ClearTeamEquip( );

            GameRule.BuildAIPlayer( this, aiBatter, aiBatter.GetAIRole( ), aiBatter.GetTeamManager( ).GetUniformID( ) );

            BatterSetBatterPosition( aiBatter, false );
        }
    }

    /// <summary>
    /// The attack team's lineup changes first, then the hitter slot in the base-runner manager for
    /// the current play type.
    /// </summary>
    public bool ChangeBatter( AIPlayer aiPlayer ) {
        m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_BATTER_CHANGE );

        m_AttackTeam.ChangeBatter( aiPlayer );
        m_BaseRunnerManager.ChangePlayer( m_HDLSceneManager.m_PlayType, AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer );

        return true;
    }

    /// <summary>
    /// Nothing is changed when the role has no current runner, but the call still returns true.
    /// </summary>
    public bool ChangeRunner( AIATK_PLAYER_ROLE role, AIPlayer aiPlayer ) {
        AIPlayer oldPlayer = m_BaseRunnerManager.GetPlayer( role );
        if( oldPlayer != null ) {
            m_AttackTeam.ChangeRunner( oldPlayer, aiPlayer );

            m_BaseRunnerManager.ChangePlayer( m_HDLSceneManager.m_PlayType, role, aiPlayer );
        }

        return true;
    }

    public bool ChangeDefencePlayer( AIPlayer aiPlayer, AIPlayer newPlayer ) {
        m_DefenseTeam.ChangeDefencePlayer( aiPlayer, newPlayer );
        return true;
    }

    public void SwapDefencePlayer( AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 defRole ) {
        m_DefenseTeam.SwapDefencePlayer( aiPlayer, defRole );
    }

    /// <summary>
    /// A new TeamManager is built from the id lists and stored at the slot given by the team type,
    /// replacing any team already there.
    /// </summary>
    public void CreateTeam( TEAM_TYPE teamType,uint teamID, uint uniformID, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList ) {
        TeamManager manager = new TeamManager( );

        manager.SetAIManager( this );
        manager.SetTeamID( teamID );
        manager.SetUniformID( uniformID );
        manager.SetDugOutType( teamType );
        manager.AddPlayer( allPlayerList );
        manager.SetDefensePosition( defencePlayerList );
        manager.SetBatterLineUP( batterList );
        manager.SetSubPitcher( subPitcherList );
        manager.SetSubBatter( subBatterList );

        m_TeamManager[( int ) teamType] = manager;
    }

    /// <summary>
    /// Same as the overload above, except the simulation team data is attached before the ids and
    /// lists are applied.
    /// </summary>
    public void CreateTeam( TEAM_TYPE teamType,uint teamID, uint uniformID, AISimulationTeam teamData, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[] subPitcherList ) {

        TeamManager manager = new TeamManager( );

        manager.SetAIManager( this );
        manager.SetSimulationTeamData( teamData );
        manager.SetTeamID( teamID );
        manager.SetUniformID( uniformID );
        manager.SetDugOutType( teamType );
        manager.AddPlayer( allPlayerList );
        manager.SetDefensePosition( defencePlayerList );
        manager.SetBatterLineUP( batterList );
        manager.SetSubPitcher( subPitcherList );
        manager.SetSubBatter( subBatterList );

        m_TeamManager[( int ) teamType] = manager;
    }

    public void ApplyShadow( SHADOW_OPTION shOption ) {
        m_DefenseTeam.ApplyShadow( shOption );
        m_BaseRunnerManager.ApplyShadow( shOption );

        m_JudgeManager.ApplyShadow( shOption );
    }

    /// <summary>
    /// Both team slots 0 and 1 must have been filled by CreateTeam before this is called.
    /// </summary>
    public void UpdateTeamCalcAIStat( ) {
        m_TeamManager[0].UpdateTeamCalcAIStat( );
        m_TeamManager[1].UpdateTeamCalcAIStat( );
    }

    /// <summary>
    /// Only the defense and the base runners draw gizmos; the judge manager draws none.
    /// </summary>
    public void OnDrawGizmos() {
        m_DefenseTeam.OnDrawGizmos();
        m_BaseRunnerManager.OnDrawGizmos();
    }
}
