/*
 * Fills one ranking row. Rank, user name and score come straight from the arguments, while the
 * player on the card is found through two tables: card UID to card, then the card's player UID to
 * player. If either lookup fails, the player labels, grade star and kind colour keep their
 * previous values. The row background alternates by rank parity.
 */
using UnityEngine;

public class HitModeRankItem : MonoBehaviour
{
    //	init rank.
    [SerializeField]
    private UILabel uiLabelRank;
    [SerializeField]
    private UILabel uiLabelUserName;
    [SerializeField]
    private UILabel uiLabelBackNumber;
    [SerializeField]
    private UILabel uiLabelPlayerName;
    [SerializeField]
    private UILabel uiLabelScore;

    [SerializeField]
    private UISprite uiSprKind;
    [SerializeField]
    private UISprite uiSprStar;
	[SerializeField]
	private UISprite uiSprBG;

    public void Initialize(int nRank, string szUserName, uint nPlayerCardUID, int nScore)
    {
        uiLabelRank.text = nRank.ToString();
        uiLabelUserName.text = szUserName;
        uiLabelScore.text = Utility.BuildMoneyText(nScore);

        BPlayerCardTBL cardTable = (BPlayerCardTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerCard cardInfo;
        if (cardTable.FindFromTBL(nPlayerCardUID, out cardInfo))
        {
            BPlayerTBL playerTable = (BPlayerTBL)GlobalData.GetTable(TBL_NAME.eTN_PLAYER_TBL);
            BPlayer playerInfo;
            if (playerTable.FindFromTBL(cardInfo.m_PlayerUID, out playerInfo))
            {
                // Drops the first two digits of the year, so 1995 becomes "95".
                uiLabelBackNumber.text = playerInfo.m_Year.ToString().Substring(2);
                uiLabelPlayerName.text = playerInfo.m_Name;
                uiSprStar.spriteName = "L_Grade" + cardInfo.m_Grade.ToString();
                uiSprKind.color = Utility.GetPlayerCardKindColor((int)cardInfo.m_Kind);
            }
        }

		// Even ranks get a fainter background: rank 4 gives 0.2 and rank 5 gives 0.5.
		uiSprBG.alpha = (nRank % 2 == 0) ? 0.2f : 0.5f;
    }
}
