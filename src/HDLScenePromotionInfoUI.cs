/*
 * Shows promotion-mode point feedback during a game: a buff group with coach and fan multiplier
 * badges, and a popup for each scoring event. Initialize either lays out the buff badges or, for a
 * scoring record type, checks the point table, queues a record-type and multiplier pair in
 * listPointType and logs the event with the promotion record manager. Update drains that queue
 * with m_Timer and hands each entry to SetNextPoint, which fills the labels through SetPoint and
 * replays the popup tweens, so consecutive points appear about three scaled seconds apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class HDLScenePromotionInfoUI : MonoBehaviour
{
    public HDLSceneManager m_Scene;

    [SerializeField]
    private GameObject goBuffGroup;
    [SerializeField]
    private GameObject goCoachGroup;
    [SerializeField]
    private GameObject goFanGroup;

    [SerializeField]
    private UISprite uiSprCoachDesc;
    [SerializeField]    
    private UISprite uiSprFanDesc;

    [SerializeField]
    private GameObject goPointGroup;
    [SerializeField]
    private UILabel uiLabelDesc;
    [SerializeField]
    private UILabel uiLabelValue;

    [SerializeField]
    private TweenAlpha uiTweenAlpha;
    [SerializeField]
    private TweenPosition uiTweenPosition;

    /// <summary>
    /// x holds the record type as a float and y holds coach times fan; entries are consumed from
    /// index 0 in the order Initialize added them.
    /// </summary>
    private List<Vector2> listPointType = new List<Vector2>(); // 1.eptype 2.ratio
    /// <summary>
    /// Paces the queue: Time gathers scaled seconds while Active, and reaching 3 releases the next
    /// entry.
    /// </summary>
    private CustomTimer m_Timer = new CustomTimer();
    public bool m_bShowResult = false;

    void Update()
    {
        // Priming Time at 3 makes the first queued point fire in this same Update instead of after
        // a full wait.
        if (0 < listPointType.Count && false == m_Timer.Active)
        {
            m_Timer.Active = true;
            m_Timer.Time = 3.0f;
        }

        if (m_Timer.Active)
        {
            m_Timer.Time += Time.deltaTime * Time.timeScale;

            // Trace: a point shown at Time 0 stays up until Time reaches 3, then the timer resets
            // and the next entry shows. If the queue is empty the timer just stops, and the
            // priming above restarts it when a new entry arrives.
            if (m_Timer.Time >= 3.0f)
            {
                m_Timer.Time = 0.0f;
                m_Timer.Active = false;

                if (0 < listPointType.Count)
                {
                    SetNextPoint();
                }
            }
        }
    }

    /// <summary>
    /// Shows the head of the queue and removes it even when SetPoint finds no table row; a failed
    /// entry leaves the timer off, so Update primes it again and tries the next entry at once.
    /// </summary>
    public void SetNextPoint()
    {
        if (0 < listPointType.Count)
        {
            Debug.Log(string.Format("SetNextPoint type({0})/rate({1})", (PLAYERCARD_RECORD)(int)listPointType[0].x, listPointType[0].y));

            if (SetPoint(listPointType[0]))
            {
                if (false == goPointGroup.activeSelf)
                {
                    goPointGroup.SetActive(true);
                }

                // Restarting the timer from 0 keeps this popup up for three seconds before the
                // next entry.
                m_Timer.Active = true;

                PlayPointTween();
            }

            listPointType.RemoveAt(0);
        }
    }

    /// <summary>
    /// The coach badge appears only when the coach multiplier is above 1, and the fan badge only
    /// when the fan multiplier is above 1.0; sprites and the fan position are set by Initialize.
    /// </summary>
    public void ActiveBuffGroup(bool bShow)
    {
        if (bShow)
        {
            int nCoach = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nCoachExpect;
            float fFan = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect;

            goCoachGroup.SetActive(1 < nCoach ? true : false);
            goFanGroup.SetActive(1.0f < fFan ? true : false);
        }
        else
        {
            goCoachGroup.SetActive(false);
            goFanGroup.SetActive(false);
        }
    }

    public void ActiveAllGroup(bool bShow)
    {
        ActiveBuffGroup(bShow);
        goPointGroup.SetActive(bShow);
    }

    /// <summary>
    /// With bBuff true, lays out the multiplier badges; otherwise it records a scoring event of
    /// type nType. Outside promotion mode every group is hidden and nothing is queued or recorded.
    /// </summary>
    public void Initialize(bool bBuff, int nType = 0, int nValue = 0)
    {
        if (GlobalData.m_PlayData.mode != E_GAME_MODE.Promotion)
        {
            goCoachGroup.SetActive(false);
            goFanGroup.SetActive(false);
            goBuffGroup.SetActive(false);
            return;
        }

        int nCoach = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_nCoachExpect;
        float fFan = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.m_fFanExpect;

        // For a P_BALLS record while m_bPitcherOut is set, m_fFanBuffExcept replaces the fan
        // multiplier, both for the badge and for the queued ratio.
        if (nType == (int)PLAYERCARD_RECORD.P_BALLS && GlobalData.m_PlayData.m_PromotionRecordMgr.m_bPitcherOut)
        {
            fFan = GlobalData.m_PlayData.m_PromotionRecordMgr.m_fFanBuffExcept;
        }

        if (bBuff)
        {
            goCoachGroup.SetActive(false);
            goFanGroup.SetActive(false);

            if (1 < nCoach)
            {
                // A coach multiplier of 2 picks one sprite; any larger value picks the other.
                uiSprCoachDesc.spriteName = nCoach == 2? "010_point2": "010_point3";
                goCoachGroup.SetActive(true);
            }

            if (1.0f < fFan)
            {
                // Only fan values of exactly 1.5, 2.0 or 3.0 change the sprite; any other value
                // above 1 keeps the sprite set earlier.
                if (fFan == 1.5f)
                {
                    uiSprFanDesc.spriteName = "010_point1";
                }
                else if (fFan == 2.0f)
                {
                    uiSprFanDesc.spriteName = "010_point2";
                }
                else if (fFan == 3.0f)
                {
                    uiSprFanDesc.spriteName = "010_point3";
                }

                Vector3 pos = goFanGroup.transform.localPosition;
                // The fan badge moves left to -135 when the coach badge is also shown, and sits at
                // -20 when it is shown alone.
                pos.x = 1 < nCoach ? -135.0f : -20.0f;

                goFanGroup.transform.localPosition = pos;

                goFanGroup.SetActive(true);
            }

            goBuffGroup.SetActive(true);
            gameObject.SetActive(true);
        }
        else
        {
            BPromotionReceivePointTBL pReceiveTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL) as BPromotionReceivePointTBL;
            BPromotionReceivePoint receiveData;

            S_PROMOTION_CHARACTER info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true);

            if (null == info)
            {
                return;
            }
            else if (null != info)
            {
                // Table key 1 selects batter rows and 2 pitcher rows, matched by season level and
                // record type; an event with no row or with zero points is neither queued nor
                // recorded.
                if (false == pReceiveTBL.FindFromTBL(info.bBatter ? 1 : 2, GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel, (PLAYERCARD_RECORD)nType, out receiveData))
                {
                    return;
                }

                if (receiveData.nPoint == 0)
                {
                    return;
                }
            }

            goBuffGroup.SetActive(false);

            m_bShowResult = true;

            AISimulationManager pAISimulator = GlobalData.m_PlayData.AIsimulator;

            string strInfo;
            // The recorded opponent is the current pitcher for a batter character. For a pitcher
            // character it is the current batter, except for the P_ record types listed, which
            // store "-".
            if (info.bBatter)
            {
                strInfo = pAISimulator.GetCurrentPitcher().GetPlayerCardBaseInfo().GetName();
            }
            else if(nType == (int)PLAYERCARD_RECORD.P_BALLS || nType == (int)PLAYERCARD_RECORD.P_HITS
                || nType == (int)PLAYERCARD_RECORD.P_HOMERUN || nType == (int)PLAYERCARD_RECORD.P_RUNS
                || nType == (int)PLAYERCARD_RECORD.P_STRIKEOUTS)
            {
                strInfo = "-";
            }
            else
            {
                strInfo = pAISimulator.GetCurrentBatter().GetPlayerCardBaseInfo().GetName();
            }

            // The fan multiplier is kept only for HIT1 to HOMERUN and P_STRIKEOUTS, plus OUTS when
            // the character is a pitcher; every other type is reset to 1.
            switch ((PLAYERCARD_RECORD)nType)
            {
                case PLAYERCARD_RECORD.HIT1:
                case PLAYERCARD_RECORD.HIT2:
                case PLAYERCARD_RECORD.HIT3:
                case PLAYERCARD_RECORD.HOMERUN:
                case PLAYERCARD_RECORD.P_STRIKEOUTS:
                    break;
                case PLAYERCARD_RECORD.OUTS:
                    if (info.bBatter)
                    {
                        fFan = 1.0f;
                    }
                    break;
                default:
                    fFan = 1.0f;
                    break;
            }

            // Example: coach 2 and fan 1.5 on a HOMERUN queue a ratio of 3, which SetPoint shows
            // as "+N x3"; the record keeps coach and fan apart.
            listPointType.Add(new Vector2(nType, fFan * nCoach));

            GlobalData.m_PlayData.m_PromotionRecordMgr.AddPointRecord(pAISimulator.m_Inning, strInfo, (PLAYERCARD_RECORD)nType, nCoach, fFan);
        }
    }

    /// <summary>
    /// Fills the popup for one queued entry and returns false when there is no promotion character
    /// or no table row, so the caller skips the popup. Positive points get a multiplier suffix only
    /// when the ratio is above 1. Zero or negative points print the plain number, and a negative
    /// number carries its own minus sign from ToString.
    /// </summary>
    private bool SetPoint(Vector2 ptPoint)
    {
        BPromotionReceivePointTBL pReceiveTBL = GlobalData.GetTable(TBL_NAME.eTN_PROMOTION_RECIEVEPOINT_TBL) as BPromotionReceivePointTBL;
        BPromotionReceivePoint receiveData;

        S_PROMOTION_CHARACTER info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.GetPromotionCharacterData(true);

        if (null == info)
        {
            return false;
        }
        else if (null != info)
        {
            if (!pReceiveTBL.FindFromTBL(info.bBatter ? 1 : 2, GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel, (PLAYERCARD_RECORD)(int)ptPoint.x, out receiveData))
            {
                return false;
            }
           
            uiLabelDesc.text = BPromotionReceivePointTBL.GetType2String((PLAYERCARD_RECORD)(int)ptPoint.x);

            if (0 < receiveData.nPoint)
            {
                if (ptPoint.y > 1.0f)
                {
                    uiLabelValue.text = string.Format("+{0} x{1}", receiveData.nPoint, ptPoint.y);
                }
                else
                {
                    uiLabelValue.text = string.Format("+{0}", receiveData.nPoint);
                }
            }
            else
            {
                uiLabelValue.text = receiveData.nPoint.ToString();
            }

            return true;
        }

        return false;
    }

    private void PlayPointTween()
    {
        // Both tweens are rewound before being enabled, so each new point replays from the start
        // even if the previous popup was still animating.
        uiTweenAlpha.ResetToBeginning();
        uiTweenPosition.ResetToBeginning();

        uiTweenPosition.enabled = true;
        uiTweenAlpha.enabled = true;

        uiTweenPosition.PlayForward();
        uiTweenAlpha.PlayForward();
    }
}
