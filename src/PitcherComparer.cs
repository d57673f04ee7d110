/*
 * Sort orders for pitcher leaderboards: each IComparer<RecordDataPlayer> compares two players on
 * one total statistic, so List.Sort with it ranks players by that figure. Comparers for outs,
 * wins, saves, holds, strikeouts and quality starts compare b against a, which sorts descending.
 * Comparers for ERA, losses, P_BALLS, P_RUNS and WHIP compare a against b, which sorts ascending.
 * None of them breaks ties, and List.Sort is unstable, so players with equal figures come out in
 * no guaranteed order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PitcherInningRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        // Swapping the operands gives a descending order: with 27 outs for a and 18 for b,
        // 18.CompareTo(27) is negative, so a sorts first.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS));
    }

}


public class PitcherERARankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {
        // ERA is computed from the total record rather than read as a stored value, and it sorts
        // ascending, so the lowest ERA ranks first.
        return a.GetTotalRecord().GetERA().CompareTo(b.GetTotalRecord().GetERA());
    }
}



public class PitcherWinRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return b.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
    }

}

public class PitcherLoseRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        // Unlike wins, losses sort ascending, so the pitcher with the fewest losses ranks first.
        return a.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
    }

}

public class PitcherSaveRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return b.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
    }

}

public class PitcherHoldRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
    }

}

public class PitcherSORankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
    }

}


public class PitcherBBRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        // Ascending like P_RUNS below, so a smaller total ranks higher.
        return a.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
    }

}

public class PitcherRunsRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return a.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).CompareTo(b.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
    }

}

public class PitcherQSRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {

        return b.GetTotalRecordValue(PLAYERCARD_RECORD.QS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
    }

}

public class PitcherWHIPRankComparer : System.Collections.Generic.IComparer<RecordDataPlayer>
{

    public int Compare(RecordDataPlayer a, RecordDataPlayer b)
    {
        // WHIP, like ERA, is computed from the total record and sorted lowest first.
        return a.GetTotalRecord().GetWHIP().CompareTo(b.GetTotalRecord().GetWHIP());
    }
}
