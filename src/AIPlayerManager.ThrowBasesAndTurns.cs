/*
 * Decides where a defensive AI fielder should throw, and resets runners, teams and scene state
 * between at-bats, innings and ball-dead plays. CalcEmptyBase and CalcFoceOutBase resolve each
 * runner's target base through GetToRunBaseInfo. They compare how far the runner gets while the
 * throw is in flight with the distance he still has to run, then return the base player from
 * m_BasePlayerList, the relay man m_DefRelayMan or the thrower himself. SortNearBaseList gives
 * CalcFoceOutBase its nearest-base order. The turn and inning methods drive m_BaseRunnerManager,
 * the team managers and the minimap in a fixed order, while AdjustForceRunner, HomeRunScenePreWork
 * and AdjustBallDeadRunnerPos send runners home and update scores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AIPlayerManager
{
  // 가까운 기본 베이스 순으로 송구
  public AIPlayer CalcEmptyBase(AIPlayer throwPlayer)
  {
    // Picks the receiver in four passes, each returning on its first hit. It tries unforced
    // runners still between bases, then forced runners on a ground ball, then runners with a
    // m_BoundenReturn base on a fly ball, then the batter-runner on a ground ball. Runners are
    // scanned from slot 2 down to 0. If nothing qualifies, an infielder keeps the ball by
    // returning himself and an outfielder throws to m_DefRelayMan.
    AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
    Vector3 BasePosition = Vector3.zero;
    AIPlayer targetPlayer = null;
    // IsInFielder splits every pass: infielders throw straight to a base player, while outfielders
    // may go through the relay man when the throw is long.
    bool isFighter = throwPlayer.IsInFielder();

    // 하자마자 가까운 거리순으로 송구 (맞아라기준)
    for (int j = 2; j >= 0; j--)
    {
      // GetPlayer may return null for an empty slot; GetToRunBaseInfo returns false for null and
      // the && stops before IsBaseReach is called.
      targetPlayer = m_BaseRunnerManager.GetPlayer(j);
      if (GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) &&
          (targetPlayer.IsBaseReach() == false && targetPlayer.IsForceOutState() == false)
          )
      {
        // When the runner's target base is the one the thrower covers, the thrower himself is
        // returned and no throw is made.
        if (aiRole == throwPlayer.GetBaseRole())
        {
          return throwPlayer;
        }

        // targetFielderDistance is the throw length from thrower to base; meToDistance is how far
        // the runner still has to go to that same base.
        float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
        float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

        // The constants are read again for every candidate runner; this pass adds the tag-out
        // motion time, the later passes the force-out one.
        float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
        float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
        float CONST_TAGOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_TAGOUTTHROWMOTIONTIME);

        // 거리/속도 => (초)
        float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_TAGOUTTHROWMOTIONTIME;
        // Turns throw time into runner distance, given that the runner covers 100 units in
        // CONST_RUNNERRUN100METERTIME seconds. Example: speed 108 gives 108/3600*1000 = 30
        // units/s, so a 30-unit throw takes 1 s, plus 0.5 s motion, totalling 1.5 s. With a 12 s
        // run time the runner covers 1.5*100/12 = 12.5 units, so the throw wins against a runner
        // more than 12.5 units from the base.
        float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);

        if (isFighter)
        {
          // On a ground ball, a first, second or short fielder who is neither on a base nor the
          // relay man passes over a runner heading to or back to third. That runner is left for
          // the next candidate.
          if(m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
              throwPlayer != m_DefRelayMan && !throwPlayer.IsBaseReach() &&
              (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN ||
              throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
              throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) &&
              (targetPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B ||
              targetPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
              )
          {
            continue;
          }

          // The throw wins only when the runner's remaining distance is strictly greater than what
          // he covers during the throw; equal values fall through to the next runner.
          if(thisRealDistance < meToDistance)
          {
            // m_BasePlayerList is indexed by the AIBASE_PLAYER_ROLE value; a role past the end of
            // the array, or an empty entry, moves on to the next runner.
            if(m_BasePlayerList.Length <= (int)(aiRole) || m_BasePlayerList[(int)(aiRole)] == null)
            {
              continue;
            }

            // A receiver already on his base is accepted at once. One not yet there is passed over
            // when his distance to the base exceeds the numeric value of the run-time constant.
            if(! m_BasePlayerList[(int)(aiRole)].IsBaseReach())
            {
              float receiverDistance = Vector3.Distance(BasePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position);
              if(receiverDistance > CONST_RUNNERRUN100METERTIME)
              {
                continue;
              }
            }
            return m_BasePlayerList[(int)(aiRole)];           
          }
        }
        else  // 외야수
        {
          // Outfielder: there is no skip rule and no receiver check, so the throw-length limit
          // alone chooses between relay man and base player.
          if (thisRealDistance < meToDistance)
          {
            // A throw longer than the OUTFIELDERDIRECTTHROWLIMIT constant goes to the relay man;
            // one at or under it goes straight to the base player.
            if (targetFielderDistance > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
            {
              return m_DefRelayMan;
            }
            else
            {
              return m_BasePlayerList[(int)(aiRole)];
            }
          }
        }
      }
    }
    
    //////////////////////////////
    // 형아웃 되거나 포스아웃될 주자들 중에 하자마자 가까운 거리순으로 송구 (맞아라기준)
    if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
    {
      // Runs only on a ground ball and repeats the first pass for forced runners, using the
      // force-out motion time in place of the tag-out one.
      for (int j = 2; j >= 0; j--)
      {
        targetPlayer = m_BaseRunnerManager.GetPlayer(j);
        // IsForceOutState must be true here and false in the first pass, so an off-base runner is
        // examined by only one of the two passes.
        if (GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) &&
          (targetPlayer.IsBaseReach() == false && targetPlayer.IsForceOutState() == true)
        )
        {
          if (aiRole == throwPlayer.GetBaseRole())
          {
            return throwPlayer;
          }

          float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
          float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

          float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
          float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
          float CONST_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

          // 거리/속도 => (초)
          float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_FORCEOUTTHROWMOTIONTIME;
          float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);

          if (isFighter)
          {
            // Same skip rule as the first pass; its ground-status test always holds inside this
            // branch.
            if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
                throwPlayer != m_DefRelayMan && !throwPlayer.IsBaseReach() &&
                (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN ||
                throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
                throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) &&
                (targetPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B ||
                targetPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
                )
            {
              continue;
            }

            if (thisRealDistance < meToDistance)
            {
              if (m_BasePlayerList.Length <= (int)(aiRole) || m_BasePlayerList[(int)(aiRole)] == null)
              {
                continue;
              }

              if (!m_BasePlayerList[(int)(aiRole)].IsBaseReach())
              {
                float receiverDistance = Vector3.Distance(BasePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position);
                if (receiverDistance > CONST_RUNNERRUN100METERTIME)
                {
                  continue;
                }
              }
              return m_BasePlayerList[(int)(aiRole)];
            }
          }
          else
          {
            if (thisRealDistance < meToDistance)
            {
              if (targetFielderDistance > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
              {
                return m_DefRelayMan;
              }
              else
              {
                return m_BasePlayerList[(int)(aiRole)];
              }
            }
          }
        
        }
      }
    }


    // 볼 뜨고 있고 타자 주자 중계 아니면 다이렉트
    if (m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS ||
        m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS
      )
    {

      // 송구 우선순위 프론트부터 하고, 보는 주자는 이미 먼저 검사했으니 볼 거 없다
      for (int i = 2; i >= 0; i--)
      {
        targetPlayer = m_BaseRunnerManager.GetPlayer(i);
        // Only runners with a set m_BoundenReturn count, and only while they are off base or their
        // current state differs from that return. GetToRunBaseInfo then resolves the base from
        // m_BoundenReturn whenever it is one of the values it lists.
        if (GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) &&
            (targetPlayer.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE) &&
            (targetPlayer.IsBaseReach() == false || targetPlayer.m_BoundenReturn != targetPlayer.m_CurrRunningState))
        {
          if (aiRole == throwPlayer.GetBaseRole())
          {
            return throwPlayer;
          }

          float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
          float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

          // This fly-ball pass also uses the force-out motion time.
          float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
          float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
          float CONST_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

          // 거리/속도 => (초)
          float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_FORCEOUTTHROWMOTIONTIME;
          float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);

          // On a fly ball an infielder throws to the base player with neither the skip rule nor
          // the receiver checks of the ground-ball passes.
          if (isFighter)
          {
            if (thisRealDistance < meToDistance)
            {
              return m_BasePlayerList[(int)(aiRole)];
            }
          }
          else
          {
            if (thisRealDistance < meToDistance)
            {
              if (targetFielderDistance > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
              {
                return m_DefRelayMan;
              }
              else
              {
                return m_BasePlayerList[(int)(aiRole)];
              }
            }
          }

        }
      }
    }

    /////////////////////////////
    // 타자주자
    targetPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    // Batter-runner pass, taken only on a ground ball when a target base is found for him.
    if ( targetPlayer != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS && 
        GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition))
    {
      // A batter-runner bound for first and still off the base is thrown at by any infielder other
      // than the relay man, with no timing test. Any other case at first falls to the final
      // fallback.
      if(aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
      {
        if(targetPlayer.IsBaseReach() == false && throwPlayer.IsInFielder() && throwPlayer != m_DefRelayMan)
        {
          return m_BasePlayerList[(int) (aiRole)];
        }
      }
      else
      {
        // 1루를 제외한 타자주자 송구 조건
        // 1. 에더블 볼이면 > 무조건 송구
        // 2. 송구거리가 타자거리보다 짧으면 송구후 태그
        // 3. 타자마저도 안죽어서 송구거리가 길면 포스:맞아라기준, 태그:살아있으면쫒아가서, 죽은상태면맞아라기준으로 해서 가까운놈한테 송구

        if (aiRole == throwPlayer.GetBaseRole())
        {
          // A thrower covering the batter-runner's target base keeps the ball.
          return throwPlayer;
        }

        float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
        float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

        float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
        float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
        float CONST_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

        // 거리/속도 => (초)
        float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_FORCEOUTTHROWMOTIONTIME;
        float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);


        // Past first, the same timing test as the runner passes decides, again without the
        // receiver checks.
        if(isFighter)
        {
          if (thisRealDistance < meToDistance)
          {
            return m_BasePlayerList[(int)(aiRole)];
          }
        }
        else
        {
          if (thisRealDistance < meToDistance)
          {
            if (targetFielderDistance > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT))
            {
              return m_DefRelayMan;
            }
            else
            {
              return m_BasePlayerList[(int)(aiRole)];
            }
          }
        }
      }
    }else if (targetPlayer != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
        GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) == false)
    {
      // Reached when the batter-runner exists on a ground ball but GetToRunBaseInfo finds no
      // target base for him; the repeated call returns the same false. The throw then goes to the
      // first entry of m_BasePlayerList.
      return m_BasePlayerList[0];
    }

    // Fallback when no pass returned: an infielder keeps the ball, an outfielder throws to the
    // relay man.
    if (isFighter)
    {
      return throwPlayer;
    }
    else
    {
      return m_DefRelayMan;
    }
  }

  // 가장 가까운 베이스부터 리스트 소팅
  public void SortNearBaseList(AIPlayer throwPlayer, int[] Reslut)
  {
    // Only second, third and home are measured. The table below pairs them with runner roles:
    // second with the first runner, third with the second, home with the third.
    float tempSortResult1 = Vector3.Distance(m_Base2st.transform.position, throwPlayer.GetGameObject().transform.position);
    float tempSortResult2 = Vector3.Distance(m_Base3st.transform.position, throwPlayer.GetGameObject().transform.position);
    float tempSortResult3 = Vector3.Distance(m_BaseHome.transform.position, throwPlayer.GetGameObject().transform.position);

    // 센드 방식 (거리 값을 대입한 리스트의 소트)
    SortedDictionary<float, AIATK_PLAYER_ROLE> lookUpTable = new SortedDictionary<float, AIATK_PLAYER_ROLE>();
    lookUpTable.Add(tempSortResult1, AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
    lookUpTable.Add(tempSortResult2, AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
    lookUpTable.Add(tempSortResult3, AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);

    int nCount = 0;
    foreach (KeyValuePair<float, AIATK_PLAYER_ROLE> pos in lookUpTable)
    {
      Reslut[nCount] = (int)pos.Value;
      nCount++;
    }
  }

  // 포스 아웃 되는 베이스 계산
  public AIPlayer CalcFoceOutBase(AIPlayer throwPlayer)
  {
    // On a ground ball this tries forced runners in nearest-base order, then the batter-runner. On
    // a fly ball it throws to the first runner from slot 2 down with a pending m_BoundenReturn,
    // with no timing test. Otherwise the thrower keeps the ball. No path here returns
    // m_DefRelayMan or checks the thrower's own base.
    AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
    Vector3 BasePosition = Vector3.zero;
    AIPlayer targetPlayer = null;
    
    /////////////////////////    
    // 하자마자 가까운 거리순으로 송구 (맞아라기준)
    if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
    {
      // ResultArr holds runner-role values ordered by the thrower's distance to each role's paired
      // base, so they go straight into GetPlayer.
      int[] ResultArr = new int[3];
      SortNearBaseList(throwPlayer, ResultArr);

      for (int j = 0; j < 3; j++)
      {
        targetPlayer = m_BaseRunnerManager.GetPlayer(ResultArr[j]);
        if (GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) == true && 
            targetPlayer.IsBaseReach() == false && targetPlayer.IsForceOutState()
        )
        {
          float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
          float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

          float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
          float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
          float CONST_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

          // 거리/속도 => (초)
          float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_FORCEOUTTHROWMOTIONTIME;
          float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);
          
          // The base player is returned as soon as the throw wins; infielder or outfielder makes
          // no difference in this method.
          if (thisRealDistance < meToDistance)
          {
            return m_BasePlayerList[(int)(aiRole)];
          }
        } 
      }
    }

    /////////////////////////
    // 타자주자
    targetPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    if (targetPlayer != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS && 
        GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition))
    {
      if (aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
      {
        // Same first-base rule as CalcEmptyBase, except that the relay man may also make this
        // throw.
        if (targetPlayer.IsBaseReach() == false && throwPlayer.IsInFielder())
        {
          return m_BasePlayerList[(int)(aiRole)];
        }
      }
      else
      {
        // 1루를 제외한 타자주자 송구 조건
        // 1. 에더블 볼이면 > 무조건 송구
        // 2. 송구거리가 타자거리보다 짧으면 송구후 태그
        // 3. 타자마저도 안죽어서 송구거리가 길면 포스:맞아라기준, 태그:살아있으면쫒아가서, 죽은상태면맞아라기준으로 해서 가까운놈한테 송구

        float targetFielderDistance = Vector3.Distance(BasePosition, throwPlayer.GetGameObject().transform.position);
        // Past first, the batter-runner is judged by the timing test alone with the force-out
        // motion time.
        float meToDistance = Vector3.Distance(BasePosition, targetPlayer.GetGameObject().transform.position);

        float CONST_THROWBALLSPEED = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
        float CONST_RUNNERRUN100METERTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
        float CONST_FORCEOUTTHROWMOTIONTIME = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

        // 거리/속도 => (초)
        float BallMoveTime = (targetFielderDistance / ((CONST_THROWBALLSPEED / 3600f) * 1000f)) + CONST_FORCEOUTTHROWMOTIONTIME;
        float thisRealDistance = BallMoveTime * (100f / CONST_RUNNERRUN100METERTIME);

        if (thisRealDistance < meToDistance)
        {
          return m_BasePlayerList[(int)(aiRole)];
        }
      }
    }else if (targetPlayer != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
        GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) == false)
    {              
      // A batter-runner with no target base on a ground ball sends the throw to the first entry of
      // m_BasePlayerList.
      return m_BasePlayerList[0];
    }
    
    
    /////////////////////////    
    // 볼 뜨고 있고 타자 주자 중계 아니면 다이렉트
    if (m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS ||
        m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS
      )
    {

      // 송구 우선순위 프론트부터 하고, 보는 주자는 이미 먼저 검사했으니 볼 거 없다
      for (int i = 2; i >= 0; i--)
      {
        // The first qualifying runner from slot 2 downward gets the throw at his m_BoundenReturn
        // base, however far away he is.
        targetPlayer = m_BaseRunnerManager.GetPlayer(i);
        if (GetToRunBaseInfo(targetPlayer, out aiRole, out BasePosition) &&
            (targetPlayer.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE) &&
            (targetPlayer.IsBaseReach() == false || targetPlayer.m_BoundenReturn != targetPlayer.m_CurrRunningState))
        {

          return m_BasePlayerList[(int)(aiRole)];
        }
      }
    }

    /////////////////////////
    // 송구자에게 태그
    return throwPlayer;
    
  }


  /// <summary>
  /// 베이스 길을 가고있는지 돌아가는지 판단 
  /// </summary>
  /// <param name="runner"></param>
  /// <param name="aiRole">어느 베이스 가는지</param>
  /// <param name="BasePosition">받아올 베이스 위치</param>
  /// <returns></returns>
  private bool GetToRunBaseInfo(AIPlayer runner, out AIBASE_PLAYER_ROLE aiRole, out Vector3 BasePosition)
  {
    // Resolves which base a runner is to be played at, by three priority levels: m_BoundenReturn,
    // then for forced runners the base beyond the current state, then the current state itself. A
    // null runner or an unmatched state yields eABPR_NONE, Vector3.zero and false. Both out values
    // are assigned on every path.
    if(runner == null)
    {
      aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
      BasePosition = Vector3.zero;
      return false;
    }

    // 돌아가는 주자엔 관계 없음 > 우선순위
    switch (runner.m_BoundenReturn)
    {
      // A base set in m_BoundenReturn wins over the current state; running to a base and running
      // back to it both map to that base.
      case AI_BASE_RUNNING.eABR_TO_1B:
      case AI_BASE_RUNNING.eABR_BACK_TO_1B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
        BasePosition = m_Base1st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_2B:
      case AI_BASE_RUNNING.eABR_BACK_TO_2B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
        BasePosition = m_Base2st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_3B:
      case AI_BASE_RUNNING.eABR_BACK_TO_3B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
        BasePosition = m_Base3st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_HOME:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
        BasePosition = m_BaseHome.transform.position;
        return true;
    }

    // For a forced runner each BACK_TO state is moved one base forward. Example: BACK_TO_1B and
    // TO_2B both give second, and BACK_TO_3B gives home.
    if (runner.IsForceOutState())
    {
      switch (runner.m_CurrRunningState)
      {
        case AI_BASE_RUNNING.eABR_TO_1B:
          aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
          BasePosition = m_Base1st.transform.position;
          return true;

        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
        case AI_BASE_RUNNING.eABR_TO_2B:
          aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
          BasePosition = m_Base2st.transform.position;
          return true;

        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
        case AI_BASE_RUNNING.eABR_TO_3B:
          aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
          BasePosition = m_Base3st.transform.position;
          return true;
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
        case AI_BASE_RUNNING.eABR_TO_HOME:
          aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
          BasePosition = m_BaseHome.transform.position;
          return true;
      }
    }

    // Unforced runner: the base he is running toward or back to.
    switch (runner.m_CurrRunningState)
    {
      case AI_BASE_RUNNING.eABR_TO_1B:
      case AI_BASE_RUNNING.eABR_BACK_TO_1B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
        BasePosition = m_Base1st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_2B:
      case AI_BASE_RUNNING.eABR_BACK_TO_2B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
        BasePosition = m_Base2st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_3B:
      case AI_BASE_RUNNING.eABR_BACK_TO_3B:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
        BasePosition = m_Base3st.transform.position;
        return true;
      case AI_BASE_RUNNING.eABR_TO_HOME:
        aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
        BasePosition = m_BaseHome.transform.position;
        return true;
    }

    aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
    BasePosition = Vector3.zero;
    return false;
  }



  /// <summary>
  /// Resets for the next batter. When bStartInning is false, AdjustRunnerPos first applies RBIs and
  /// advances runners, and the home-in and out lists are cleared before runners are rebuilt. Team
  /// turn resets run only in that case.
  /// </summary>
  public void InitializeTurn(bool bStartInning)
  {
    if (!bStartInning)
    {
      AdjustRunnerPos(false);
      m_BaseRunnerManager.ClearHomeInPlayer();
      m_BaseRunnerManager.ClearOutPlayer();
    }
    
    InitializeETCStatus();

    m_BaseRunnerManager.InitializeRunner(this);
    m_HDLSceneManager.m_SceneUI.MiniMapUI.UpdateSmallMinimap();

    if (!bStartInning)
    {
      m_AttackTeam.InitializeTurn();
      m_DefenseTeam.InitializeTurn();
    }

    // In Season mode the current m_Hitter's card record goes to the league notify manager before
    // CreateAtkPlayer runs; a null hitter sends nothing.
    if (GlobalData.m_PlayData.mode == E_GAME_MODE.Season)
    {
      if (m_BattingInfo.m_Hitter != null)
      {
        GlobalData.GetLevelManager().m_LeagueNetworkManager.NotifyManager._NOTIFY_LEAGUE_ONGAME_PLAYER_RECORD(m_BattingInfo.m_Hitter.m_AIPlayerData.GetPlayerCardInfo());
      }
    }

    CreateAtkPlayer();

    m_JudgeManager.ResetPosition();
    ClearAttrText();

    // Catching and hustle state is cleared last, after the attacking player is created and the
    // judge is reset.
    m_CatchingHustlePlayer = null;
    m_CatchingHustleType = AI_HUSTLE_TYPE.eAHT_NONE;
    m_CatchingPlayer = null;
  }

  public void InitializeInning()
  {
    // Both teams get their attack flag before either team's InitializeInning runs; the judge
    // shadow is applied after both.
    m_DefenseTeam.SetAttackTeam(false);
    m_AttackTeam.SetAttackTeam(true);
    m_DefenseTeam.InitializeInning();
    m_AttackTeam.InitializeInning();

    m_JudgeManager.ApplyPJShadow();
  }

  public void EndChangeInning()
  {
    // Clears every runner list and runner object and closes both innings before SwapTeam. The
    // SetAttackTeam and InitializeInning calls after it act on whatever m_AttackTeam and
    // m_DefenseTeam refer to once SwapTeam has run.
    m_BaseRunnerManager.ClearHomeInPlayer();
    m_BaseRunnerManager.ClearOutPlayer();
    m_BaseRunnerManager.ClearRunnerObject();

    m_AttackTeam.CloseInning();
    m_DefenseTeam.CloseInning();

    SwapTeam();

    m_AttackTeam.SetAttackTeam(true);
    m_DefenseTeam.SetAttackTeam(false);
    m_AttackTeam.InitializeInning();
    m_DefenseTeam.InitializeInning();
  }

  public void ReInitializeTeam(TEAM_TYPE attackTeam)
  {
    // 미니맵에서 주자 지우기
    for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; i++)
    {
      // Rebuilds team roles for the given attacking team. Runners in every slot below eAAPR_MAX
      // leave the minimap and the base lists are emptied. Both teams are set defending and closed,
      // and only then are attack and defense reassigned and their innings started.
      AIPlayer tRunner = m_BaseRunnerManager.GetPlayer(i);
      if (tRunner != null)
      {
        m_HDLSceneManager.RemoveFromMinimap(tRunner);
      }
    }
    // 미니맵 전광판 지우기
    m_HDLSceneManager.CelarMinimap();

    // 베이스 지우기
    m_BaseRunnerManager.ClearHomeInPlayer();
    m_BaseRunnerManager.ClearOutPlayer();
    m_BaseRunnerManager.ClearAllPlayer();

    m_TeamManager[(int)TEAM_TYPE.eTT_HOME].SetAttackTeam(false);
    m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].SetAttackTeam(false);

    m_TeamManager[(int)TEAM_TYPE.eTT_HOME].CloseInning();
    m_TeamManager[(int)TEAM_TYPE.eTT_VISITOR].CloseInning();

    // Any value other than eTT_HOME makes the visitor the attacking team.
    if (attackTeam == TEAM_TYPE.eTT_HOME)
    {
      SetAttackTeam(TEAM_TYPE.eTT_HOME);
      SetDefenseTeam(TEAM_TYPE.eTT_VISITOR);
    }
    else
    {
      SetAttackTeam(TEAM_TYPE.eTT_VISITOR);
      SetDefenseTeam(TEAM_TYPE.eTT_HOME);
    }

    m_AttackTeam.SetAttackTeam(true);
    m_DefenseTeam.SetAttackTeam(false);
    m_AttackTeam.InitializeInning();
    m_DefenseTeam.InitializeInning();
  }

  // 타석 화면 초기화
  public void InitilaizeResetHitter()
  {
    // Restores the batting screen: all balls are destroyed, the defense and runners are reset, and
    // the batter goes back to the box. The attacking team's InitializeTurn is not called here.
    GlobalData.DestroyAllBall();
    m_DefenseTeam.InitializeTurn();
    
    m_BaseRunnerManager.InitializeRunner(this);
    m_HDLSceneManager.m_SceneUI.MiniMapUI.UpdateSmallMinimap();
    
    AIPlayer tAIPlayer = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
    if (tAIPlayer != null)
    {
      // Clearing the running state leaves the batter not running. He is placed in the left or
      // right box by IsLeftHitter and turned toward the fixed point (0, 0, 18.44).
      tAIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
      if (tAIPlayer.IsLeftHitter() == true)
      {
        tAIPlayer.SetPosition(m_HitLBase.transform.position);
      }
      else
      {
        tAIPlayer.SetPosition(m_HitRBase.transform.position);
      }

      tAIPlayer.LookAt(new Vector3(0.0f, 0.0f, 18.44f), false);

      // 타자의 장비품 세팅
      tAIPlayer.ActivePersonalEquip(true);

      // 미니맵에서 타자 지우기
      m_HDLSceneManager.RemoveFromMinimap(tAIPlayer);
    }
  }

  // 포스 주자 조정
  public void AdjustForceRunner()
  {
    // Separates runners sharing a base by walking slots from 3 in the order AscendRunnerIndex
    // gives, until it returns -1. LoadPosition collects each processed runner's state and its
    // GetAsLookBase value. A later on-base runner whose state collides is pushed one base forward,
    // and an off-base runner takes the step in the table below unless that step is already listed.
    AIPlayer tAIPlayer = null;
    List<AI_BASE_RUNNING> LoadPosition = new List<AI_BASE_RUNNING>();
    AI_BASE_RUNNING tCurrRunningState = AI_BASE_RUNNING.eABR_NONE;

    for (int i = 3; i != -1; i = m_BaseRunnerManager.AscendRunnerIndex(i))
    {
      tCurrRunningState = AI_BASE_RUNNING.eABR_NONE;
      tAIPlayer = m_BaseRunnerManager.GetPlayer(i);
      if (tAIPlayer != null)
      {
        // A runner on base whose state matches nothing already listed keeps his state.
        if (tAIPlayer.IsBaseReach())
        {
          // 다른 주자와 같은 베이스가 아니면 처리패스.
          if (LoadPosition.Contains(tAIPlayer.m_CurrRunningState) == false &&
              LoadPosition.Contains(Utility.GetAsLookBase(tAIPlayer.m_CurrRunningState)) == false)
          {
            //패스
          }
          else
          {
            // 다음 진루 베이스
            switch (tAIPlayer.m_CurrRunningState)
            {
              case AI_BASE_RUNNING.eABR_TO_1B:
              case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                tAIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
                break;
              case AI_BASE_RUNNING.eABR_TO_2B:
              case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                tAIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
                break;
              case AI_BASE_RUNNING.eABR_TO_3B:
              case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                tAIPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                break;
            }
          }
        }
        else
        {
          // 이전 진루 베이스
          switch (tAIPlayer.m_CurrRunningState)
          {
            // Example steps: TO_2B goes to TO_1B, BACK_TO_1B and TO_3B to TO_2B, BACK_TO_3B to
            // TO_HOME. TO_1B or any unlisted state leaves eABR_NONE, which is then assigned unless
            // already listed.
            case AI_BASE_RUNNING.eABR_TO_2B:
              tCurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
              break;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            case AI_BASE_RUNNING.eABR_TO_3B:
              tCurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
              break;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            case AI_BASE_RUNNING.eABR_TO_HOME:
              tCurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
              break;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
              tCurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
              break;
          }

          // 상대가 동일한 베이스로 향하고 있으면 처리 패스
          if (LoadPosition.Contains(tCurrRunningState) == true ||
              LoadPosition.Contains(Utility.GetAsLookBase(tCurrRunningState)) == true)
          {
            // 패스
          }
          else
          {
            tAIPlayer.m_CurrRunningState = tCurrRunningState;
          }
        }

        // A runner whose state ends as TO_HOME through either branch scores at once and leaves the
        // minimap.
        if (tAIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
        {
          m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
          m_HDLSceneManager.RemoveFromMinimap(tAIPlayer);
        }

        // 진루해서 안될 베이스는 리스트에 넣고 중복 되지 않게
        LoadPosition.Add(tAIPlayer.m_CurrRunningState);
        // The list only grows, so each runner is checked against every runner processed before
        // him.
        LoadPosition.Add(Utility.GetAsLookBase(tAIPlayer.m_CurrRunningState));
      }
    }

    // Scores are totalled with ForceCalcHomeInScore before CalcAdvance(false) runs on the adjusted
    // states.
    m_BaseRunnerManager.ForceCalcHomeInScore();
    m_BaseRunnerManager.CalcAdvance(false);
  }
  // 홈런 연출 준비
  public void HomeRunScenePreWork()
  {
    // Scores slots 0 to 2 before the home-run scene. Each occupied slot adds one RBI and one run,
    // is sent home and adds a game point. The first one found becomes the dummy: flagged, hidden
    // and stored in m_PlayerHRDummy[0]. m_nHomeInRunnerCount ends as the number of occupied slots.
    m_nHomeInRunnerCount = 0;

    AIPlayer player = null;
    for (int i = 0; i < 3; i++)
    {
      player = m_BaseRunnerManager.GetPlayer(i);
      if (player != null)
      {
        AddRBI();

        //득점 설정
        AddRuns(player);
        
        if (m_nHomeInRunnerCount == 0)
        {
          player.m_HRDummy = true;
          player.GetGameObject().SetActive(false);
          m_HDLSceneManager.m_HDLHitScene.m_PlayerHRDummy[0] = player;
        }
        m_nHomeInRunnerCount++;
        

        // 미니맵 리스트에서 빼고
        m_HDLSceneManager.RemoveFromMinimap(player);

        // 플레이어 홈인 처리
        m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
        player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
        if (m_HDLSceneManager != null)
        {
          m_HDLSceneManager.AddGamePoint(true);
        }
      }
    }

    // The score is computed before the home-in list is cleared.
    m_BaseRunnerManager.CalcHomeInScore();
    m_BaseRunnerManager.ClearHomeInPlayer();
  }

  // 볼 데드 주자 조정
  public void AdjustBallDeadRunnerPos()
  {
    // A home run scores everyone in slots below eAAPR_MAX, the batter included. A two-base award
    // moves the batter to second and the first runner to third, and scores the second and third
    // runners. The home-in list is not cleared here.
    AIPlayer player = null;
    // 홈런은 날라간 상태이면
    if (GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN)
    {
      m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;

      // Each occupied slot from 0 upward adds one RBI, one run and an AddGamePoint(true). Example:
      // the batter plus two runners gives three of each.
      for (int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; i++)
      {
        player = m_BaseRunnerManager.GetPlayer(i);
        if (player != null)
        {
          AddRBI();

          //득점 설정
          AddRuns(player);

          // 미니맵 리스트에서 빼고
          m_HDLSceneManager.RemoveFromMinimap(player);

          // 플레이어 홈인 처리
          m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
          player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;

          // 볼데드 HR 인 경우에는 화면 전환이 일어나지 않으므로 여기서 게임 포인트 처리
          if (m_HDLSceneManager != null)
          {
            m_HDLSceneManager.AddGamePoint(true);
          }
        }
      }

      // CalcHomeInScore runs only after every home-in in this branch.
      m_BaseRunnerManager.CalcHomeInScore();
    }
    // 배터가 벽 밑으로 구른 상태이면
    else if (GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
    {
      // 배터 두베이스
      player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
      // Only the batter's and first runner's states are reassigned; neither goes home. Any advance
      // type other than these two leaves every runner as is.
      if (player != null)
      {
        player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
      }

      // 주자 세베이스
      player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
      if (player != null)
      {
        player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
      }

      // Each scoring runner calls AddGamePoint(false) here, where the home-run branch passes true.
      player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
      if (player != null)
      {
        AddRBI();
        //득점 설정
        AddRuns(player);

        player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
        m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        // 미니맵 리스트에서 빼고
        m_HDLSceneManager.RemoveFromMinimap(player);

        // 볼데드 2베이스 인 경우에는 화면 전환이 일어나지 않으므로 여기서 게임 포인트 처리
        if (m_HDLSceneManager != null)
        {
          m_HDLSceneManager.AddGamePoint(false);
        }
      }

      player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
      if (player != null)
      {
        AddRBI();
        //득점 설정
        AddRuns(player);

        player.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
        m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        // 미니맵 리스트에서 빼고
        m_HDLSceneManager.RemoveFromMinimap(player);

        // 볼데드 2베이스 인 경우에는 화면 전환이 일어나지 않으므로 여기서 게임 포인트 처리
        if (m_HDLSceneManager != null)
        {
          m_HDLSceneManager.AddGamePoint(false);
        }
      }

      m_BaseRunnerManager.CalcHomeInScore();
    }
  }

  // 주자 조정
  public void AdjustRunnerPos(bool bNotReposition = false)
  {
    // 타점 반영
    for (int i= 0; i < m_BattingInfo.m_RBI; i++)
    {
      // Adds one RBI to the current hitter for each point in m_BattingInfo.m_RBI; zero or a
      // negative count adds none. Example: m_RBI = 2 calls AddRBI twice.
      AddRBI(m_BattingInfo.m_Hitter);
    }

    // CalcAdvance runs after the RBIs are applied; InitializeTurn calls this method with false.
    m_BaseRunnerManager.CalcAdvance(bNotReposition);
  }
}
