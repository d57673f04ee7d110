/*
 * Turns in-game situations into spoken commentary and plays it. PlayCommentary looks up a
 * situation's row in the commentator table, follows up to ten list ids into the commentator list
 * table, and passes each group to CommentatorConditionCheck, which tests each candidate against
 * live match state and picks one file name at random from the ones that qualify. The chosen clips
 * are loaded from asset bundles into a ten-slot array, and slot 0 starts playing. Update then
 * plays the following slots in order until it reaches an empty one. A priority byte, cleared by
 * StopSound, keeps a lower-priority situation from cutting off a higher-priority one that is still
 * queued or playing.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class CommentaryManager : MonoBehaviour 
{
	// KBO
	private BCommentatorTBL		m_CommentatorTBL;
	/// <summary>
	/// Both tables are fetched once in Initialize; PlayCommentary reads them on every call, so it
	/// needs Initialize to have run first.
	/// </summary>
	private BCommentatorListTBL m_CommentatorListTBL;

	/// <summary>
	/// Queue of clips for the current commentary, played in index order by Update. It has ten slots
	/// because PlayCommentary checks at most ten list ids and adds at most one file per id, so the
	/// queue can never overflow.
	/// </summary>
	private Object[]			m_SoundList = new Object[ 10 ];
	/// <summary>
	/// Index of the slot now playing. It stays -1 until the first PlaySound call, and that keeps
	/// Update from touching the audio source before any commentary has started.
	/// </summary>
	private short				m_CurSound = -1;
	/// <summary>
	/// Its AudioSource is the only output used here. Every Stop, Play, clip and volume change goes
	/// through GetComponent on this object.
	/// </summary>
	private GameObject			m_SoundObject;
	private bool				m_bInitialize = false;
	/// <summary>
	/// Priority of the commentary now queued. A new situation is accepted only if its priority is
	/// at least this value, so an equal priority interrupts and a lower one is dropped. StopSound
	/// resets it to 0, which lets any situation through.
	/// </summary>
	private byte				m_btCurSoundPriority;
	/// <summary>
	/// Scene manager that supplies counts, runners, innings and players for most condition checks.
	/// It must be set through SetHDLSceneManager before any situation whose list rows read it.
	/// </summary>
	private HDLSceneManager     m_HDLmanager;

	/// <summary>
	/// Start only delegates to Initialize. The guard flag lets other code call Initialize earlier
	/// without doing the work twice.
	/// </summary>
	void Start()
	{
		Initialize();
	}

	public void Initialize()
	{
		// Returns at once on repeat calls, so the object lookup and table fetches happen only once
		// per instance.
		if( m_bInitialize ) return;

		// Looks up the scene object by name. The StopSound, SetVolume, PlaySound and Update paths
		// all need this object to exist and to carry an AudioSource.
		m_SoundObject = GameObject.Find( "CommentarySound" );

		m_CommentatorTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMENTATOR_TBL ) as BCommentatorTBL;
		m_CommentatorListTBL = GlobalData.GetTable( TBL_NAME.eTN_COMMENTATOR_LIST_TBL ) as BCommentatorListTBL;

		m_bInitialize = true;
	}

	/// <summary>
	/// Stores the scene manager that CommentatorConditionCheck queries. Nothing here clears it, so
	/// it keeps pointing at whatever manager was passed last.
	/// </summary>
	public void SetHDLSceneManager( HDLSceneManager manager )
	{
		m_HDLmanager = manager;
	}

	/// <summary>
	/// Runs the whole pipeline for one situation: gate by game mode, find the situation row, check
	/// its priority against the queued commentary, collect one file per list id, then replace the
	/// queue and start playback. bOut and StealRunner are only read by the throw-result and
	/// steal-related checks.
	/// </summary>
	public void PlayCommentary( COMMENTATOR_SITUATION Situation , bool bOut = false , AIPlayer StealRunner = null )
	{
		// Tutorial games never get commentary. In promotion mode, commentary plays only at season
		// level 1; every other level returns here.
		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Tutorial)
			return;
		
		if(GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion)
		{
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel != 1)
				return;
		}
		
		List< string > wavList = new List<string>();

		// Situation row lookup. A missing row logs an error and plays nothing, so any current
		// commentary keeps going.
		BCommentatorData CommentatorData = m_CommentatorTBL.GetCommentatorData( Situation );
		
		if( CommentatorData == null )
		{
			Debug.LogError( "해설 상황 - "+Situation.ToString()+" - 에 해당하는 것이 테이블에 없음" );
			return;
		}

		// Drops the request if something of higher priority is queued. For example, with 5 queued,
		// a priority 3 situation returns here, but another priority 5 situation replaces it.
		if( CommentatorData.Priority < m_btCurSoundPriority )
			return;

		// Walks the row's ten list-id slots in order. That order becomes the playback order of the
		// clips.
		for( int i = 0 ; i < 10 ; ++i )
		{
			// An id of 0 marks an unused slot and is skipped without a table lookup.
			if( CommentatorData.CommentatorList[ i ] == 0 ) continue;
			
			List< BCommentatorListData > ListGroup;
			m_CommentatorListTBL.GetCommentatorListData( CommentatorData.CommentatorList[ i ], out ListGroup );
			
			// Returns one random qualifying file name from the group, or null when no row in it
			// qualifies. A null just leaves that slot out, so gaps don't stay in the queue.
			string wav = CommentatorConditionCheck( ListGroup, bOut, StealRunner );

			if( wav != null )
			{
				wavList.Add( wav );
			}
		}

		// The current commentary is stopped only if at least one file qualified. If nothing
		// qualified, the old clip plays on and its priority stays in place.
		if( wavList.Count > 0 )
		{
			// StopSound has to come before the priority assignment, because StopSound sets the
			// priority back to 0 and would overwrite the new value.
			StopSound();
			
			m_btCurSoundPriority = CommentatorData.Priority;
			
			// Each file name maps to a bundle named "AssetBundle_Commentary_" plus the name, with
			// the asset path "Commentary/" plus the name. For example, a file "x1" loads from
			// bundle "AssetBundle_Commentary_x1" at "Commentary/x1".
			for( int i = 0 ; i < wavList.Count ; i++ )
			{
				m_SoundList[i] = AssetBundleManager.LoadUncompressedAssetBundleData_MainAsset( "AssetBundle_Commentary_" + wavList[i] , "Commentary/" + wavList[i] ) as AudioClip;
			}

			// Only the first clip starts here. Update picks up slots 1 onward as each clip
			// finishes.
			PlaySound( 0 );
		}
	}
	
	/// <summary>
	/// Halts the audio source, detaches its clip, empties all ten queue slots and clears the
	/// priority. m_CurSound is left as it is, so Update's end-of-queue branch keeps calling this
	/// method on later frames while the source stays silent.
	/// </summary>
	public void StopSound()
	{
		m_SoundObject.GetComponent<AudioSource>().Stop();
		
		m_SoundObject.GetComponent<AudioSource>().clip = null;
		
		for( int i = 0 ; i < 10 ; i++ )
		{
			m_SoundList[ i ] = null;
		}
		
		// Priority 0 means nothing is held. Any later situation passes the priority check in
		// PlayCommentary.
		m_btCurSoundPriority = 0;
	}
	
	/// <summary>
	/// Applies the saved broadcast volume to the source right away. PlaySound also reapplies the
	/// same setting each time a clip starts, so a change also takes effect from the next clip
	/// onward.
	/// </summary>
	public void SetVolume()
	{
		m_SoundObject.GetComponent<AudioSource>().volume = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume;
	}
	
	/// <summary>
	/// Starts one queue slot and records it as current. Update uses that index to pick the
	/// following slot.
	/// </summary>
	private void PlaySound( short index )
	{
		m_CurSound = index;
		
		m_SoundObject.GetComponent<AudioSource>().clip = m_SoundList[ index ] as AudioClip;
		
		m_SoundObject.GetComponent<AudioSource>().volume = GlobalData.GetLevelManager().m_GameDataStorage.save_Config.m_broadcastVolume;
		
		m_SoundObject.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Filters one list group against live match state and returns a random file name from the rows
	/// that pass. Each row has a Func that selects a kind of test and a Param that selects the
	/// variant. Within a Func, Param 0 often means "always qualifies". A row is added each time one
	/// of its checks passes, so a file can appear more than once and count more than once in the
	/// random pick.
	/// </summary>
	private string CommentatorConditionCheck( List< BCommentatorListData > CommentatorListGroup , bool bOut , AIPlayer StealRunner )
	{
		// An empty group returns null straight away, so PlayCommentary skips this slot.
		if( CommentatorListGroup.Count == 0 )
			return null;
		
		List< string > TargetSoundList = new List<string>();

		for( int i = 0 ; i < CommentatorListGroup.Count ; ++i )
		{
			// Func is stored as a number and cast to the enum. A value that no case handles adds
			// nothing.
			switch( ( COMMENTATOR_CHECK_FUNC )( CommentatorListGroup[ i ].Func ) )
			{
				// These two kinds have no condition: every such row is a candidate.
				case COMMENTATOR_CHECK_FUNC.eBCF_RANDOM:
				case COMMENTATOR_CHECK_FUNC.eBCF_BALL_JUDGE:
					TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_RIVAL_MATCH:
					{
						// For this Func, Param 0 always qualifies. Param 1 tests the pairing of
						// the two lineups, and Params 2 to 10 compare the current ground index
						// with a fixed value for each Param.
						if( CommentatorListGroup[ i ].Param == 0 )// 홈팀과 원정팀 비교
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 1 )// 팀끼리의 상성 비교
						{
							// Lineup 1 is treated as this side and lineup 0 as the opponent. Each
							// listed pairing also appears in the reverse direction, so the result
							// doesn't depend on which side holds lineup 1. Teams without a case
							// never match.
							KBO_TEAM MyTeam = Utility.GetTeamUID( GlobalData.m_PlayData.lineupUID[ 1 ] );
							KBO_TEAM OpponentTeam = Utility.GetTeamUID( GlobalData.m_PlayData.lineupUID[ 0 ] );
							
							switch( MyTeam )
							{
							case KBO_TEAM.eKT_DOOSAN:
								if( OpponentTeam == KBO_TEAM.eKT_LG || OpponentTeam == KBO_TEAM.eKT_SK ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;
								
							case KBO_TEAM.eKT_LG:
								if( OpponentTeam == KBO_TEAM.eKT_DOOSAN || OpponentTeam == KBO_TEAM.eKT_NEXEN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;
								
							case KBO_TEAM.eKT_NEXEN:
								if( OpponentTeam == KBO_TEAM.eKT_LG ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;

							case KBO_TEAM.eKT_KIA:
								if( OpponentTeam == KBO_TEAM.eKT_SAMSUNG ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;

							case KBO_TEAM.eKT_SAMSUNG:
								if( OpponentTeam == KBO_TEAM.eKT_KIA ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;

							case KBO_TEAM.eKT_SK:
								if( OpponentTeam == KBO_TEAM.eKT_DOOSAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;

							case KBO_TEAM.eKT_LOTTE:
								if( OpponentTeam == KBO_TEAM.eKT_NC ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;

							case KBO_TEAM.eKT_NC:
								if( OpponentTeam == KBO_TEAM.eKT_LOTTE ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
								break;
							}
						}
						else if( CommentatorListGroup[ i ].Param == 2 )// 마산 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200002 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 3 )// 잠실 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200003 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 4 )// 광주 구장 O
						{
							// Params 4 and 7 test the same ground index. They differ only in which
							// team must be in lineup 1, so at most one of them matches in a given
							// game.
							if( GlobalData.m_PlayData.groundIndex == 200001 && Utility.GetTeamUID( GlobalData.m_PlayData.lineupUID[ 1 ] ) == KBO_TEAM.eKT_DOOSAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 5 )// 문학 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200005 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 6 )// 대구 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200006 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 7 )// 광주 구장 O
						{
							if( GlobalData.m_PlayData.groundIndex == 200001 && Utility.GetTeamUID( GlobalData.m_PlayData.lineupUID[ 1 ] ) == KBO_TEAM.eKT_LG ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 8 )// 창원 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200007 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 9 )// 고척 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200004 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 10 )// 사직 구장
						{
							if( GlobalData.m_PlayData.groundIndex == 200008 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
					}
					break;
					
				// Turns the score comparison into a code: 2 for a tie, and otherwise 0 or 1
				// depending on the sign of the comparison and whether IsMyHome is set. A row
				// qualifies when its Param equals that code. For example, a negative comparison
				// with IsMyHome true gives code 1, so only Param 1 rows match.
				case COMMENTATOR_CHECK_FUNC.eBCF_GAME_RESULT:
				{
					int WinLoseOrDraw = -1;
					
					int score = GlobalData.m_PlayData.AIsimulator.CompareScore();
					
					if( score < 0 )
					{
						WinLoseOrDraw = GlobalData.m_PlayData.IsMyHome ? 1 : 0;
					}
					else if( score > 0 )
					{
						WinLoseOrDraw = GlobalData.m_PlayData.IsMyHome ? 0 : 1;
					}
					else
					{
						WinLoseOrDraw = 2;
					}
					
					if( CommentatorListGroup[ i ].Param == 0 && WinLoseOrDraw == 0 )
					{
						// These log calls go through the error channel even when a row simply
						// matches. The added file is the same either way.
						Debug.LogError( "WinLoseOrDraw : " + WinLoseOrDraw + ", FileName : " + CommentatorListGroup[ i ].FileName );
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 && WinLoseOrDraw == 1 )
					{
						Debug.LogError( "WinLoseOrDraw : " + WinLoseOrDraw + ", FileName : " + CommentatorListGroup[ i ].FileName );
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 2 && WinLoseOrDraw == 2 )
					{
						Debug.LogError( "WinLoseOrDraw : " + WinLoseOrDraw + ", FileName : " + CommentatorListGroup[ i ].FileName );
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
					
				case COMMENTATOR_CHECK_FUNC.eBCF_PRE_INNING_SCORED:
				{
					// Param 0 always qualifies. Params 1 to 3 read last inning's runs: in the top
					// half from team 1 at inning minus 2, otherwise from team 0 at inning minus 1.
					// For example, with GetInning returning 5 in the top half, team 1's index-3
					// entry is read.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 )
					{
						int PreInningScore = 0;
						
						if( GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP )
						{
							PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 1 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 2 );
						}
						else
						{
							PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 0 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 1 );
						}
						
						// Param 1 qualifies when that previous-inning total is 0.
						if( PreInningScore == 0 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 2 )
					{
						int PreInningScore = 0;
						
						// Param 2 reads the score only for a home game in the top half or an away
						// game in the bottom half. In any other case PreInningScore stays 0 and
						// the row can't match.
						if( GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP )
						{
							if( GlobalData.m_PlayData.IsMyHome == true )
								PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 1 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 2 );
						}
						else
						{
							if( GlobalData.m_PlayData.IsMyHome == false )
								PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 0 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 1 );
						}
						
						if( PreInningScore > 0 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 3 )
					{
						// Param 3 reverses Param 2's sides: an away game in the top half or a home
						// game in the bottom half. Otherwise the score stays 0 and nothing is
						// added.
						int PreInningScore = 0;
						
						if( GlobalData.m_PlayData.AIsimulator.m_InningType == INNING_TYPE.eIT_TOP )
						{
							if( GlobalData.m_PlayData.IsMyHome == false )
								PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 1 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 2 );
						}
						else
						{
							if( GlobalData.m_PlayData.IsMyHome == true )
								PreInningScore = m_HDLmanager.GetAIPlayerManager().m_TeamManager[ 0 ].GetInningScore( ( int )( m_HDLmanager.GetInning() ) - 1 );
						}
						
						if( PreInningScore > 0 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_OUT_COUNT:
				{
					// Params 0 to 2 qualify only when they equal the current out count. Any other
					// count matches no row.
					int OutCount = (int)( m_HDLmanager.GetOutCount() );
					
					if( OutCount == 0 && CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( OutCount == 1 && CommentatorListGroup[ i ].Param == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( OutCount == 2 && CommentatorListGroup[ i ].Param == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;

				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER:
				{
					// The runner Params form a fixed occupancy table, not a bit mask: 0 empty, 1
					// first only, 2 second only, 3 third only, 4 first and second, 5 first and
					// third, 6 second and third, 7 loaded. For example, Param 3 means a runner on
					// third alone.
					AIPlayer FirstRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
					AIPlayer SecondRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
					AIPlayer ThirdRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
					
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						if( FirstRunner == null && SecondRunner == null && ThirdRunner == null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 1 )
					{
						if( FirstRunner != null && SecondRunner == null && ThirdRunner == null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 2 )
					{
						if( FirstRunner == null && SecondRunner != null && ThirdRunner == null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 3 )
					{
						if( FirstRunner == null && SecondRunner == null && ThirdRunner != null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 4 )
					{
						if( FirstRunner != null && SecondRunner != null && ThirdRunner == null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 5 )
					{
						if( FirstRunner != null && SecondRunner == null && ThirdRunner != null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 6 )
					{
						if( FirstRunner == null && SecondRunner != null && ThirdRunner != null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( CommentatorListGroup[ i ].Param == 7 )
					{
						if( FirstRunner != null && SecondRunner != null && ThirdRunner != null )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_SPECIAL_BATTER:
				{
					// Param 0 always qualifies. Any other Param must equal the unique value that
					// the player card table reports for the current hitter's card id.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else
					{
						uint CardUID = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetCardID();
						BPlayerCardTBL tbl = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
						
						if( tbl.FindUniqueValue( CardUID ) == ( int )CommentatorListGroup[ i ].Param )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
				}
				break;
				//안타 체크
				case COMMENTATOR_CHECK_FUNC.eBCF_3OR_MORE_BA:
				{
					// Despite the names, OutCount holds the hitter's BATS value from today's
					// record and StrikeCount holds today's hits. Each at-bat total has its own
					// Param band: 3 at-bats use 0 to 3, 4 use 4 to 8, 2 use 9 to 11 and 5 use 12
					// to 17, each offset by the hit count. For example, 4 at-bats and 2 hits needs
					// Param 6. Other at-bat totals never match.
					int OutCount = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.BATS );

					int StrikeCount = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits();

					if( OutCount == 3 )
					{
						if( StrikeCount == 0 && CommentatorListGroup[ i ].Param == 0 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 1 && CommentatorListGroup[ i ].Param == 1 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 2 && CommentatorListGroup[ i ].Param == 2 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 3 && CommentatorListGroup[ i ].Param == 3 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( OutCount == 4 )
					{
						if( StrikeCount == 0 && CommentatorListGroup[ i ].Param == 4 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 1 && CommentatorListGroup[ i ].Param == 5 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 2 && CommentatorListGroup[ i ].Param == 6 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 3 && CommentatorListGroup[ i ].Param == 7 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 4 && CommentatorListGroup[ i ].Param == 8 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( OutCount == 2 )
					{
						if( StrikeCount == 0 && CommentatorListGroup[ i ].Param == 9 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 1 && CommentatorListGroup[ i ].Param == 10 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 2 && CommentatorListGroup[ i ].Param == 11 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
					else if( OutCount == 5 )
					{
						if( StrikeCount == 0 && CommentatorListGroup[ i ].Param == 12 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 1 && CommentatorListGroup[ i ].Param == 13 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 2 && CommentatorListGroup[ i ].Param == 14 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 3 && CommentatorListGroup[ i ].Param == 15 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 4 && CommentatorListGroup[ i ].Param == 16 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( StrikeCount == 5 && CommentatorListGroup[ i ].Param == 17 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
				}
				break;

				case COMMENTATOR_CHECK_FUNC.eBCF_HOMERUN_BEFORE:
				{
					// Only Param 0 is tested, and only when the hitter already has a home run
					// today. Other Params never qualify.
					int RecordHomeRun = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.HOMERUN );
					if( RecordHomeRun > 0 && CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				case COMMENTATOR_CHECK_FUNC.eBCF_FIRST_BALL:
				{
					// Uses the sum of strikes and balls. Param 0 always qualifies, and Params 1 to
					// 3 match totals of 0, 1 and 2. For example, one strike and one ball gives 2,
					// so Param 3 matches.
					int NowCount = m_HDLmanager.GetStrikeCount() + m_HDLmanager.GetBallCount();

					if( CommentatorListGroup[i].Param == 1 && NowCount == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[i].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[i].Param == 2 && NowCount == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[i].Param == 3 && NowCount == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				//볼 카운트
				case COMMENTATOR_CHECK_FUNC.eBCF_BALL_COUNT:
				{
					// Each count maps to one Param: with 0 strikes Param is balls minus 1, with 1
					// strike it is 3 plus balls, and with 2 strikes it is 7 plus balls. For
					// example, 1-2 gives Param 5. A 0-0 count matches none.
					int StrikeCount = m_HDLmanager.GetStrikeCount();
					int BallCount = m_HDLmanager.GetBallCount();

					if( CommentatorListGroup[ i ].Param == 0 && StrikeCount == 0 && BallCount == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 && StrikeCount == 0 && BallCount == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 2 && StrikeCount == 0 && BallCount == 3 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 3 && StrikeCount == 1 && BallCount == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 4 && StrikeCount == 1 && BallCount == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 5 && StrikeCount == 1 && BallCount == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 6 && StrikeCount == 1 && BallCount == 3 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 7 && StrikeCount == 2 && BallCount == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 8 && StrikeCount == 2 && BallCount == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 9 && StrikeCount == 2 && BallCount == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 10 && StrikeCount == 2 && BallCount == 3 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_HOLD_BASE:
				{
					// Param 0 always qualifies. Params 1 to 3 match when the pitcher's throw
					// target holds first, second or third base. A null target matches none.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 )
					{
						AIPlayer ThrowToTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();
						
						if( ThrowToTarget != null )
						{
							if( ThrowToTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
					}
					else if( CommentatorListGroup[ i ].Param == 2 )
					{
						AIPlayer ThrowToTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();
						
						if( ThrowToTarget != null )
						{
							if( ThrowToTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
					}
					else if( CommentatorListGroup[ i ].Param == 3 )
					{
						AIPlayer ThrowToTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();
						
						if( ThrowToTarget != null )
						{
							if( ThrowToTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_3STBASE )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
					}
				}
				break;
				
				// 파울
				case COMMENTATOR_CHECK_FUNC.eBCF_FOUL_DIRECTION:
				{
					// Only Params 0 to 2 are used. When lh is below 90, Param 0 covers flr in
					// (-100, -40], Param 1 covers [40, 100), and Param 2 covers |flr| of 100 or
					// more. When lh is above 90, only Param 2 qualifies. An lh of exactly 90, or
					// an flr between -40 and 40, matches no row.
					float flr = GlobalData.GetBallPhysic().GetLRDegree();
					float lh = GlobalData.GetBallPhysic().GetLHDegree();
					
					if( lh < 90.0f ) // 타구가 3루수 옆구리 머리위로 넘어 간 경우는 파울로 잡자.
					{
						if( CommentatorListGroup[ i ].Param == 0 && flr <= -40.0f && flr > -100.0f )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 1 && flr >= 40.0f && flr < 100.0f )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 2 )
						{
							// 파울 치고 꼬인 경우(포수 뒷쪽 300 나온 이후에 꼬인 경우 제외)
							if( flr <= -100.0f || flr >= 100.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
					}
					else if( lh > 90.0f && CommentatorListGroup[ i ].Param == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_BUNT_DIRECTION :
				{
					// Param 0 qualifies before any angle is read. The direction tests that follow
					// use Params 1 to 3 only, so they can't add a Param 0 row a second time.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					
					// 번트
					float flr = GlobalData.GetBallPhysic().GetLRDegree();
					float lh = GlobalData.GetBallPhysic().GetLHDegree();
					
					if( lh < 90.0f ) // 타구가 3루수 옆구리 머리위로 넘어 간 경우는 파울로 잡자.
					{
						// Bunt sectors apply only when lh is below 90: Param 1 covers flr in
						// [22.5, 50), Param 2 covers (-22.5, 22.5), and Param 3 covers (-50,
						// -22.5]. For example, flr = -30 matches only Param 3.
						if( CommentatorListGroup[ i ].Param == 1 && flr >= 22.5f && flr < 50.0f )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 2 && flr > -22.5f && flr < 22.5f )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 3 && flr <= -22.5f && flr > -50.0f )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_DEF_CATCH_THE_BALL:
				{
					// The role of the catching player decides most of these rows. The same role
					// maps to different Params for fly balls and other balls, so table rows have
					// to use the Param that fits the ball type.
					AIPlayerManager kPlayerMgr = m_HDLmanager.GetAIPlayerManager();
					AIPLAYER_ROLE eRole = kPlayerMgr.GetCatchingPlayer().GetAIRole();
					if( ( kPlayerMgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS ) ||
						( kPlayerMgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS ) )
					{
						// For fly and middle-fly balls, Param 0 always qualifies, Param 1 means
						// the pitcher, and Params 7 to 14 cover the other fielding roles.
						if( CommentatorListGroup[ i ].Param == 0 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						else if( CommentatorListGroup[ i ].Param == 1 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_PITCHER ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 7 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_LFMAN) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 8 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_RFMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 9 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_CFMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 10 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_CATCHER ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 11 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_FBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 12 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_SBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 13 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_SSMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 14 )	
						{
							if( eRole == AIPLAYER_ROLE.eAPR_TBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
					}
					else 
					{
						// For every other ball status, Params 2 to 6 pick the first, second,
						// short, third-base and pitcher roles. Fly-only Params such as 0 or 7
						// can't match here.
						if( CommentatorListGroup[ i ].Param == 2 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_FBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 3 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_SBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 4 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_SSMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 5 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_TBMAN ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
						else if( CommentatorListGroup[ i ].Param == 6 )
						{
							if( eRole == AIPLAYER_ROLE.eAPR_PITCHER ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
						}
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_HOMERUN:
				{
					// Counts runners still on base plus those who have already come home, so
					// Params 1 to 4 equal that total plus one. For example, two on base and one
					// already home makes 3, which needs Param 4. Param 0 always qualifies.
					int RunnerCount = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerCount() + m_HDLmanager.GetHomeInRunnerCount();
					
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 && RunnerCount == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 2 && RunnerCount == 1 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 3 && RunnerCount == 2 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 4 && RunnerCount == 3 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_OUTFIELD_HIT_DIRECTION:
				{
					// Param 0 qualifies unconditionally, before the distance check.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					
					float flr = GlobalData.GetBallPhysic().GetLRDegree();
					float lh = GlobalData.GetBallPhysic().GetLHDegree();
					
					Vector3 NextOut = GlobalData.GetBallPhysic().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
					Vector3 HomeBase = GlobalData.GetBallPhysic().GetStartPos();
					
					// Range is the straight-line distance from the ball's start position to its
					// zero-impact position.
					float lRange = Vector3.Distance( HomeBase , NextOut );

					// Beyond a range of 90, only Param 6 can qualify. The continue moves straight
					// to the next row of the group and skips the sector tests below.
					if( lRange > 90.0f )
					{
						if( CommentatorListGroup[ i ].Param == 6 )
						{
							TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
						}
						continue;
					}
					// There are five sectors by flr: Param 1 below -27, Param 4 in [-27, -9),
					// Param 2 in [-9, 9), Param 5 in [9, 27), and Param 3 at 27 or more. For
					// example, flr = 12 matches Param 5.
					if( CommentatorListGroup[ i ].Param == 1 && flr < -27.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 2 && flr >= -9.0f && flr < 9.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 3 && flr >= 27.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 4 && flr >= -27.0f && flr < -9.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 5 && flr >= 9.0f && flr < 27.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_INFIELD_HIT_DIRECTION:
				{
					// Param 0 always qualifies. The other Params mix flr with the launch angle lh
					// and the original force value.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					
					float flr = GlobalData.GetBallPhysic().GetLRDegree();
					float lh = GlobalData.GetBallPhysic().GetLHDegree();
					float start = GlobalData.GetBallPhysic().GetOrigForce();
					
					Vector3 NextOut = GlobalData.GetBallPhysic().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
					Vector3 HomeBase = GlobalData.GetBallPhysic().GetStartPos();
					
					float lRange = Vector3.Distance( HomeBase , NextOut );
					
					// Params 1 to 4 need lh of 10 or less and force of 300 or more. Param 1 needs
					// flr above 40, Param 2 needs (10, 20], Param 3 needs (-20, -10], and Param 4
					// needs -40 or below.
					if( CommentatorListGroup[ i ].Param == 1 && flr > 40.0f && lh <= 10.0f && start >= 300.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 2 && flr <= 20.0f && flr > 10.0f && lh <= 10.0f && start >= 300.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 3 && flr <= -10.0f && flr > -20.0f && lh <= 10.0f && start >= 300.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 4 && flr <= -40.0f && lh <= 10.0f && start >= 300.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 5 && flr <= 10.0f && flr > -10.0f && lh <= 6.0f )
					{
						// Param 5 covers the centre band (-10, 10] with a lower lh limit of 6 and
						// no force limit. Params 6 and 7 cover (20, 40] and (-40, -20] with force
						// of 400 or less. An flr in those bands with stronger force matches
						// neither.
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 6 && flr <= 40.0f && flr > 20.0f && lh <= 10.0f && start <= 400.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 7 && flr <= -20.0f && flr > -40.0f && lh <= 10.0f && start <= 400.0f )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 8 && lh > 10 && lh < 90 )
					{
						// Param 8 ignores direction and force and matches any lh strictly between
						// 10 and 90.
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_HIT:
				{
					// Param 0 always qualifies. Every other hit Param also needs lh below 90.
					if( CommentatorListGroup[ i ].Param == 0 )
					{
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					
					float flr = GlobalData.GetBallPhysic().GetLRDegree();
					float lh = GlobalData.GetBallPhysic().GetLHDegree();
					Vector3 NextOut = GlobalData.GetBallPhysic().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
					Vector3 HomeBase = GlobalData.GetBallPhysic().GetStartPos();
					
					float lRange = Vector3.Distance( HomeBase , NextOut );
					
					if( lh < 90.0f )
					{
						// A fence collision at the zero-impact bounce allows only Param 18 and
						// skips all distance and angle bands.
						if( GlobalData.GetBallPhysic().GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetFenceCollision() == true )
						{
							if( CommentatorListGroup[ i ].Param == 18 )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
						else if( lRange < 70.0f && lh <= 10.0f )
						{
							// Short, low hits (range under 70, lh of 10 or less) use seven
							// 10-degree bands: Param 1 above 30, then 2, 3, 4, 5 and 6, and Param
							// 7 at -30 or below. For example, flr = 15 matches Param 3.
							if( CommentatorListGroup[ i ].Param == 1 && flr > 30.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 2 && flr <= 30.0f && flr > 20.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 3 && flr <= 20.0f && flr > 10.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 4 && flr <= 10.0f && flr > -10.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 5 && flr <= -10.0f && flr > -20.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 6 && flr <= -20.0f && flr > -30.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 7 && flr <= -30.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
						else if( lRange < 90.0f )
						{
							// This band catches ranges under 90 that didn't meet the short, low
							// test, including short hits with lh above 10. Params 16 and 17
							// overlap the outer sectors. For example, flr = -45 matches both Param
							// 8 and Param 16 rows.
							if( CommentatorListGroup[ i ].Param == 8 && flr < -27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 10 && flr >= -9.0f && flr < 9.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 12 && flr >= 27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 14 && flr >= -27.0f && flr < -9.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 15 && flr >= 9.0f && flr < 27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 16 && flr < -40.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 17 && flr > 40.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
						else if( lRange >= 90.0f )
						{
							// Long hits reuse Params 14 to 17 from the middle band, but the left,
							// centre and right sectors get their own Params 9, 11 and 13.
							if( CommentatorListGroup[ i ].Param == 9 && flr < -27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 11 && flr >= -9.0f && flr < 9.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 13 && flr >= 27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 14 && flr >= -27.0f && flr < -9.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 15 && flr >= 9.0f && flr < 27.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 16 && flr < -40.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
							else if( CommentatorListGroup[ i ].Param == 17 && flr > 40.0f )
							{
								TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
							}
						}
					}
				}
				break;
				
				//던지기
				case COMMENTATOR_CHECK_FUNC.eBCF_THROW_BALL:
				{
					// Base role of the throw target of the player that GlobalData reports as
					// attached. Params 1 to 5 stand for first, second, third, home and no base.
					AIBASE_PLAYER_ROLE ThrowToBase = GlobalData.GetAttachedPlayer().GetThrowToTarget().GetBaseRole();
					if( CommentatorListGroup[ i ].Param == 1 && ThrowToBase == AIBASE_PLAYER_ROLE.eABPR_1STBASE ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
					else if( CommentatorListGroup[ i ].Param == 2 && ThrowToBase == AIBASE_PLAYER_ROLE.eABPR_2STBASE )
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
					else if( CommentatorListGroup[ i ].Param == 3 && ThrowToBase == AIBASE_PLAYER_ROLE.eABPR_3STBASE )
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
					else if( CommentatorListGroup[ i ].Param == 4 && ThrowToBase == AIBASE_PLAYER_ROLE.eABPR_HOME )
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
					else if( CommentatorListGroup[ i ].Param == 5 && ThrowToBase == AIBASE_PLAYER_ROLE.eABPR_NONE ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_THROW_RESULT:
				{
					// Depends only on the bOut argument of PlayCommentary: Param 1 when the play
					// was an out, Param 2 when it wasn't.
					if( CommentatorListGroup[ i ].Param == 1 && bOut == true ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
					else if( CommentatorListGroup[ i ].Param == 2 && bOut == false ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); 
					}
				}
				break;
				
				case COMMENTATOR_CHECK_FUNC.eBCF_HUTSLE_DEF:
				{
					// Param 0 always qualifies. Param 1 needs the ball-catching player to be in
					// diving-catch status.
					if( CommentatorListGroup[ i ].Param == 0 ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
					else if( CommentatorListGroup[ i ].Param == 1 
					         && m_HDLmanager.GetAIPlayerManager().GetBallCatchPlayer().GetDefenderActionStatus() == AI_ACTION_STATUS.eAAS_DIVINGCATCH ) 
					{ 
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}
				}
				break;
				
				//타자 출루    
				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_EXIST:
				{
					// Param 0 matches no runners on base and Param 1 matches exactly one. Other
					// counts add nothing here.
					int RunnerCount = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerCount();
					if( CommentatorListGroup[ i ].Param == 0 && RunnerCount == 0 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					else if( CommentatorListGroup[ i ].Param == 1 && RunnerCount == 1 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					
					// The same row is also checked against the hitter's unique card value. A row
					// that passes both checks is added twice, which doubles its weight in the
					// random pick.
					uint CardUID = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetCardID();
					BPlayerCardTBL tbl = GlobalData.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
					if( tbl.FindUniqueValue( CardUID ) == ( int )CommentatorListGroup[ i ].Param )
					{
						Debug.LogError( "플레이어 특수 해설 발견!" + CommentatorListGroup[ i ].Param );
						TargetSoundList.Add( CommentatorListGroup[ i ].FileName );
					}

				}break;
				//도루
				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_ATTEMPT:
				{
					// Reads each occupied base's steal flag, then counts only the lead stealer: a
					// third-base steal means Param 0, otherwise second means Param 1, otherwise
					// first means Param 2. For example, with runners on first and second both
					// stealing, only Param 1 matches.
					bool bStealing_3rd = false;
					bool bStealing_2nd = false;
					bool bStealing_1st = false;
					AIPlayer Runner = null;
					
					Runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
					
					if( Runner != null ) { bStealing_3rd = Runner.m_bSelectSteal; }
					
					Runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
					
					if( Runner != null ) { bStealing_2nd = Runner.m_bSelectSteal; }
					
					Runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
					
					if( Runner != null ) { bStealing_1st = Runner.m_bSelectSteal; }
					
					if( bStealing_3rd == true ) { if( CommentatorListGroup[ i ].Param == 0 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); } }
					else if( bStealing_2nd == true ) { if( CommentatorListGroup[ i ].Param == 1 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); } }
					else if( bStealing_1st == true ) { if( CommentatorListGroup[ i ].Param == 2 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); } }
				}
				break;
				
				//도루 성공
				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_SUCCESS:
				{
					// Param 0 always qualifies. Param 1 needs a StealRunner whose speed, rated for
					// the first-runner role, is at least 80.
					if( CommentatorListGroup[ i ].Param == 0 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					else if( CommentatorListGroup[ i ].Param == 1 && StealRunner != null && StealRunner.m_AIPlayerData.CommonSpeed( AIPLAYER_ROLE.eAPR_1ST_RUNNER, false ) >= 80.0f )
					{ TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
				}
				break;
				
				//도루 실패
				case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_FAIL:
				{
					// Params 1 to 3 match when the runner now in the first, second or third runner
					// slot is the same object as StealRunner. With a null StealRunner, an empty
					// slot also compares equal.
					if( CommentatorListGroup[ i ].Param == 0 ) { TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					if( CommentatorListGroup[ i ].Param == 1 && m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ) == StealRunner ) 
					{ TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					if( CommentatorListGroup[ i ].Param == 2 && m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ) == StealRunner ) 
					{ TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
					if( CommentatorListGroup[ i ].Param == 3 && m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ) == StealRunner ) 
					{ TargetSoundList.Add( CommentatorListGroup[ i ].FileName ); }
				}
				break;
			}
		}

		// No qualifying row returns null, and PlayCommentary leaves this list id out of the queue.
		if( TargetSoundList.Count == 0 )
			return null;

		// Unity's integer Random.Range excludes its upper bound, so every candidate index from 0
		// to Count minus 1 can be drawn. For example, three matches give an index of 0, 1 or 2.
		int rand = Random.Range( 0 , TargetSoundList.Count );
		
		return TargetSoundList[ rand ];
	}

	/// <summary>
	/// Polls the audio source each frame to move to the next clip. Gaps between clips depend on the
	/// frame rate.
	/// </summary>
	void Update()
	{
		// Acts only after something has played and the source has gone silent, either because the
		// clip ended or because StopSound ran.
		if( m_CurSound > -1 && !m_SoundObject.GetComponent<AudioSource>().isPlaying )
		{
			// Moves on while the next slot exists and holds a clip. Since PlayCommentary fills
			// slots from 0 upward, the first empty slot marks the end of the sequence.
			if( m_CurSound + 1 < 10 && m_SoundList[ m_CurSound + 1 ] != null )
			{
				PlaySound( ( short )( m_CurSound + 1 ) );
			}
			else
			{
				// The end of the queue clears all slots and resets the priority to 0.
				StopSound();
			}
		}
	}
}
