/*
 * Picks a spot for a fielder to back up a play once a ball is hit. CalcPitcherPosition reads the
 * zero-impact landing point from the shared ball physics and bands its distance from the world
 * origin into short, middle or long. That band, the number of base runners and the role of the
 * player chasing the ball then select one base. The result is the midpoint between the fixed point
 * (0,0,18.44) and that base's position. Combinations that match no case fall back to (0,0,23), and
 * a missing catching player yields the origin.
 */
using System;
using UnityEngine;

// INTERNAL/PUBLIC: Public
public class AIDformation
{
    public AIDformation()
    {
    }

    ~AIDformation()
    {
    }

    /// <summary>
    /// Bands a distance into three ranges: (0,40) is short and [40,70) is middle. Everything else
    /// is long, so 0, negatives and 70 upward all give eHBR_LONG; for example, 55 gives
    /// eHBR_MIDDLE.
    /// </summary>
    private HIT_BALL_RANGE CalcHitBallRange(float fDist)
    {
        if (fDist > 0f && fDist < 40f)
        {
            return HIT_BALL_RANGE.eHBR_SHORT;
        }
        else if (fDist >= 40f && fDist < 70f)
        {
            return HIT_BALL_RANGE.eHBR_MIDDLE;
        }

        return HIT_BALL_RANGE.eHBR_LONG;
    }

    /// <summary>
    /// Extends the line from the impact point through the base role's position by fDist past the
    /// base, giving a spot behind the base as seen from the ball. For example, impact (0,0,0), base
    /// (0,0,30) and fDist 5 give (0,0,35). If impact and base coincide, Normalize leaves a zero
    /// vector and the base position itself is returned.
    /// </summary>
    private UnityEngine.Vector3 CalcBackUpPositionWithBase(AIPlayerManager aiManager, AIBASE_PLAYER_ROLE aiBaseRole, UnityEngine.Vector3 v3ImpactPos, float fDist)
    {
        UnityEngine.Vector3 v3BaseRolePos = aiManager.GetBaseRolePos(aiBaseRole);
        UnityEngine.Vector3 v3DiffVec = v3BaseRolePos - v3ImpactPos;
        v3DiffVec.Normalize();
        UnityEngine.Vector3 v3Pos = v3BaseRolePos + (v3DiffVec * fDist);

        return v3Pos;
    }

    /// <summary>
    /// Returns the midpoint between the fixed point (0,0,18.44) and the given base role's position.
    /// </summary>
    private UnityEngine.Vector3 CalcBackUpPitcherPositionWithBase(AIPlayerManager aiManager, AIBASE_PLAYER_ROLE aiBaseRole, UnityEngine.Vector3 v3ImpactPos, float fDist)
    {
        UnityEngine.Vector3 v3BaseRolePos = aiManager.GetBaseRolePos(aiBaseRole);
        UnityEngine.Vector3 v3PitcherPos = new UnityEngine.Vector3(0f, 0f, 18.44f);

        // 투수 위치와 수비수 위치사이의 거리를 구한다.
        float fDistBetPitcherBase = UnityEngine.Vector3.Distance(v3BaseRolePos, v3PitcherPos);
        UnityEngine.Vector3 v3DiffVec = v3BaseRolePos - v3PitcherPos;
        v3DiffVec.Normalize();

        // 투수 위치에서 계산된 거리의 절반만큼 이동시킨다.
        UnityEngine.Vector3 v3Pos = v3PitcherPos + (v3DiffVec * (fDistBetPitcherBase * 0.5f));

        return v3Pos;
    }

    /// <summary>
    /// Moves from the impact point toward the base role's position by the fraction fRange of their
    /// separation. fRange 0 returns the impact point, 1 returns the base and 0.5 the midpoint; for
    /// example, impact (0,0,0), base (0,0,20) and fRange 0.25 give (0,0,5).
    /// </summary>
    private UnityEngine.Vector3 CalcBackUpPositionFromImpact(AIPlayerManager aiManager, AIBASE_PLAYER_ROLE aiBaseRole, UnityEngine.Vector3 v3ImpactPos, float fRange)
    {
        UnityEngine.Vector3 v3BaseRolePos = aiManager.GetBaseRolePos(aiBaseRole);
        UnityEngine.Vector3 v3DiffVec = v3BaseRolePos - v3ImpactPos;
        v3DiffVec.Normalize();

        float fDist = UnityEngine.Vector3.Distance(v3ImpactPos, v3BaseRolePos);
        UnityEngine.Vector3 v3Pos = v3ImpactPos + (v3DiffVec * fDist * fRange);

        return v3Pos;
    }

    /// <summary>
    /// Chooses the backup target by hit distance band first, then runner count, then the catching
    /// player's role. Each match returns the midpoint toward the chosen base from
    /// CalcBackUpPitcherPositionWithBase.
    /// </summary>
    public UnityEngine.Vector3 CalcPitcherPosition(AIPlayer aiPlayer)
    {
        BallPhysics3 physic = GlobalData.GetBallPhysic();
        UnityEngine.Vector3 v3ImpactPos = physic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        // Distance is taken from the world origin to the predicted impact point, so an impact at
        // (30,0,40) is 50 away and falls in the middle band.
        float fBallDist = UnityEngine.Vector3.Distance(UnityEngine.Vector3.zero, v3ImpactPos);

        AIPlayerManager aiManager = aiPlayer.GetAIManager();
        AIBaseRunnerManager aiBaseRunnerManager = aiManager.GetBaseRunnerManager();

        HIT_BALL_RANGE targetRange = CalcHitBallRange(fBallDist);
        int iCurBaseRunnerCount = aiBaseRunnerManager.GetBaseRunnerCount();

        // 타구를 잡기위해 잡으러 가는 플레이어
        AIPlayer catchingPlayer = aiManager.GetCatchingPlayer();
        // With nobody chasing the ball the method returns Vector3.zero rather than the (0,0,23)
        // fallback, so callers see the origin in that case.
        if (catchingPlayer == null)
        {
            return UnityEngine.Vector3.zero;
        }

        switch (targetRange)
        {
            // For short hits, the four listed infield roles map to the base they cover, and any
            // other role breaks out to the fallback.
            case HIT_BALL_RANGE.eHBR_SHORT:
                switch (catchingPlayer.GetAIRole())
                {
                    case AIPLAYER_ROLE.eAPR_SBMAN:
                    case AIPLAYER_ROLE.eAPR_SSMAN:
                        return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_2STBASE, v3ImpactPos, 5.0f);

                    case AIPLAYER_ROLE.eAPR_FBMAN:
                        return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_1STBASE, v3ImpactPos, 5.0f);

                    case AIPLAYER_ROLE.eAPR_TBMAN:
                        return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                }
                break;

            case HIT_BALL_RANGE.eHBR_MIDDLE:
                // Middle hits branch on how many runners are on base, and counts other than 0 to 3
                // skip straight to the fallback.
                switch (iCurBaseRunnerCount)
                {
                    case 0:
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_2STBASE, v3ImpactPos, 5.0f);

                            case AIPLAYER_ROLE.eAPR_RFMAN:
                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_1STBASE, v3ImpactPos, 5.0f);
                        }
                        break;

                    case 1:
                        switch (catchingPlayer.GetAIRole())
                        {
                            // With one runner, a player in the first-runner slot sends the backup
                            // toward third base; otherwise it goes toward home.
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                                AIPlayer aiPlayerRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                                if (aiPlayerRunner != null)
                                {
                                    return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                                }

                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_HOME, v3ImpactPos, 3.0f);
                        }
                        break;

                    case 2:
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                            case AIPLAYER_ROLE.eAPR_RFMAN:
                                AIPlayer aiPlayer1stRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                                AIPlayer aiPlayer2ndRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);

                                // Both the first and second runner slots must be filled to choose
                                // third base, and any other arrangement of two runners picks home.
                                if ((aiPlayer1stRunner != null) && (aiPlayer2ndRunner != null))
                                {
                                    return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                                }
                                else
                                {
                                    return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_HOME, v3ImpactPos, 3.0f);
                                }
                        }
                        break;

                    case 3:
                        // With three runners only a left fielder catching produces a home backup,
                        // and every other role uses the fallback.
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_HOME, v3ImpactPos, 3.0f);
                        }
                        break;
                }
                break;

            case HIT_BALL_RANGE.eHBR_LONG:
                // Long hits follow the middle-range pattern, but with no runners all three
                // outfield roles back up toward third base. With three runners there is no case,
                // so the fallback is used.
                switch (iCurBaseRunnerCount)
                {
                    case 0:
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                            case AIPLAYER_ROLE.eAPR_RFMAN:
                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                        }
                        break;

                    case 1:
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                            case AIPLAYER_ROLE.eAPR_RFMAN:
                                AIPlayer aiPlayerRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                                if (aiPlayerRunner != null)
                                {
                                    return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                                }

                                return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_HOME, v3ImpactPos, 3.0f);
                        }
                        break;

                    case 2:
                        switch (catchingPlayer.GetAIRole())
                        {
                            case AIPLAYER_ROLE.eAPR_LFMAN:
                            case AIPLAYER_ROLE.eAPR_CFMAN:
                            case AIPLAYER_ROLE.eAPR_RFMAN:
                                AIPlayer aiPlayer1stRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                                AIPlayer aiPlayer2ndRunner = aiBaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);

                                if ((aiPlayer1stRunner != null) && (aiPlayer2ndRunner != null))
                                {
                                    return CalcBackUpPitcherPositionWithBase(aiManager, AIBASE_PLAYER_ROLE.eABPR_3STBASE, v3ImpactPos, 5.0f);
                                }
                                // Unlike the middle band, two runners that do not fill first and
                                // second fall through to the fallback here instead of going home.
                                break;
                        }
                        break;
                }
                break;
        }

        // Fallback for every band, runner count and role combination not matched above.
        return new Vector3(0.0f, 0.0f, 23.0f);
    }
}
