/*
 * Switches the team management scene between its tabs, culls inventory rows while they scroll,
 * exchanges the skill item list with the server, and records which equipped cards get a team deck
 * effect. Each tab switch plays a sound, does nothing more while a card is being dragged, creates
 * the tab's prefab under "UI Root" on first use, hides the other active tab and re-initialises the
 * tab's component with this scene and its managers. The tab methods share m_TeamSceneTab and
 * m_TeamManagementTabGroup, which is indexed by the tab enum. The skill request clears the item
 * manager's list before sending, so the matching answer refills it from empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System;

public partial class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
    public void ToggleButton_KeyPlayer()
    {
        // The select sound plays before the drag check, so it sounds even when the click is
        // ignored.
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (m_bDraggingCard)
            return;

        // Forcing the toggle back on keeps a second click on the current tab from unchecking it.
        if (!ToggleButton_Botton[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].value )
        {
            ToggleButton_Botton[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].value = true;
        }

        // Returning here keeps a click on the open tab from re-initialising it.
        if (m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER)        
        {
            return;        
        }

        // The new tab is stored before OffUnSelectTab runs, so that call skips it and hides the
        // one that was open.
        m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER;
        OffUnSelectTab(m_TeamSceneTab);

        // The prefab is loaded only the first time; after that the existing object is reactivated,
        // and InitKeyPlayerTab runs in both cases.
        if(m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER] ==  null)
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER] = Instantiate(Resources.Load("UI/TeamManagement_KeyPlayer")) as GameObject;
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].transform.parent = GameObject.Find("UI Root").transform;
            // Setting transform.parent keeps the world scale, so the local scale is reset to one
            // under the UI root.
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].transform.localScale = Vector3.one;
        }
        else
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].SetActive(true);
        }

        m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_KEYPLAYER].GetComponent<TeamManagementKeyPlayerTab>().InitKeyPlayerTab(this, LEVEL_MANAGER, NETMANAGER);
    }

    #region INIT_Tab
    /// <summary>
    /// Adds the scroll view's local position to each row's local position and hides rows whose sum
    /// is below -550 or above 340. For example, with the view at y 400, a row at -100 sums to 300
    /// and stays shown, while a row at -50 sums to 350 and is hidden.
    /// </summary>
    void OnMomentumMove_Batter()
    { 
        Vector3 t = this.UIInvenBatter_ScrollView.transform.localPosition;
        for (int i = 0; i < m_InvenBatterList.Count; ++i)
        {
            Vector3 x = m_InvenBatterList[i].m_ListGroup.transform.localPosition;
            Vector3 p = t + x;

            if (p.y < -550f || p.y > 340f)
            {
                m_InvenBatterList[i].m_ListGroup.SetActive(false);
                continue;
            }
            m_InvenBatterList[i].m_ListGroup.SetActive(true);
        }
    }

    /// <summary>
    /// Same culling window as the batter list, applied to the pitcher rows.
    /// </summary>
    void OnMomentumMove_Pitcher()
    {
        //offset 계산
        Vector3 t = this.UIInvenPitcher_ScrollView.transform.localPosition;
        for (int i = 0; i < m_InvenPitcherList.Count; ++i)
        {
            //리스트 그룹의 이동치 
            Vector3 x = m_InvenPitcherList[i].m_ListGroup.transform.localPosition;

            //이동치를 합친 현재치
            Vector3 p = t + x;

            if (p.y < -550f || p.y > 340f)
            {
                m_InvenPitcherList[i].m_ListGroup.SetActive(false);
                continue;
            }
            m_InvenPitcherList[i].m_ListGroup.SetActive(true);
        }
    }
    
    public void PlayMovieTexture()
    {
        CardMOVIE.SetActive(true);

        // Invoke finds the callback by its name string, so renaming OnFinishedCardMovie stops the
        // movie from being hidden after 3.16 seconds.
        Invoke("OnFinishedCardMovie", 3.16F);
    }

    void OnFinishedCardMovie()
    {
        CardMOVIE.SetActive(false);
    }


    /// <summary>
    /// Rows hidden by the culling handlers are all reactivated before the scroll resets, so none
    /// stay hidden at the new position. Any lineup tab other than batter is treated as pitcher.
    /// </summary>
    void ResetScrollPosition()
    {
        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            foreach (InvenDragList i in m_InvenBatterList)
            {
                i.m_ListGroup.SetActive(true);
            }
        }
        else
        {
            foreach (InvenDragList i in m_InvenPitcherList)
            {
                i.m_ListGroup.SetActive(true);
            }
        }

        if (m_LineupTab == LINEUP_TAB.eLT_BATTER_TAB)
        {
            UIInvenBatter_ScrollView.ResetScrollPosotion(296f, 0f);
            // The grid lays out its rows again on its next update.
            m_UIInvenBatter_ScrollView_Grid.repositionNow = true;
        }
        else
        {
            UIInvenPitcher_ScrollView.ResetScrollPosotion(296f, 0f);
            m_UIInvenPitcher_ScrollView_Grid.repositionNow = true;
        }
    }
    #endregion

    #region ITEM_FUNCTION
    /// <summary>
    /// The flag is set and the list cleared before the request is written, so the answer rebuilds
    /// the skill items from empty. The request has only a protocol header and no payload.
    /// </summary>
    public void REQ_TEAMCARD_SKILLLIST()
    {
        GlobalData.GetLevelManager().m_MyItemManager.m_bRecieveSkillItemList = true;
        GlobalData.GetLevelManager().m_MyItemManager.ResetSkillItem();
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_SKILLLIST);
        NETMANAGER.Write.SerializeEnd();
    }

    public void ANS_TEAMCARD_SKILLLIST()
    {
        // The answer holds a 16-bit count and then that many pairs of 32-bit item code and
        // durability. These reads must stay in this order to match the stream. A count of zero
        // leaves the list empty.
        UInt16 listCount = NETMANAGER.Read.ReadUInt16();
        for (int i = 0; i < listCount; ++i)
        {
            Int32 itemcode = NETMANAGER.Read.ReadInt32();
            Int32 alldurability = NETMANAGER.Read.ReadInt32();
            GlobalData.GetLevelManager().m_MyItemManager.UpdateSkillItem(itemcode, alldurability);
        }
    }
    #endregion 

    /// <summary>
    /// Fills m_BatterLineupTeamDeckDic with the IDs of equipped batter cards that get the applied
    /// team deck's effect. When no deck is applied (-1), it returns before clearing, so the
    /// dictionary keeps its previous entries.
    /// </summary>
    public void SetEquipTeamDeckList_Batter()
    {
        int iTeamDeckNumb = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        if (iTeamDeckNumb == -1)
        {
            return;
        }

        m_BatterLineupTeamDeckDic.Clear();

        PlayerCard[] kBattCards = null;
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out kBattCards);

        if( kBattCards != null )
        {
            for(int i = 0; i < kBattCards.Length; ++i)
            {
                // false selects the batter check; the pitcher version passes true.
                if( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsPlayerGetTeamDeckEffect(false, kBattCards[i].GetCardID()) )
                {
                    // Dictionary.Add throws on a duplicate key, so an ID already present is
                    // skipped.
                    if (!m_BatterLineupTeamDeckDic.ContainsKey(kBattCards[i].GetCardID()))
                    {
                        m_BatterLineupTeamDeckDic.Add(kBattCards[i].GetCardID(), true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the batter version for equipped pitchers, filling m_PitcherLineupTeamDeckDic.
    /// </summary>
    public void SetEquipTeamDeckList_Pitcher()
    {
        int iTeamDeckNumb = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        if( iTeamDeckNumb == -1 )
        {
            return;
        }
        m_PitcherLineupTeamDeckDic.Clear();

        PlayerCard[] kPitchCards = null;
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out kPitchCards);

        if( kPitchCards != null )
        {
            for(int i = 0; i < kPitchCards.Length; ++i)
            {                
                if( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsPlayerGetTeamDeckEffect(true, kPitchCards[i].GetCardID()) )
                {
                    if (!m_PitcherLineupTeamDeckDic.ContainsKey(kPitchCards[i].GetCardID()))
                    {
                        m_PitcherLineupTeamDeckDic.Add(kPitchCards[i].GetCardID(), true);
                    }
                }
            }
        }
    }

    #region ENUM_TEAMMANAMGENET_TAB

    
    public void Button_Shop()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (m_bDraggingCard)
            return;
        
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
    }

    public void JumpTeamDeckTab()
    {
        // The OK/Cancel popup is closed before the team deck tab opens.
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty, false, false);
        ToggleButton_Teamdeck();
    }


    public void ToggleButton_Mix()
    {
        GlobalData.GetCommonSoundManager().PlaySound(E_COMMON_SOUND.eCS_COMMON_SELECT);

        if (m_bDraggingCard)
            return;

        if (!ToggleButton_Botton[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].value)
        {
            ToggleButton_Botton[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].value = true;
        }

        if (m_TeamSceneTab == TEAMMANAGEMENT_SCENE_TAB.eTST_MIX)
        {
            return;
        }

        m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_MIX;
        OffUnSelectTab(m_TeamSceneTab);

        if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX] == null)
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX] = Instantiate(Resources.Load("UI/TeamManagement_Mix")) as GameObject;
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].transform.parent = GameObject.Find("UI Root").transform;
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].transform.localScale = Vector3.one;
        }
        else
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].SetActive(true);
        }

        m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_MIX].GetComponent<TeamManagementMixTab>().InitializeMixTab(this, LEVEL_MANAGER, NETMANAGER);
    }



    /// <summary>
    /// Promotion characters get a popup and leave the tab unchanged. Unlike the toggle methods,
    /// this has no drag check and no same-tab return, so each call re-initialises the upgrade tab
    /// with pCard.
    /// </summary>
    public void Button_UpgradeTab(PlayerCard pCard)
    {
        if (LEVEL_MANAGER.m_GameDataStorage.m_PromotionMgr.IsPromotionCharacter(pCard.GetCardID()))
        {
            GameUI.ActiveOKPopup(true, 230298, null, string.Empty, 40, 0, false);
            return;
        }

        m_TeamSceneTab = TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE;

        // Every toggle is cleared and only index 0 is checked, so the tab bar shows the first
        // button as selected while the upgrade tab is open.
        for ( int i = 0; i < ToggleButton_Botton.Length; ++i)
        {
            ToggleButton_Botton[i].value = false;
        }

        ToggleButton_Botton[0].value = true;
        
        OffUnSelectTab(TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE);

        if (m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE] == null)
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE] = Instantiate(Resources.Load("UI/TeamManagement_Upgrade")) as GameObject;
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].transform.parent = GameObject.Find("UI Root").transform;
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].transform.localScale = Vector3.one;
        }
        else
        {
            m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].SetActive(true);
        }

        m_TeamManagementTabGroup[(int)TEAMMANAGEMENT_SCENE_TAB.eTST_UPGRADE].GetComponent<TeamManagementUpgradeTab>().InitializeUpgradeTab(this, LEVEL_MANAGER, NETMANAGER, pCard);
    }

    /// <summary>
    /// Scans from the first tab up to eTST_MAX and hides the first active tab other than the given
    /// one. The break means it hides at most one, so it depends on only one tab being active at a
    /// time.
    /// </summary>
    void OffUnSelectTab(TEAMMANAGEMENT_SCENE_TAB tab)
    {
        for (TEAMMANAGEMENT_SCENE_TAB i = TEAMMANAGEMENT_SCENE_TAB.eTST_LINEUP; i < TEAMMANAGEMENT_SCENE_TAB.eTST_MAX; ++i)
        {
            if (i != tab && m_TeamManagementTabGroup[(int)i] != null && m_TeamManagementTabGroup[(int)i].activeSelf == true)
            {
                m_TeamManagementTabGroup[(int)i].SetActive(false);
                break;
            }
        }
    }
    #endregion 

    #region PLAYERSORT_COMPARE
    public class PlayerKindCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            // Comparing b against a sorts by kind in descending order. For example, kinds 1 and 3
            // sort as 3 then 1.
            return b.PlayerBaseInfo.GetKind().CompareTo(a.PlayerBaseInfo.GetKind());
        }
    }

    public class PlayerTeamCompare : IComparer<PlayerSortClass>
    {
        public int Compare(PlayerSortClass a, PlayerSortClass b)
        {
            // Sorts by teamGroup in ascending order.
            return a.teamGroup.CompareTo(b.teamGroup);
        }
    }
    #endregion
}
