/*
 * Sets up the AI fielding side's reactions to base runners and batted balls.
 * CalcExecuteAIRunnerHold makes a random, speed-tiered decision on holding a runner;
 * ActiveRunnerHold, ActiveStealThrowAI and ActiveStealThrowReady set the ball status and rebuild
 * the infield before aiming the pitcher or catcher at a base. Each *Formation method fills all
 * four slots of m_BasePlayerList, where slot 0 gets eABPR_1STBASE, slot 1 eABPR_2STBASE, slot 2
 * eABPR_3STBASE and slot 3 eABPR_HOME, and sends extra fielders to backup points. The matching
 * *HitBallCatch and *Return methods later stop the backup or cover players that their formation
 * placed, so they rely on that formation having run first.
 */
using UnityEngine;

public partial class AIPlayerManager : MonoBehaviour
{
    public bool CalcExecuteAIRunnerHold(AIPlayer targetRunner)
    {
        // Runner speed comes from the runner's data for its current AI role and is the only input
        // compared against the tier thresholds below.
        float runnerSpeed = targetRunner.m_AIPlayerData.CommonSpeed(targetRunner.GetAIRole(), false);
        float onestOption = 0f;
        float twoestOption = 0f;
        float threeestOption = 0f;
        float onestOption2 = 0f;
        float twoestOption2 = 0f;
        float threeestOption2 = 0f;
        float fourestOption2 = 0f;
        // The base runner manager's lead level picks one of four sets of seven table constants:
        // three speed thresholds (the Range values) and four roll chances (the _YES values). Any
        // level other than eA_NOW, eA_1ST or eA_2ST falls through to the Case3 set.
        if (m_BaseRunnerManager.GetLeadLevel() == AI_LEAD_LEVEL.eA_NOW)
        {
            onestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold1stRange);
            twoestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold2stRange);
            threeestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold3stRange);
            onestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold1stRange_YES);
            twoestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold2stRange_YES);
            threeestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold3stRange_YES);
            fourestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase0AIRunnerHold4stRange_YES);
        }
        else if (m_BaseRunnerManager.GetLeadLevel() == AI_LEAD_LEVEL.eA_1ST)
        {
            onestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold1stRange);
            twoestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold2stRange);
            threeestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold3stRange);
            onestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold1stRange_YES);
            twoestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold2stRange_YES);
            threeestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold3stRange_YES);
            fourestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase1AIRunnerHold4stRange_YES);
        }
        else if (m_BaseRunnerManager.GetLeadLevel() == AI_LEAD_LEVEL.eA_2ST)
        {
            onestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold1stRange);
            twoestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold2stRange);
            threeestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold3stRange);
            onestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold1stRange_YES);
            twoestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold2stRange_YES);
            threeestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold3stRange_YES);
            fourestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase2AIRunnerHold4stRange_YES);
        }
        else
        {
            onestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold1stRange);
            twoestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold2stRange);
            threeestOption = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold3stRange);
            onestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold1stRange_YES);
            twoestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold2stRange_YES);
            threeestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold3stRange_YES);
            fourestOption2 = (float) this.m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfCase3AIRunnerHold4stRange_YES);
        }
        // Tiers are checked top-down and the first match wins. With thresholds 7, 5 and 3, a speed
        // of 6 fails the first test, passes the second, and rolls with twoestOption2; a speed of 2
        // reaches the final roll.
        if (runnerSpeed >= onestOption)
        {
            // The result is whatever CheckRandomPer100 returns for the tier's _YES value, so the
            // same runner can get different answers on repeated calls.
            return Utility.CheckRandomPer100(onestOption2);
        }
        if (runnerSpeed < onestOption && runnerSpeed >= twoestOption)
        {
            return Utility.CheckRandomPer100(twoestOption2);
        }
        if (runnerSpeed < twoestOption && runnerSpeed >= threeestOption)
        {
            return Utility.CheckRandomPer100(threeestOption2);
        }
        // Reached when speed is below the third threshold; the fourth chance has no threshold of
        // its own.
        return Utility.CheckRandomPer100(fourestOption2);
    }

    public void ActiveRunnerHold(AIBASE_PLAYER_ROLE aiBase)
    {
        // The order matters here: PITCHERHoldFormation must fill m_BasePlayerList before the loop
        // below reads it to find the hold target.
        this.GetBaseRunnerManager().SetRunnerStealReady();
        this.SetAIBallStatus(AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS);
        this.PITCHERHoldFormation(this.GetPitcher());
        // The hold-throw flag is raised before the pitcher is pointed at a base, so it is already
        // set when InitRunnerHoldAI runs.
        this.m_bRunnerHoldThrow = true;
        // All four slots are scanned and every slot whose base role equals aiBase starts the
        // pitcher's hold AI. After PITCHERHoldFormation the four roles are distinct, so at most
        // one slot matches; if none does, the pitcher gets no hold target but the later steps
        // still run.
        for (int i = 0; i < 4; i++)
        {
            if ((this.m_BasePlayerList[i] != null) && (this.m_BasePlayerList[i].GetBaseRole() == aiBase))
            {
                this.GetPitcher().InitRunnerHoldAI(this.m_BasePlayerList[i]);
            }
        }
        // After the target is set, scene steal handling is turned off, lead runners are told to
        // return, and the pitcher's strength is adjusted for the runner-hold case.
        this.m_HDLSceneManager.ActiveSteal(false);
        this.m_BaseRunnerManager.ActiveLeadReturn2();
        this.GetPitcher().CalcPitcherStrength(PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD, false);
    }

    public void ActiveStealThrowAI()
    {
        this.SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);
        this.PITCHERHoldFormation(this.GetPitcher());
        // The ball is attached to the catcher's glove on the side given by IsLeftDepender, so the
        // catcher holds it before any tag or throw AI starts.
        GlobalData.SetAttachBall2Glove(this.GetCatcher(), this.GetCatcher().IsLeftDepender());
        // Runners are checked from the lead runner back: eAAPR_3ST_RUNNER first, then 2ST, then
        // 1ST. The first one with m_bSelectSteal set decides the play, and the method returns, so
        // only one steal is answered.
        AIPlayer player = null;
        player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        if ((player != null) && player.m_bSelectSteal)
        {
            // The catcher's root dummy is zeroed and the catcher is placed on home before the tag
            // AI starts, so the tag begins from the plate rather than the catcher's current spot.
            this.GetCatcher().m_ObjectRootDummy.transform.position = Vector3.zero;
            this.GetCatcher().SetPosition(this.m_BaseHome.transform.position);
            this.GetCatcher().InitTagAI(player);
            return;
        }
        player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        if ((player != null) && player.m_bSelectSteal)
        {
            // A runner leaving from 2nd draws a throw to slot 2, the 3rd-base cover. If that slot
            // is null no throw is set up, and because of the return the 1st-base runner is still
            // not considered.
            if (this.m_BasePlayerList[2] != null)
            {
                this.GetCatcher().InitStealThrowAI(this.m_BasePlayerList[2]);
            }
            return;
        }
        player = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        if ((player != null) && player.m_bSelectSteal)
        {
            // A runner leaving from 1st draws a throw to slot 1, which PITCHERHoldFormation always
            // gives to eADPR_SSMAN.
            if (this.m_BasePlayerList[1] != null)
            {
                this.GetCatcher().InitStealThrowAI(this.m_BasePlayerList[1]);
            }
        }
    }

    public void ActiveStealThrowReady()
    {
        // Runs the same status, formation and glove setup as ActiveStealThrowAI. It only acts on
        // the 3rd-base runner, and only when that runner's running state is already eABR_TO_HOME;
        // runners at other bases draw no throw here.
        this.SetAIBallStatus(AI_BALL_STATUS.eABS_STEAL_STATUS);
        this.PITCHERHoldFormation(this.GetPitcher());
        GlobalData.SetAttachBall2Glove(this.GetCatcher(), this.GetCatcher().IsLeftDepender());
        AIPlayer aiPlayer = this.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        if ((aiPlayer != null) && (aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME))
        {
            this.GetCatcher().InitTagAI(aiPlayer);
        }
    }

    private void CATCHERFormation(AIPlayer aiPlayer)
    {
        // The target position read from aiPlayer is used only to compute the 2nd-base backup point
        // below.
        Vector3 targetPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos(out targetPos);
        // In this formation the pitcher, not the catcher, takes home (slot 3).
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        // Ball yaw from Unity's eulerAngles lies in [0, 360). A yaw in [0, 180), for example 90,
        // sends eADPR_SSMAN to cover 2nd with eADPR_SBMAN backing up. A yaw of 180 or more, for
        // example 270, swaps the two.
        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        if (euler.y >= 0f && euler.y < 180f)
        {
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
            this.m_BasePlayerList[1] = defensePlayer;
            this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            // The backup point lies 3 units past 2nd base on the line from the target through the
            // base. With the target at (0,0,0) and the base at (0,0,10), the direction normalizes
            // to (0,0,1) and the backup is (0,0,13). If the target sits on the base, the direction
            // is zero and the backup is the base itself.
            Vector3 backupDir = this.m_Base2st.transform.position - targetPos;
            Vector3 backupPos = this.m_Base2st.transform.position + (backupDir.normalized * 3f);
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            defensePlayer.BuildInfieldAI(backupPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        }
        else
        {
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
            this.m_BasePlayerList[1] = defensePlayer;
            this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            Vector3 backupDir = this.m_Base2st.transform.position - targetPos;
            Vector3 backupPos = this.m_Base2st.transform.position + (backupDir.normalized * 3f);
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            defensePlayer.BuildInfieldAI(backupPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        }
    }

    /// <summary>
    /// The catcher takes home, eADPR_FBMAN takes 1st and eADPR_TBMAN takes 3rd. The 2nd-base cover
    /// and the backup 3 units past 2nd are chosen by ball yaw, using the same [0, 180) split and
    /// backup math as CATCHERFormation.
    /// </summary>
    public void PITCHERFormation(AIPlayer aiPlayer)
    {
        Vector3 targetPos = Vector3.zero;

        aiPlayer.GetCurrAITargetPos(out targetPos);
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        if ((euler.y >= 0f) && (euler.y < 180f))
        {
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
            this.m_BasePlayerList[1] = defensePlayer;
            this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            Vector3 backupDir = this.m_Base2st.transform.position - targetPos;
            Vector3 backupPos = this.m_Base2st.transform.position + (backupDir.normalized * 3);
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            defensePlayer.BuildInfieldAI(backupPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        }
        else
        {
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
            this.m_BasePlayerList[1] = defensePlayer;
            this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            Vector3 backupDir = this.m_Base2st.transform.position - targetPos;
            Vector3 backupPos = this.m_Base2st.transform.position + (backupDir.normalized * 3);
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
            defensePlayer.BuildInfieldAI(backupPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        }
    }

    private void PITCHERHoldFormation(AIPlayer aiPlayer)
    {
        // The catcher is the only base player sent with BuildInfieldAI; the three base covers
        // below are moved at once with SetPosition. All four slots are marked with
        // SetBaseReach(true), so each cover counts as already at its base.
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseReach(true);
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);

        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.SetPosition(this.m_Base1st.transform.position);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseReach(true);
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);

        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.SetPosition(this.m_Base3st.transform.position);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseReach(true);
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);

        // Unlike the other formations, 2nd is always covered by eADPR_SSMAN here, with no check on
        // ball yaw.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        defensePlayer.SetPosition(this.m_Base2st.transform.position);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseReach(true);
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);

        // The eADPR_SBMAN backup point is fixed at 8 units along world +z from 2nd base and does
        // not depend on the ball or any target.
        Vector3 position = this.m_Base2st.transform.position + (Vector3.forward * 8f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
    }

    private void FBMANFormation(AIPlayer aiPlayer)
    {
        Vector3 targetPos = Vector3.zero;
        Vector3 position = Vector3.zero;

        aiPlayer.GetCurrAITargetPos(out targetPos);
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        // The 1st-base cover depends on where the fielder is heading. Only when the target's z is
        // beyond 1st base's z is there a 30% roll for the pitcher to cover 1st. On a failed roll,
        // or when the target is not beyond 1st, the pitcher moves toward the fielder's target as
        // backup and eADPR_SBMAN covers 1st.
        if (targetPos.z > m_Base1st.transform.position.z)
        {
            if (Utility.CheckRandomPer100(30))
            {
                defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
                defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
                this.m_BasePlayerList[0] = defensePlayer;
                this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
            }
            else
            {
                defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
                // The pitcher's backup point is whatever CalcMeterApproachPos returns for this
                // player, the target and 3; the pitcher then moves there in backup mode without
                // taking a base slot.
                position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
                defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
                defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
                defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
                this.m_BasePlayerList[0] = defensePlayer;
                this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
            }
        }
        else
        {
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
            position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
            defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
            defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
            this.m_BasePlayerList[0] = defensePlayer;
            this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        }

        // 2nd is covered by eADPR_SSMAN in every branch here, so slot 1 never holds eADPR_SBMAN
        // after this formation.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        // eADPR_RFMAN always backs up toward the fielder's target, using the same 3-unit approach
        // call as the pitcher.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
    }

    public void FBMANHitBallCatch(AIPlayer aiPlayer)
    {
        // Uses the catching fielder's current world position, not its earlier target, and compares
        // it with 1st base's z as FBMANFormation does.
        Vector3 catchPos = aiPlayer.GetGameObject().transform.position;
        AIPlayer defensePlayer = null;
        if (catchPos.z > this.m_Base1st.transform.position.z)
        {
        }
        else
        {
            // The pitcher is stopped only when the catch is at or short of 1st base's z. That is
            // the same side on which FBMANFormation always sends the pitcher to back up.
            defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
            defensePlayer.InitStopAI();
        }
        // eADPR_RFMAN is stopped in every case, ending the backup run FBMANFormation gave it.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
        defensePlayer.InitStopAI();
    }

    public void FBMANReturn()
    {
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        // eADPR_SBMAN is stopped only while it holds the 1st-base role, which FBMANFormation gives
        // it whenever the pitcher does not cover 1st.
        if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
        {
            defensePlayer.InitStopAI();
        }
    }

    private void SBMANFormation(AIPlayer aiPlayer)
    {
        Vector3 targetPos = Vector3.zero;
        Vector3 position = Vector3.zero;

        aiPlayer.GetCurrAITargetPos(out targetPos);
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        // The pitcher's backup point is computed from the player just placed at home, so the
        // catcher must be assigned first. If this line moves below the next assignment, the
        // pitcher's own object would be passed in instead.
        Vector3 pitcherPos = m_FormFuncManager.CalcPitcherPosition(defensePlayer);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        defensePlayer.BuildInfieldAI(pitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        // eADPR_CFMAN and eADPR_RFMAN both back up toward the fielder's target; SBMANHitBallCatch
        // stops exactly these two.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
    }

    public void SBMANHitBallCatch()
    {
        // Stops the two outfield backups that SBMANFormation started. The base covers in
        // m_BasePlayerList keep running.
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        defensePlayer.InitStopAI();
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_RFMAN);
        defensePlayer.InitStopAI();
    }

    public void SBMANReturn()
    {
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        // eADPR_SSMAN is stopped only while it holds the 2nd-base role, which SBMANFormation
        // assigns it.
        if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
        {
            defensePlayer.InitStopAI();
        }
    }

    private void SSMANFormation(AIPlayer aiPlayer)
    {
        Vector3 targetPos = Vector3.zero;
        Vector3 position = Vector3.zero;

        aiPlayer.GetCurrAITargetPos(out targetPos);
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        // As in SBMANFormation, the pitcher position depends on the catcher having just been
        // placed at home.
        Vector3 pitcherPos = m_FormFuncManager.CalcPitcherPosition(defensePlayer);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        defensePlayer.BuildInfieldAI(pitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        // With this fielder off the bag, 2nd is covered by eADPR_SBMAN. eADPR_LFMAN and
        // eADPR_CFMAN back up toward the target below.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_TBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
    }

    public void SSMANHitBallCatch()
    {
        // Stops the eADPR_CFMAN and eADPR_LFMAN backups that SSMANFormation started.
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CFMAN);
        defensePlayer.InitStopAI();
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
        defensePlayer.InitStopAI();
    }

    public void SSMANReturn()
    {
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        // eADPR_SBMAN is stopped only while it holds the 2nd-base role, which SSMANFormation gives
        // it.
        if (defensePlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
        {
            defensePlayer.InitStopAI();
        }
    }

    private void TBMANFormation(AIPlayer aiPlayer)
    {
        Vector3 targetPos = Vector3.zero;
        Vector3 position = Vector3.zero;

        aiPlayer.GetCurrAITargetPos(out targetPos);
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_CATCHER);
        defensePlayer.BuildInfieldAI(this.m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[3] = defensePlayer;
        this.m_BasePlayerList[3].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_HOME);
        // As in the other infield formations, the pitcher's backup point is taken from the catcher
        // placed at home just before.
        Vector3 pitcherPos = m_FormFuncManager.CalcPitcherPosition(defensePlayer);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
        defensePlayer.BuildInfieldAI(pitcherPos, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_FBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[0] = defensePlayer;
        this.m_BasePlayerList[0].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SBMAN);
        defensePlayer.BuildInfieldAI(this.m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[1] = defensePlayer;
        this.m_BasePlayerList[1].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
        // With this fielder off the bag, eADPR_SSMAN covers 3rd (slot 2). 2nd goes to eADPR_SBMAN,
        // and only eADPR_LFMAN backs up.
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_SSMAN);
        defensePlayer.BuildInfieldAI(this.m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE, -1f);
        this.m_BasePlayerList[2] = defensePlayer;
        this.m_BasePlayerList[2].SetBaseRole(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
        defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
        position = CalcMeterApproachPos(defensePlayer, targetPos, 3f);
        defensePlayer.BuildInfieldAI(position, AI_STATUS2.eAS2_BACKUP_TRACE, -1f);
    }

    public void TBMANHitBallCatch()
    {
        // Stops the single eADPR_LFMAN backup that TBMANFormation started. This formation has no
        // matching Return method in this class part.
        AIPlayer defensePlayer = this.m_DefenseTeam.GetDefensePlayer(AIDEF_PLAYER_ROLE2.eADPR_LFMAN);
        defensePlayer.InitStopAI();
    }
}
