/*
 * Shows the hit-mode leaderboard in a recycled scroll list, with the four reward tiers below it.
 * Entries arrive from the scene manager through AddRankItem and are stored in hashRank under keys
 * counting down from 0. The wrap content calls SetRankItemIndex to bind a stored entry to a row
 * whenever a row comes into view. When the last stored entry is bound, _CheckNextPage may ask
 * m_Mgr for the next page, and its answer feeds more AddRankItem calls.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One leaderboard entry as received from the server.
/// </summary>
public class S_HIT_RANK_ITEM
{
    public int nRank;
    public string szUserName;
    public uint nPlayerCardUID;
    public int nScore;

    public S_HIT_RANK_ITEM(int _nRank, string szName, uint nCardUID, int _nScore)
    {
        nRank = _nRank;
        szUserName = szName;
        nPlayerCardUID = nCardUID;
        nScore = _nScore;
    }
}

public class HitModeRankUI : MonoBehaviour
{
    public HitModeMainScene m_Mgr;
    
    //	init rank.
    [SerializeField]
    private UIScrollView scrollview;
    [SerializeField]
    private UIWrapContent wrap;

    /// <summary>
    /// Each key is 1 minus the rank, so rank 1 maps to 0 and rank 3 to -2, matching the wrap
    /// content's real indices that run down from 0.
    /// </summary>
    private Dictionary<int, S_HIT_RANK_ITEM> hashRank;

    //	down rank process.
    public bool bLoad;
    public int m_nPage = 1;

    //	reward.
    [SerializeField]
    private UIGrid gridReward;


    void Start()
    {
        if( null == hashRank )
            hashRank = new Dictionary<int, S_HIT_RANK_ITEM>();

        m_nPage = 1;
        bLoad = false;
        // Every row the wrap content recycles is filled through SetRankItemIndex.
        wrap.onInitializeItem = SetRankItemIndex;
        SetRewardList();
    }

    void OnDestroy()
    {
        if (null != hashRank)
        {
            hashRank.Clear();
            hashRank = null;
        }
    }

    public void SetRewardList()
    {
        BBattingRewardTBL RewardTable = (BBattingRewardTBL)GlobalData.GetTable(TBL_NAME.eTN_HIT_BATTINGREWARD_TBL);

        // Builds exactly four tier rows for table keys 0 to 3 and repositions the grid after each
        // one.
        for( int i=0; i<4; ++i )
        {
            GameObject go = Instantiate(Resources.Load("UI/HitScene/Hit_Reward_Item")) as GameObject;
            if( null != go )
            {
                go.transform.parent = gridReward.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                HitModeRankRewardItem cItem = go.GetComponent<HitModeRankRewardItem>();
                cItem.Initialize(i, RewardTable.FindFromTBL(i));

                gridReward.Reposition();
            }
        }
    }

    public void AddRankItem(int nRank, string szUserName, uint nPlayerCardUID, int nScore)
    {
        // A rank that is already stored is ignored, so a repeated page adds nothing.
        if( true == hashRank.ContainsKey(-nRank+1) )
            return;

        hashRank.Add(-nRank + 1, new S_HIT_RANK_ITEM(nRank, szUserName, nPlayerCardUID, nScore));

		// Only the first ten entries create a row object; beyond that the wrap content recycles
		// those ten rows.
		if( 10 >= hashRank.Count )	//	10위 까지.
        {
			GameObject go = Instantiate(Resources.Load("UI/HitScene/Rank_Item")) as GameObject;
			if( null != go )
			{
				go.transform.parent = wrap.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
			}

            scrollview.ResetPosition();
            wrap.WrapContent();
            wrap.SortBasedOnScrollMovement();
        }

        // Extends the scroll range to cover every entry: with 25 entries minIndex becomes -24, the
        // key of rank 25.
        wrap.minIndex = -hashRank.Count + 1;
    }

    public void SetRankItemIndex(GameObject go, int wrapIndex, int realIndex)
    {
        if( null != go )
        {
            S_HIT_RANK_ITEM cRank;
            if( hashRank.TryGetValue(realIndex, out cRank) )
            {
                UIDragScrollView cDrag = go.GetComponent<UIDragScrollView>();
                if( null != cDrag )
                {
                    cDrag.scrollView = scrollview;
                    // Dragging is enabled only once ten or more entries are stored.
                    cDrag.enabled = (10 > hashRank.Count) ? false : true;   //	아이템이 10개 미만일 경우 스크롤 불가.
                }

                HitModeRankItem clsRankItem = go.GetComponent<HitModeRankItem>();
                if( null != clsRankItem )
                {
                    clsRankItem.Initialize(cRank.nRank, cRank.szUserName, cRank.nPlayerCardUID, cRank.nScore);
                }

                //	다음 페이지 데이터 요청.
                if (realIndex == wrap.minIndex)
                {
                    _CheckNextPage();
                }
            }
        }
    }

    void _CheckNextPage()
    {
        //	다음 페이지 데이터 요청.
        if ( 10 > m_nPage && m_nPage <= hashRank.Count/10 && 0 == (hashRank.Count % 10) )
        {
            m_nPage++;

            m_Mgr.REQ_HITMODE_RANK(m_nPage);
        }
    }
}
