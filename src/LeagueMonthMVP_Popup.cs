/*
 * Shows the monthly MVP popup for a requested month. InitializeMonthMVPPopup compares the
 * requested month with the month in progress and the league round, picks one of three panels and
 * hides the other two. The chosen panel shows one of three things: an in-progress message, the
 * stored monthly player's card, or a live ranking. The live ranking comes from the rank manager
 * and shows the top player's card plus up to seven rows, each with a season GP recomputed from
 * total records. Closing is handed back to the LeagueMain that opened the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueMonthMVP_Popup : MonoBehaviour {

    /// <summary>
    /// BEFORE shows a past month's stored MVP, CURRENT a live ranking, and AFTER a
    /// month-in-progress message.
    /// </summary>
    enum E_MVP_POPUP_TYPE
    {
        eMPT_BEFORE = 0,
        eMPT_CURRENT,
        eMPT_AFTER,
    }

    /// <summary>
    /// Set in InitializeMonthMVPPopup and used only to close the popup.
    /// </summary>
    LeagueMain Manager;
    

    E_MVP_POPUP_TYPE ePopupType = E_MVP_POPUP_TYPE.eMPT_CURRENT;

    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// btCurrentMonth is the month to display and btNowMonth the month now in progress; the title
    /// uses btCurrentMonth.
    /// </summary>
    public void InitializeMonthMVPPopup( s_LevelManager _levelManager, 
                                         byte btCurrentMonth, 
                                         byte btNowMonth, 
                                         LeagueMain _main )
    {
        Manager = _main;

        GameObject LabelTitle   = GameObject.Find( "Label_Title" );
        // goBefore holds the object named Month_After and goAfter the one named Month_Before. The
        // AFTER case keeps goBefore visible and the BEFORE case keeps goAfter.
        GameObject goBefore     = GameObject.Find( "Month_After" );
        GameObject goAfter      = GameObject.Find( "Month_Before" );
        GameObject goCurrent    = GameObject.Find( "Month_Current" );
        
        LabelTitle.GetComponent<UILabel>().text = "2015년 " +btCurrentMonth.ToString()+ "월 MVP";

        // Round 0 forces AFTER whatever the months are. Otherwise, with month 5 in progress,
        // displaying 5 gives CURRENT, 7 gives AFTER and 3 gives BEFORE.
        if (_levelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound == 0)
        {
            // 시즌이 끝나면, 다음 시즌을 의미하는 AFTER 팝업을 열어준다.
            ePopupType = E_MVP_POPUP_TYPE.eMPT_AFTER;
        }
        else if (btNowMonth == btCurrentMonth)
        {
            ePopupType = E_MVP_POPUP_TYPE.eMPT_CURRENT;
        }
        else if (btCurrentMonth > btNowMonth)
        {
            ePopupType = E_MVP_POPUP_TYPE.eMPT_AFTER;
        }
        else
        {
            ePopupType = E_MVP_POPUP_TYPE.eMPT_BEFORE;
        }

        switch( ePopupType )
        {
            case E_MVP_POPUP_TYPE.eMPT_AFTER:
            {
                // Only goBefore stays visible, and its Label_Month reports btNowMonth.
                goAfter.SetActive( false );
                goCurrent.SetActive( false );

                GameObject goLabelDesc = goBefore.transform.FindChild("Label_Month").gameObject;
                goLabelDesc.GetComponent<UILabel>().text = "현재 2015년 " +btNowMonth+ "월 진행중 입니다.";
            }
            break;

            case E_MVP_POPUP_TYPE.eMPT_BEFORE:
            {
                goBefore.SetActive( false );
                goCurrent.SetActive( false );

                // With no stored player for the month, the panel stays visible but gets no card
                // and no GP text.
                MonthlyPlayer mp = _levelManager.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer( btCurrentMonth );
                if (mp != null)
                {
                    GameObject goSet    = goAfter.transform.FindChild( "Sprite_PlayerCard/PlayerCardPos" ).gameObject;
                    GameObject goLabel = goAfter.transform.FindChild( "Sprite_PlayerCard/Label_GP" ).gameObject;
                    GameObject pUI     = Instantiate( Resources.Load("UI/PlayerCard/PlayerCard_Front") ) as GameObject;
                    // Panel depth 13 sets the card's draw order relative to other NGUI panels.
                    pUI.GetComponent<UIPanel>().depth = 13;

                    BPlayerCard PCard = null;
                    BPlayer     Player = null;

                    BPlayerCardTBL TBLPCard   = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
                    BPlayerTBL     TBLPlayer  = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;

                    // Both lookups must succeed in order, card ID to card and then card's player
                    // UID to player. The short-circuit skips the player lookup when the card is
                    // missing.
                    if (TBLPCard.FindFromTBL( mp.m_PlayerCardID, out PCard ) &&
                        TBLPlayer.FindFromTBL( PCard.m_PlayerUID, out Player ))
                    {
                        LeagueTeamRanking tr = _levelManager.m_GameDataStorage.m_LeagueData.GetTeamRanking( mp.m_teamUID );
                        // The team ranking is also required; without it the label stays unchanged
                        // and the card is never parented under the popup.
                        if (tr != null)
                        {
                            goLabel.GetComponent<UILabel>().text = mp.m_gp.ToString() + "GP";
                            PlayerCard Card = GameRule.BuildNewPlayerCard((int)tr.m_teamUID, (int)PCard.m_PlayerUID, (int)PCard.m_UID, Player.m_MainPosition, Player.m_MainPosition, 0, null);
                            PlayerCardDisplay2015.DisplayPlayerCard_Large(pUI, Card);

                            // Parent first, then reset local position and scale so the card sits
                            // exactly on PlayerCardPos.
                            pUI.transform.parent = goSet.transform;
                            pUI.transform.localPosition = Vector3.zero;
                            pUI.transform.localScale = Vector3.one;
                        }
                    }
                }
            }
            break;

            case E_MVP_POPUP_TYPE.eMPT_CURRENT:
            {
                goAfter.SetActive( false );
                goBefore.SetActive( false );

                // SetRankList(true) runs before MonthGPRankComparer, which returns the list; entry
                // 0 is taken as the month's top player.
                _levelManager.m_GameRankManager.SetRankList( true );
                List<RecordDataPlayer> rankList;
                _levelManager.m_GameRankManager.MonthGPRankComparer( out rankList );

                // No records switches to the goBefore panel with a no-record message and returns
                // before any card or row is built.
                if (rankList.Count == 0)
                {
                    goAfter.SetActive( false );
                    goCurrent.SetActive( false );
                    goBefore.SetActive( true );

                    GameObject goLabelDesc = goBefore.transform.FindChild("Label_Month").gameObject;
                    goLabelDesc.GetComponent<UILabel>().text = "헤당 월의 경기기록이 없습니다.";
                    return;
                }

                // Packs the top entry into a MonthlyPlayer so the card is built through the same
                // lookups as the BEFORE case.
                MonthlyPlayer TempMPValue = new MonthlyPlayer();
                TempMPValue.m_gp = rankList[ 0 ].GetTotalRecordValue( PLAYERCARD_RECORD.GONG_POINT );
                TempMPValue.m_PlayerCardID = (uint)rankList[ 0 ].m_nPlayerCardUID;
                TempMPValue.m_teamUID = rankList[ 0 ].m_TeamUID;

                if (TempMPValue != null)
                {
                    // BEST 카드 표시 처리...
                    {
                        GameObject goSet = goCurrent.transform.FindChild( "Sprite_PlayerCard/PlayerCardPos" ).gameObject;
                        GameObject goLabel = goCurrent.transform.FindChild( "Sprite_PlayerCard/Label_GP" ).gameObject;

                        BPlayerCard PCard = null;
                        BPlayer Player = null;

                        BPlayerCardTBL TBLPCard = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
                        BPlayerTBL TBLPlayer = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;

                        if (TBLPCard.FindFromTBL( TempMPValue.m_PlayerCardID, out PCard ) &&
                            TBLPlayer.FindFromTBL( PCard.m_PlayerUID, out Player ))
                        {
                            LeagueTeamRanking tr = _levelManager.m_GameDataStorage.m_LeagueData.GetTeamRanking( TempMPValue.m_teamUID );
                            if (tr != null)
                            {
                                // Unlike the BEFORE case, the card object is only instantiated
                                // once every lookup has succeeded.
                                GameObject pUI = Instantiate( Resources.Load( "UI/PlayerCard/PlayerCard_Front" ) ) as GameObject;
                                pUI.GetComponent<UIPanel>().depth = 13;

                                goLabel.GetComponent<UILabel>().text = TempMPValue.m_gp.ToString() + "GP";
                                PlayerCard Card = GameRule.BuildNewPlayerCard( (int)tr.m_teamUID, (int)PCard.m_PlayerUID, (int)PCard.m_UID, Player.m_MainPosition, Player.m_MainPosition, 0, null );
                                PlayerCardDisplay2015.DisplayPlayerCard_Large( pUI, Card );

                                pUI.transform.parent = goSet.transform;
                                pUI.transform.localPosition = Vector3.zero;
                                pUI.transform.localScale = Vector3.one;
                            }
                        }
                    }

                    // RANK 표시 처리...
                    {
                        GameObject goGrid = goCurrent.transform.FindChild( "Sprite_Ranking/UI_Grid_MonthGP_Ranking" ).gameObject;

                        BPlayerCard PCard = null;
                        BPlayer Player = null;

                        BPlayerCardTBL TBLPCard = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
                        BPlayerTBL TBLPlayer = _levelManager.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TBL ) as BPlayerTBL;

                        // At most seven rows. The i < rankList.Count check covers shorter lists,
                        // and entries whose lookups fail are skipped.
                        int nRankCount = 7;

                        for (int i = 0; i < nRankCount; ++i)
                        {
                            if (i < rankList.Count && 
                                TBLPCard.FindFromTBL( (uint)rankList[ i ].m_nPlayerCardUID, out PCard ) && 
                                TBLPlayer.FindFromTBL( PCard.m_PlayerUID, out Player ))
                            {
                                GameObject pNew = Instantiate( Resources.Load("UI/League/UI_MonthlyGP_RankingElement") ) as GameObject;
                                GameObject goLabel_Rank = pNew.transform.FindChild( "Label_Rank" ).gameObject;
                                GameObject goLabel_Name = pNew.transform.FindChild( "Label_Name" ).gameObject;
                                GameObject goLabel_MGP = pNew.transform.FindChild( "Label_MonthGP" ).gameObject;
                                GameObject goLabel_SGP = pNew.transform.FindChild( "Label_SeasonGP" ).gameObject;
                                GameObject goLabel_Posi = pNew.transform.FindChild( "Label_Position" ).gameObject;
                                GameObject goTxt_Logo = pNew.transform.FindChild( "Texture_TeamLogo" ).gameObject;

                                // The rank comes from i + 1, so a skipped entry leaves a gap in
                                // the shown numbers.
                                goLabel_Rank.GetComponent<UILabel>().text = (i+1).ToString();
                                goLabel_Name.GetComponent<UILabel>().text = Player.m_Name;
                                goLabel_MGP.GetComponent<UILabel>().text  = rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString();
                                goLabel_Posi.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName( rankList[i].m_nDefencePosition );
                                // Loads e.g. "TeamLogo/Initial_" followed by the name returned by
                                // Utility.GetTeamName.
                                goTxt_Logo.GetComponent<UITexture>().mainTexture = Resources.Load( "TeamLogo/" + GetTeamLogoSmall( rankList[i].m_TeamUID ) ) as Texture;

                                // Season GP is not in rankList; it is recomputed from the player's
                                // full total record.
                                int nSeasonGP = 0;
                                RecordDataPlayer TempRD = new RecordDataPlayer();
                                // Players on the user's own team take records from the equipped
                                // card in the team card manager; all others take them from stored
                                // league player data.
                                if (Utility.GetTeamUID(_levelManager.m_GameDataStorage.m_PersonalInfo.m_teamUID) == rankList[i].m_TeamUID)
                                {
                                    PlayerCard Card = _levelManager.m_MyTeamPlayerCardManager.GetEquipPlayerPlayerCardID( (uint)rankList[i].m_nPlayerCardUID );

                                    if (Card != null)
                                    {
                                        // Copies all 35 record slots; if the card is not found,
                                        // TempRD keeps its new-object values.
                                        for (int j = 0; j < 35; ++j)
                                            TempRD.m_Record.m_Record[j] = Card.GetTotalRecord().m_Record[j];
                                    }
                                }
                                else
                                {
                                    LeaguePlayerData pd;

                                    if (_levelManager.m_GameDataStorage.FindLeaguePlayerData( rankList[i].m_nPlayerCardUID, out pd ))
                                    {
                                        for (int j=0;j<35; ++j )
                                            TempRD.m_Record.m_Record[j] = pd.m_TotalRecord[ j ];
                                    }
                                    else
                                    {
                                        // 데이터를 가져오는데 실패
                                        Debug.LogError( "rankList[n].m_nPlayerCardUID is not found!!" + rankList[i].m_nPlayerCardUID );
                                    }
                                }

                                // Defence position 1 or 101 uses the pitcher GP formula; every
                                // other position uses the batter formula.
                                if (rankList[i].m_nDefencePosition == 1 || rankList[i].m_nDefencePosition == 101)
                                {
                                    // 투수임...
                                    TempRD.CalcPitcherGP();

                                    nSeasonGP = TempRD.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT);
                                }
                                else
                                {
                                    // 타자임
                                    TempRD.CalcBatterGP();

                                    nSeasonGP = TempRD.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT);
                                }

                                goLabel_SGP.GetComponent<UILabel>().text = nSeasonGP.ToString();

                                pNew.transform.position = new Vector3(0f, 0f, 0f);
                                pNew.transform.parent   = goGrid.transform;
                                pNew.transform.localScale = new Vector3(1f, 1f, 1f);
                            }
                        }
                    
                        // Asks UIGrid to lay out the rows added above.
                        goGrid.GetComponent<UIGrid>().repositionNow = true;
                    }
                }
            }
            break;
        }
    }

    /// <summary>
    /// Needs InitializeMonthMVPPopup to have run first, because Manager is only set there.
    /// </summary>
    public void OnCloseButtonClick()
    {
        Manager.DestoryMVPPopup();
    }

    /// <summary>
    /// Builds the resource name for the small logo by prefixing "Initial_" to the team's name.
    /// </summary>
    string GetTeamLogoSmall( KBO_TEAM eTeam )
    {
        return "Initial_" + Utility.GetTeamName( eTeam );
    }

}
