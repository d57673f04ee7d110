/*
 * Drives a league experience popup whose scene objects are looked up by name in Initialize,
 * including seven rows of pitcher fields, and loads a texture matching the player's team.
 * CheckEquipItem shows a x2 or x3 booster badge based on the item in equip slot 2, and
 * GetExpMultipleAmount gives the multiplier for that slot. Initialize has to run before
 * CheckEquipItem, since the badge objects are only found there. The next button clears the player
 * cache and moves to the league match result scene.
 */
using UnityEngine;

public class LeagueExpPopup : MonoBehaviour
{
    private BCommonStringTBL m_commonStringTBL;
    private GameObject League_Exp_Scroll_Batter;
    private GameObject[] League_Exp_List_Batter;
    private GameObject[] League_Exp_List_Pitcher_Exp;
    private GameObject[] League_Exp_List_Pitcher_ExpUp;
    private GameObject[] League_Exp_List_Pitcher_Kind;
    private GameObject[] League_Exp_List_Pitcher_Max;
    private GameObject[] League_Exp_List_Pitcher_Name;
    private GameObject[] League_Exp_List_Pitcher_Number;
    private GameObject[] League_Exp_List_Pitcher_Position;
    private GameObject[] League_Exp_List_Pitcher_Year;
    private GameObject EquipItemExpBoostx2;
    private GameObject EquipItemExpBoostx3;
    /// <summary>
    /// Set by OnExpUpdate; holds the last active flag passed in.
    /// </summary>
    private bool bStart;

    public void Initialize()
    {
        // Team UID of the player, read from saved personal info.
        uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID;
        BTeamTBL teamTable = GlobalData.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam pTeam = null;
        if (teamTable.FindFromTBL(teamUID, out pTeam))
        {
        }     
        League_Exp_Scroll_Batter = GameObject.Find("League_Exp_Scroll_Batter");
        League_Exp_List_Batter = new GameObject[15];

        League_Exp_List_Pitcher_Exp = new GameObject[7];
        League_Exp_List_Pitcher_ExpUp = new GameObject[7];
        League_Exp_List_Pitcher_Kind = new GameObject[7];
        League_Exp_List_Pitcher_Max = new GameObject[7];
        League_Exp_List_Pitcher_Name = new GameObject[7];
        League_Exp_List_Pitcher_Number = new GameObject[7];
        League_Exp_List_Pitcher_Position = new GameObject[7];
        League_Exp_List_Pitcher_Year = new GameObject[7];
        // Rows are found as a base name plus index 0 to 6. Each Max object must exist in the
        // scene, because SetActive is called on whatever Find returns, and it starts hidden.
        for (int i = 0; i < 7; i++)
        {
            League_Exp_List_Pitcher_Exp[i] = GameObject.Find("League_Exp_List_Pitcher_Exp" + i.ToString());
            League_Exp_List_Pitcher_ExpUp[i] = GameObject.Find("League_Exp_List_Pitcher_ExpUp" + i.ToString());
            League_Exp_List_Pitcher_Kind[i] = GameObject.Find("League_Exp_List_Pitcher_Kind" + i.ToString());
            League_Exp_List_Pitcher_Max[i] = GameObject.Find("League_Exp_List_Pitcher_Max" + i.ToString());
            League_Exp_List_Pitcher_Name[i] = GameObject.Find("League_Exp_List_Pitcher_Name" + i.ToString());
            League_Exp_List_Pitcher_Number[i] = GameObject.Find("League_Exp_List_Pitcher_Number" + i.ToString());
            League_Exp_List_Pitcher_Position[i] = GameObject.Find("League_Exp_List_Pitcher_Position" + i.ToString());
            League_Exp_List_Pitcher_Year[i] = GameObject.Find("League_Exp_List_Pitcher_Year" + i.ToString());
            League_Exp_List_Pitcher_Max[i].SetActive(false);
        }
        // The texture is chosen by the player's team; a team not listed in the switch leaves tex
        // null.
        KBO_TEAM eTeam = Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_teamUID);
        Texture2D tex = null;
        switch (eTeam)
        {
            case KBO_TEAM.eKT_DOOSAN:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_doosan") as Texture2D;
                break;
            case KBO_TEAM.eKT_LOTTE:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_lotte") as Texture2D;
                break;
            case KBO_TEAM.eKT_KIA:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_kia") as Texture2D;
                break;
            case KBO_TEAM.eKT_SAMSUNG:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_samsung") as Texture2D;
                break;
            case KBO_TEAM.eKT_NC:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_nc") as Texture2D;
                break;
            case KBO_TEAM.eKT_NEXEN:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_nexen") as Texture2D;
                break;
            case KBO_TEAM.eKT_SK:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_sk") as Texture2D;
                break;
            case KBO_TEAM.eKT_HANWHA:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_hanhwa") as Texture2D;
                break;
            case KBO_TEAM.eKT_LG:
                tex = Resources.Load("UITexture/LeagueExpPopup/exp_lg") as Texture2D;
                break;
        }
        EquipItemExpBoostx2 = GameObject.Find("League_Exp_Exp_Boosterx2");
        EquipItemExpBoostx3 = GameObject.Find("League_Exp_Exp_Boosterx3");

        GameObject teamTitle = GameObject.Find("League_Exp_Team_Title");
    }

    private void Update()
    {
    }

    public int GetExpMultipleAmount()
    {
        // Slot 2 of the equipped item values, where 0 means no boost and maps to 1. A value of 3
        // returns 3, and 0 returns 1.
        int i = GlobalData.g_EquipItemValue[2];
        return (i == 0) ? 1 : i;
    }

    public void CheckEquipItem()
    {
        // Both badges are hidden first, so a missing item or an effect value other than 2 or 3
        // leaves neither shown.
        EquipItemExpBoostx2.SetActive(false);
        EquipItemExpBoostx3.SetActive(false);

        BItemTBL pItemTable = GlobalData.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        ItemInfo pItemInfo = null;
        // Looks up the item UID in equip slot 2 and shows the badge matching its EffectValue; for
        // example, 3 shows the x3 badge.
        if (pItemTable.FindFromTBL((uint)GlobalData.g_EquipItemUID[2], out pItemInfo))
        {
            if (pItemInfo.EffectValue == 2)
            {
                EquipItemExpBoostx2.SetActive(true);
                EquipItemExpBoostx3.SetActive(false);
            }
            else if (pItemInfo.EffectValue == 3)
            {
                EquipItemExpBoostx2.SetActive(false);
                EquipItemExpBoostx3.SetActive(true);
            }
        }

    }
    private void OnNextButton()
    {
        // The player cache is cleared before the result scene is pushed.
        GlobalData.GetPlayerCacheManager().ClearAll();
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, true);
    }

    public void OnExpUpdate(bool active)
    {
        bStart = active;
    }
}
