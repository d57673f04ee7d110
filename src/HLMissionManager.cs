/*
 * Runs one batting mission at a time. GenarateMission sets the type and goal from the mission
 * table and shows the mission text. ProcessMission checks a reported result against the goal and
 * shows success or failure, and SetMissionFailed ends an active mission early. Both outcomes call
 * ResetMission, which clears the current type. enableMission goes false once a mission starts and
 * turns true again only through Initialize, its setter or ResetMission(true).
 */
using UnityEngine;

public class HLMissionManager{
	
	private HLSceneManager		m_Mgr;
	
	private E_HIT_MISSION_TYPE m_eMissionType;
	private float m_fGoalValue;
	private bool m_bProcessMission;

	private bool		m_bEnableMission;
	public bool enableMission
	{
		get { return m_bEnableMission; }
		set { m_bEnableMission = value; }
	}


	
	
	
	public void Initialize(HLSceneManager mgr){
		m_Mgr = mgr;

		m_bEnableMission = true;
	}
	
	
	
	
	
	/// <summary>
	/// 미션을 생성함
	/// </summary>
	/// <param name="nMissionID">미션 ID</param>
	/// <param name="nMissionGoalValue">미션 목표값</param>
	public void GenarateMission( int nMissionID , int nMissionGoalValue ){
		
		m_fGoalValue = nMissionGoalValue;
		m_eMissionType = (E_HIT_MISSION_TYPE)( nMissionID );
		
		//미션을 가져옴
		BBattingRuleTBL battingRuleTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGRULE_TBL ) as BBattingRuleTBL;
		BBattingRule rule = battingRuleTbl.FindFromTBL();
		
		BBattingMissionTBL missionTBL = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGMISSION_TBL ) as BBattingMissionTBL;
		BBattingMission mission ;
		// An unknown mission ID clears the state and returns without showing anything or changing
		// enableMission.
		if( !missionTBL.FindFromTBL( (int)m_eMissionType , out mission ) ){
			ResetMission( false );
			return;
		}
		
		//미션 설명은 미션테이블에서 가져옴
		string szMission = mission.szDesc;
		
		//미션 문자열을 생성한다.
		switch( m_eMissionType ){
			//거리 or 방향
		case E_HIT_MISSION_TYPE.eHMT_Dist:
		case E_HIT_MISSION_TYPE.eHMT_Dir:
			
			// The int overload of Random.Range excludes its upper bound, hence the +1. Conditions
			// 100 and 120 give a goal from 100 to 120 inclusive. For direction missions this goal
			// is a zone ID.
			m_fGoalValue = Random.Range( mission.nCondition1, mission.nCondition2 + 1 );
			
			//방향
			if( m_eMissionType == E_HIT_MISSION_TYPE.eHMT_Dir ){
				
				BBattingZoneTBL zoneTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGZONE_TBL ) as BBattingZoneTBL;
				BBattingZone zone ;
				// If the zone is missing, the description is shown without formatting.
				if( zoneTbl.FindFromTBL( (int)m_fGoalValue , out zone ) ){
					szMission = string.Format( szMission , zone.szName  );
				}
			}
			//거리
			else{
				szMission = string.Format( szMission , m_fGoalValue.ToString("F0")  );
			}
			
			break;
			//안타 or 홈런
		case E_HIT_MISSION_TYPE.eHMT_Hit:
		case E_HIT_MISSION_TYPE.eHMT_HR:
			// Hit and homerun missions pass on a single occurrence. Other types keep the
			// nMissionGoalValue passed in.
			m_fGoalValue = 1;
			break;
		}

		m_bEnableMission = false;
		m_bProcessMission = true;
		
		//미션 문자열을 설정해줌!
		m_Mgr.m_SceneUI.SetMissionState( E_HL_MISSION_STATE.E_HLMS_Process, szMission , string.Empty );

	}


	
	
	
	/// <summary>
	/// 미션을 진행
	/// </summary>
	/// <param name="eType">진행할 미션 타입</param>
	/// <param name="fValue">미션 진행을 위한 값</param>
	public void ProcessMission( E_HIT_MISSION_TYPE eType, float fValue ){
		
		// A report of another type is ignored, and the current mission stays active.
		if( eType == m_eMissionType ){
			
			
			// A direction mission needs an exact zone match. Every other type passes at or above
			// the goal, so a goal of 110 passes with 112.5.
			bool bSuccess = m_eMissionType == E_HIT_MISSION_TYPE.eHMT_Dir ? m_fGoalValue == fValue : m_fGoalValue <= fValue ;
			
			if( bSuccess ){
				BBattingMissionTBL missionTbl = GlobalData.GetTable( TBL_NAME.eTN_HIT_BATTINGMISSION_TBL ) as BBattingMissionTBL;
				BBattingMission mission ;
				if( missionTbl.FindFromTBL( (int)m_eMissionType , out mission ) ){
					
					BItemTBL itemTbl = GlobalData.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
					ItemInfo item ;
					// The success message, shown as amount and item name, appears only when both
					// the mission and its reward item are found.
					if( itemTbl.FindFromTBL( mission.nRewardItemUID , out item ) ){
						
						//성공
						m_Mgr.m_SceneUI.SetMissionState( E_HL_MISSION_STATE.E_HLMS_Success, string.Empty , mission.nRewardItemAmount.ToString() + " " + item.ItemName );
					}

				}
			}
			else{
				
				//실패
				m_Mgr.m_SceneUI.SetMissionState( E_HL_MISSION_STATE.E_HLMS_Failed, string.Empty , string.Empty );

			}

			// The reset runs after success or failure alike.
			ResetMission( false );
		}
		
	}
	
	
	/// <summary>
	/// 미션 실패
	/// </summary>
	public void SetMissionFailed(){
		
		if( m_bProcessMission )
		{
			m_Mgr.m_SceneUI.SetMissionState( E_HL_MISSION_STATE.E_HLMS_Failed, string.Empty , string.Empty );
			ResetMission( false );
		}
		
	}
	
	
	/// <summary>
	/// 미션의 상태를 초기화한다.
	/// </summary>
	public void ResetMission( bool bReStartGame = false ){
	
		// With the type set to TOTAL, later ProcessMission calls of any other type do nothing.
		// Only a reset with bReStartGame allows a new mission.
		m_eMissionType = E_HIT_MISSION_TYPE.TOTAL;
		m_fGoalValue = 0;

		m_bProcessMission = false;

		if( bReStartGame )
			m_bEnableMission = true;

	}

}
