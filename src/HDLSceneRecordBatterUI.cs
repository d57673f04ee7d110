/*
 * Fills and shows the record window for the hit scene's current batter. The season line of
 * at-bats, average, hits, RBI, home runs and steals comes from one of three sources, chosen by
 * game mode and by whether the promotion manager's FindCardCharacter matches the batter: the
 * card's total record, the promotion season record or the player table's base record. Below it
 * come today's at-bats and hits, then a compact list of today's non-zero outcome counts, named
 * through _GetBatterRecordString.
 */
using UnityEngine;

public class HDLSceneRecordBatterUI : MonoBehaviour
{
    public HDLSceneManager m_Mgr;

    [SerializeField]
    private GameObject goKeyPlayer;
    [SerializeField]
    private UILabel uiLabelTodayAB;
    [SerializeField]
    private UILabel uiLabelTodayHit;   
    /// <summary>
    /// Slots for today's outcome list, filled from the top with non-zero counts only; ShowWindow
    /// also uses their indices into a six-entry array, so there can be no more than six.
    /// </summary>
    [SerializeField]
    private UILabel[] uiLabelRecord;
    [SerializeField]
    private UISprite uiSprKind;
    [SerializeField]
    private UILabel uiLabelBackNO;
    [SerializeField]
    private UILabel uiLabelName;
    [SerializeField]
    private UILabel uiLabelAB;
    [SerializeField]
    private UILabel uiLabelAVG;
    [SerializeField]
    private UILabel uiLabelH;
    [SerializeField]
    private UILabel uiLabelRBI;
    [SerializeField]
    private UILabel uiLabelHR;
    [SerializeField]
    private UILabel uiLabelSB;
    /// <summary>
    /// Two labels that together show a flag word on goKeyPlayer; ShowWindow writes one character
    /// into each.
    /// </summary>
    [SerializeField]
    private UILabel[] uiLabelFlag;

    /// <summary>
    /// Hiding only deactivates the object. Showing with a null batter activates the window with
    /// whatever it displayed last.
    /// </summary>
    public void ShowWindow(bool bShow)
    {
        if (bShow)
        {
            AIPlayer aiPlayer = m_Mgr.m_HDLHitScene.m_PlayerBatter;
            if (aiPlayer != null)
            {
                BPlayerCardBaseInfo cardInfo = aiPlayer.GetCardBaseInfo();

                uiLabelName.text = cardInfo.GetName();
                // The number shows the card year from its third character on, so 2015 becomes
                // "15".
                uiLabelBackNO.text = cardInfo.GetYear().ToString().Substring(2);

                PlayerCard kPlayer = aiPlayer.m_AIPlayerData.GetPlayerCardInfo();
                PlayerRecord playerRecord = kPlayer.GetTotalRecord();

                // Cleared by every branch that writes the season line itself; while it stays true,
                // the table's base record is used.
                bool bNormalInfo = true;            

                switch(GlobalData.m_PlayData.mode)
                {
                    case E_GAME_MODE.Season:
                        {
                            bNormalInfo = false;

                            // In season mode, a batter with no matching character shows the card's
                            // total record and the key-player flag. A matching character with the
                            // same card ID shows the same totals under the other flag text. A
                            // match with a different card ID writes nothing, so the labels keep
                            // their earlier values.
                            PromotionCharacterData info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(false, aiPlayer.GetCardID(), Utility.CheckBattleModeMyTeam(aiPlayer.m_TeamManager.GetTeamID()));

                            if(info == null)
                            {
                                uiLabelAB.text = playerRecord.GetAB().ToString();
                                uiLabelAVG.text = playerRecord.GetAVG().ToString("F3");
                                uiLabelH.text = playerRecord.GetHits().ToString();
                                uiLabelRBI.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
                                uiLabelHR.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
                                uiLabelSB.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();

                                // The flag text is written only for a key player; otherwise
                                // goKeyPlayer is deactivated.
                                bool bKeyPlayer = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.IsKeyPlayer(kPlayer.GetUniqueID());
                                if (bKeyPlayer == true)
                                {
                                    uiLabelFlag[0].text = "주";
                                    uiLabelFlag[1].text = "력";
                                }

                                goKeyPlayer.SetActive(bKeyPlayer);
                            }
                            else
                            {
                                goKeyPlayer.SetActive(false);

                                if (kPlayer.GetCardID() == info.GetPlayerCard().GetCardID())
                                {
                                    uiLabelAB.text = playerRecord.GetAB().ToString();
                                    uiLabelAVG.text = playerRecord.GetAVG().ToString("F3");
                                    uiLabelH.text = playerRecord.GetHits().ToString();
                                    uiLabelRBI.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
                                    uiLabelHR.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
                                    uiLabelSB.text = kPlayer.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();

                                    uiLabelFlag[0].text = "육";
                                    uiLabelFlag[1].text = "성";

                                    goKeyPlayer.SetActive(true);
                                }
                            }
                        }
                        break;

                    case E_GAME_MODE.Promotion:
                        {
                            goKeyPlayer.SetActive(false);

                            // Promotion mode compares the batter's card with the promotion
                            // character; on a match it shows the record for the current season
                            // level, and any other batter falls back to the base record.
                            PromotionCharacterData info = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true);

                            if (info != null && kPlayer.GetCardID() == info.GetPlayerCard().GetCardID())
                            {
                                bNormalInfo = false;

                                // SeasonRecord is indexed by nSeasonLevel, so it must hold an
                                // entry for the current level.
                                PlayerRecord seasonTotalRecord = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.SeasonRecord[GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionInfo.nSeasonLevel];

                                uiLabelAB.text = seasonTotalRecord.GetAB().ToString();
                                uiLabelAVG.text = seasonTotalRecord.GetAVG().ToString("F3");
                                uiLabelH.text = seasonTotalRecord.GetHits().ToString();
                                uiLabelRBI.text = seasonTotalRecord.m_Record[(int)PLAYERCARD_RECORD.RBI].ToString();
                                uiLabelHR.text = seasonTotalRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN].ToString();
                                uiLabelSB.text = seasonTotalRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS].ToString();

                                uiLabelFlag[0].text = "육";
                                uiLabelFlag[1].text = "성";

                                goKeyPlayer.SetActive(true);
                            }
                        }
                        break;
                }

                if (bNormalInfo)
                {
                    // Base record layout by index: 0 at-bats, 1 average shown to three decimals
                    // (0.3 becomes "0.300"), 2 hits, 3 RBI, 4 home runs, 5 steals. Modes other
                    // than season and promotion always land here.
                    BPlayer playerTBLData = cardInfo.GetPlayerTBLData();
                    uiLabelAB.text = playerTBLData.m_baseRecord[0].ToString();
                    uiLabelAVG.text = playerTBLData.m_baseRecord[1].ToString("F3");
                    uiLabelH.text = playerTBLData.m_baseRecord[2].ToString();
                    uiLabelRBI.text = playerTBLData.m_baseRecord[3].ToString();
                    uiLabelHR.text = playerTBLData.m_baseRecord[4].ToString();
                    uiLabelSB.text = playerTBLData.m_baseRecord[5].ToString();                  
                }          

                uiSprKind.color = Utility.GetPlayerCardKindColor((int)cardInfo.GetKind());

                // Today's at-bats and hits are shown as counts with a fixed text suffix.
                uiLabelTodayAB.text = kPlayer.GetTodayRecord().GetAB() + "타수";
                uiLabelTodayHit.text = kPlayer.GetTodayRecord().GetHits() + "안타";
                
                // Today's counts in a fixed order that must match the cases of
                // _GetBatterRecordString.
                int[] nTodayRecord = new int[6];

                nTodayRecord[0] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HIT1);
                nTodayRecord[1] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HIT2);
                nTodayRecord[2] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HIT3);
                nTodayRecord[3] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN);
                nTodayRecord[4] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.BALLS);
                nTodayRecord[5] = kPlayer.GetTodayRecordValue(PLAYERCARD_RECORD.STRIKEOUTS);

                // All slots are cleared first, so entries from a previous batter don't linger when
                // today has fewer outcomes.
                for(int i = 0; i < uiLabelRecord.Length; i++)
                {
                    uiLabelRecord[i].text = string.Empty;
                }

                int nCount = 0;
                // Non-zero counts are packed upward: with HIT1 at 2, HIT2 at 0 and HOMERUN at 1,
                // slot 0 shows the HIT1 string with "(2)", slot 1 the HOMERUN string with "(1)",
                // and the rest stay empty.
                for (int i = 0; i < uiLabelRecord.Length; i++)
                {
                    if(nTodayRecord[i] > 0)
                    {
                        uiLabelRecord[nCount].text = _GetBatterRecordString(i) + " (" + nTodayRecord[i] + ")";
                        nCount++;
                    }                    
                }
            }
        }
        this.gameObject.SetActive(bShow);
    }

    /// <summary>
    /// Returns the common-string-table label for an index into today's count array; an index
    /// outside its cases gives an empty string.
    /// </summary>
    private string _GetBatterRecordString(int nType)
    {
        switch(nType)
        {
            case 0: return BCommonStringTBL.GetStringG(220046u);
            case 1: return BCommonStringTBL.GetStringG(220076u);
            case 2: return BCommonStringTBL.GetStringG(220078u);
            case 3: return BCommonStringTBL.GetStringG(220048u);
            case 4: return BCommonStringTBL.GetStringG(220068u);
            case 5: return BCommonStringTBL.GetStringG(220067u);
            case 6: return BCommonStringTBL.GetStringG(220049u);
        }

        return string.Empty;
    }
}
