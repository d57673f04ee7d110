/*
 * Fills the hit-mode lobby panels from the hit-mode info in the level manager's game data.
 * SetPitcherInfo shows the pitcher card and five stat bars, and SetBatterInfo shows the batter's
 * grade, kind, year and name along with the best score, ranking and combo. Both look up cards in
 * the player card table by the UIDs stored in that info. When the lookup fails, SetPitcherInfo
 * leaves its bars and labels unchanged and SetBatterInfo hides its card widgets.
 */
using UnityEngine;

public class HitModMainLobby : MonoBehaviour {

    [SerializeField]
    private GameObject goPitcherCard;
    [SerializeField]
    private GameObject[] goSkillGroup;
    [SerializeField]
    private UILabel[] uiLabelStatus;
    [SerializeField]
    private UILabel[] uiLabelRecord;
    [SerializeField]
    private UILabel uiLabelYear;
    [SerializeField]
    private UISprite uiSprGrade;
    [SerializeField]
    private UISprite uiSprKind;
    [SerializeField]
    private UIProgressBar[] uiProgressStatus;

    public void SetPitcherInfo()
    {
        // 플레이어카드 정보세팅
        uint id = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.m_nPitcherCardUID;
        BPlayerCardTBL playerCardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard playerCard;
        if (playerCardTBL.FindFromTBL(id, out playerCard))
        {
            BPlayerCardBaseInfo bpci = new BPlayerCardBaseInfo();
            bpci.initialize(id);
            PlayerCardDisplay2015.DisplayPlayerCard_Large(goPitcherCard, bpci);

            //게이지세팅
            float maxValue = 150.0f;
            // Each bar is the stat over 150, so a control of 120 fills 0.8, while the labels get
            // the raw values. Status slots 2 to 4 read common stat indices 0, 1 and 5.
            uiProgressStatus[0].value = (float)playerCard.m_PitcherControl / maxValue;
            uiProgressStatus[1].value = (float)playerCard.m_PitcherSpeed / maxValue;
            uiProgressStatus[2].value = playerCard.m_StatCommon[0] / maxValue;
            uiProgressStatus[3].value = playerCard.m_StatCommon[1] / maxValue;
            uiProgressStatus[4].value = playerCard.m_StatCommon[5] / maxValue;
            uiLabelStatus[0].text = playerCard.m_PitcherControl.ToString();
            uiLabelStatus[1].text = playerCard.m_PitcherSpeed.ToString();
            uiLabelStatus[2].text = playerCard.m_StatCommon[0].ToString();
            uiLabelStatus[3].text = playerCard.m_StatCommon[1].ToString();
            uiLabelStatus[4].text = playerCard.m_StatCommon[5].ToString();
        }

        // Skill groups are hidden whether or not the card was found.
        for (int i = 0; i < goSkillGroup.Length; i++)
        {
            goSkillGroup[i].SetActive(false);
        }
    }

    public void SetBatterInfo()
    {
        // Fallback name from the common string table. It is replaced only when both the card and
        // its player are found.
        string batterName = BCommonStringTBL.GetStringG(230085);
        BPlayerCardTBL playerCardTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard playerCard;
        if (playerCardTBL.FindFromTBL((uint)GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.m_nBatterCardUID, out playerCard))
        {
            BPlayerTBL playerTBL = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
            BPlayer player;
            if (playerTBL.FindFromTBL(playerCard.m_PlayerUID, out player))
            {
                batterName = player.m_Name;
            }
            uiSprGrade.gameObject.SetActive(true);
            uiSprKind.gameObject.SetActive(true);
            uiLabelYear.gameObject.SetActive(true);
            uiSprGrade.spriteName = "L_Grade" + playerCard.m_Grade.ToString();
            uiSprKind.color = Utility.GetPlayerCardKindColor((int)playerCard.m_Kind);
            // Keeps the year from its third character on, e.g. 2015 becomes "15". The year stays
            // empty when the player lookup failed.
            uiLabelYear.text = player != null ? player.m_Year.ToString().Substring(2) : string.Empty;
        }
        else
        {
            uiSprGrade.gameObject.SetActive(false);
            uiSprKind.gameObject.SetActive(false);
            uiLabelYear.gameObject.SetActive(false);
        }

        // Record labels take the max score, ranking and max combo through BuildMoneyText; the
        // fourth label takes the batter name.
        uiLabelRecord[0].text = Utility.BuildMoneyText(GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nMaxScore);
        uiLabelRecord[1].text = Utility.BuildMoneyText(GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nRanking);
        uiLabelRecord[2].text = Utility.BuildMoneyText(GlobalData.GetLevelManager().m_GameDataStorage.m_HitModeInfo.nMaxCombo);
        uiLabelRecord[3].text = batterName;
    }
}
