/*
 * Builds the league calendar into a RoundInfo array from the league schedule table, then gives
 * each scheduled team a starting-pitcher rotation number. The three public methods differ only in
 * the schedule id they request from the table: 1, 2 or 3. Each reads the ten team UIDs in
 * m_TeamRate order, resets the player's league match count, and writes each table row into its
 * round and match slot through SetRoundInfo. It then returns the last row's round. The rotation
 * pass walks 144 rounds of five matches each, counting games per team.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueScheduleMaker
{
    /// <summary>
    /// Copies one fixture into an existing slot; the slot object must already be present in the
    /// array.
    /// </summary>
    static private void SetRoundInfo(TeamRoundInfo info, uint homeUID, uint awayUID, byte month, byte day, byte round)
    {
        info.m_homeTeam = homeUID;
        info.m_awayTeam = awayUID;
        info.m_month = month;
        info.m_day = day;
        info.m_round = round;
    }

    static public void CalcLeagueSchedule(RoundInfo[] roundInfo, out byte round)//전반기
    {
        // Table team numbers are 1-based positions in this array, so a home team value of 3 maps
        // to uTeamUID[2].
        uint[] uTeamUID = new uint[10];
        for (int j = 0; j < 10; ++j)
        {
            uTeamUID[j] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[j].m_teamUID;
        }

        // Reset so the player's match count starts from zero for the newly built schedule.
        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;
        round = 0;

        BLeagueScheduleTBL leagueScheduleTB = GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL) as BLeagueScheduleTBL;
        List<BLeagueSchedule> listOut = null;
        if (true == leagueScheduleTB.GetSchedule(1, out listOut))
        {
            for (int i = 0; i < listOut.Count; i++)
            {
                // Round and match index are 1-based, so round 1 match 1 is
                // roundInfo[0].m_TeamRoundInfo[0]. The away team comes from m_LeagueHomeAway.
                // Slots that no row names keep their previous contents.
                SetRoundInfo(roundInfo[listOut[i].m_LeagueRound - 1].m_TeamRoundInfo[listOut[i].m_LeagueMatchIndex - 1], uTeamUID[listOut[i].m_LeagueHomeTeam - 1], uTeamUID[listOut[i].m_LeagueHomeAway - 1], listOut[i].m_LeagueMonth, listOut[i].m_LeagueDay, listOut[i].m_LeagueRound);
                // Ends as the round of the last row read, or 0 if the table returns no rows.
                round = listOut[i].m_LeagueRound;
            }
        }

        // 매 라운드마다 바뀔 로테이션
        int[] nPitcherRot = new int[10];

        // 매 라운드 / 매 매치
        for (int j = 0; j < 144; ++j)
        {
            // roundInfo needs at least 144 rounds with five matches each, or this loop goes out of
            // range.
            for (int i = 0; i < 5; ++i)
            {
                for (int k = 0; k < 10; ++k)
                {
                    // A team is checked as home first and only otherwise as away; a slot whose
                    // teams match no entry gets no rotation value.
                    if (roundInfo[j].m_TeamRoundInfo[i].m_homeTeam == uTeamUID[k])
                    {
                        // Rotation is the team's games so far mod 5, plus 1, giving 1 to 5 in
                        // turn. A team's sixth game has count 5, so 5 % 5 = 0 and the value is 1
                        // again.
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                    else if (roundInfo[j].m_TeamRoundInfo[i].m_awayTeam == uTeamUID[k])
                    {
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as CalcLeagueSchedule, but requests schedule 2 from the table.
    /// </summary>
    static public void CalcLeagueScheduleHalf(RoundInfo[] roundInfo, out byte round)//후반기
    {
        uint[] uTeamUID = new uint[10];
        for (int j = 0; j < 10; ++j)
        {
            uTeamUID[j] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[j].m_teamUID;
        }

        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;
        round = 0;

        BLeagueScheduleTBL leagueScheduleTB = GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL) as BLeagueScheduleTBL;
        List<BLeagueSchedule> listOut = null;
        if (true == leagueScheduleTB.GetSchedule(2, out listOut))
        {
            for (int i = 0; i < listOut.Count; i++)
            {
                SetRoundInfo(roundInfo[listOut[i].m_LeagueRound - 1].m_TeamRoundInfo[listOut[i].m_LeagueMatchIndex - 1], uTeamUID[listOut[i].m_LeagueHomeTeam - 1], uTeamUID[listOut[i].m_LeagueHomeAway - 1], listOut[i].m_LeagueMonth, listOut[i].m_LeagueDay, listOut[i].m_LeagueRound);
                round = listOut[i].m_LeagueRound;
            }
        }

        // 매 라운드마다 바뀔 로테이션
        int[] nPitcherRot = new int[10];

        // 매 라운드 / 매 매치
        for (int j = 0; j < 144; ++j)
        {
            for (int i = 0; i < 5; ++i)
            {
                for (int k = 0; k < 10; ++k)
                {
                    if (roundInfo[j].m_TeamRoundInfo[i].m_homeTeam == uTeamUID[k])
                    {
                        // Counters start at zero on each call, so the rotation counts games within
                        // this schedule only and does not carry over from an earlier build.
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                    else if (roundInfo[j].m_TeamRoundInfo[i].m_awayTeam == uTeamUID[k])
                    {
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as the two methods above, but requests schedule 3 from the table.
    /// </summary>
    static public void CalcLeagueScheduleQuarter(RoundInfo[] roundInfo, out byte round)
    {
        uint[] uTeamUID = new uint[10];
        for (int j = 0; j < 10; ++j)
        {
            uTeamUID[j] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[j].m_teamUID;
        }

        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;
        round = 0;

        BLeagueScheduleTBL leagueScheduleTB = GlobalData.GetTable(TBL_NAME.eTN_LEAGUE_SCHEDULE_TBL) as BLeagueScheduleTBL;
        List<BLeagueSchedule> listOut = null;
        if (true == leagueScheduleTB.GetSchedule(3, out listOut))
        {
            for (int i = 0; i < listOut.Count; i++)
            {
                SetRoundInfo(roundInfo[listOut[i].m_LeagueRound - 1].m_TeamRoundInfo[listOut[i].m_LeagueMatchIndex - 1], uTeamUID[listOut[i].m_LeagueHomeTeam - 1], uTeamUID[listOut[i].m_LeagueHomeAway - 1], listOut[i].m_LeagueMonth, listOut[i].m_LeagueDay, listOut[i].m_LeagueRound);
                round = listOut[i].m_LeagueRound;
            }
        }

        // 매 라운드마다 바뀔 로테이션
        int[] nPitcherRot = new int[10];

        // 매 라운드 / 매 매치
        for (int j = 0; j < 144; ++j)
        {
            for (int i = 0; i < 5; ++i)
            {
                for (int k = 0; k < 10; ++k)
                {
                    if (roundInfo[j].m_TeamRoundInfo[i].m_homeTeam == uTeamUID[k])
                    {
                        // Counting goes round by round, then match by match, so a team's order of
                        // games is the array order, not the table row order.
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_homeTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                    else if (roundInfo[j].m_TeamRoundInfo[i].m_awayTeam == uTeamUID[k])
                    {
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot = (nPitcherRot[k] % 5);
                        roundInfo[j].m_TeamRoundInfo[i].m_awayTeamPitcherRot++;
                        nPitcherRot[k] += 1;
                    }
                }
            }
        }
    }
}
