/*
 * Fills one row of a player list from an AIPlayer: batting order, grade sprite, kind color,
 * two-digit year, name and defensive position. The first SetData call looks up the child widgets
 * by name and caches them, and any widget that is not found is skipped on every later call. Grade
 * and kind come from a promotion character when the promotion manager finds one, otherwise from
 * the card's base info. SetFocusPlayer flips the UIToggle on the same object.
 */
using UnityEngine;

public class HDLSceneSimplePlayerInfo : MonoBehaviour
{
    UILabel uiLabelOrder;
    UISprite uiSprGrade;
    UISprite uiSprKind;
    UILabel uiLabelBackNo;
    UILabel uiLabelName;
    UILabel uiLabelPosition;
    UIToggle uiToggle;
    /// <summary>
    /// Guards the one-time child lookup so _Initialize runs only on the first SetData.
    /// </summary>
    bool m_IsLoad = false;

    public void SetData(AIPlayer aiPlayer, bool bAtk = true, int nBatOrder = 0, bool bMyTeam = true)
    {
        if (!m_IsLoad)
        {
            _Initialize();
        }

        BPlayerCardBaseInfo player_info = aiPlayer.GetCardBaseInfo();

        // The first argument is true only in Promotion mode; a null result means the card's own
        // grade and kind are used.
        PromotionCharacterData promotionCharacter = GlobalData.GetLevelManager().m_GameDataStorage.m_PromotionMgr.FindCardCharacter(GlobalData.m_PlayData.mode == E_GAME_MODE.Promotion, aiPlayer.GetCardID(), bMyTeam);

        if (promotionCharacter == null)
        {
            if (null != uiSprGrade)
            {
                uiSprGrade.spriteName = "S_Grade_" + player_info.GetGrade().ToString();
            }

            if (null != uiSprKind)
            {
                uiSprKind.color = Utility.GetPlayerCardKindColor((int)player_info.GetKind());
            }             
        }
        else
        { 
            int grade = promotionCharacter.GetPlayerCardGrade();
            if (null != uiSprGrade)
            {
                uiSprGrade.spriteName = "S_Grade_" + grade.ToString();
            }

            // In the promotion branch, kind is derived from the promoted grade rather than read
            // from the card.
            int kind = (int)Utility.GetGrade2Kind(grade);
            if (null != uiSprKind)
            {
                uiSprKind.color = Utility.GetPlayerCardKindColor(kind);
            }  
        }

        if (null != uiLabelOrder)
        {
            // nBatOrder is zero-based, so 0 displays as "1".
            uiLabelOrder.text = (nBatOrder + 1).ToString();
        }

        if (null != uiLabelBackNo)
        {
            // Substring(2) drops the first two characters, so 2015 shows "15"; a year string
            // shorter than two characters would throw.
            uiLabelBackNo.text = player_info.GetYear().ToString().Substring(2);
        }

        if (null != uiLabelName)
        {
            uiLabelName.text = player_info.GetName();
        }

        if (null != uiLabelPosition)
        {
            uiLabelPosition.text = Utility.GetDefPositionString((BPLAYER_DEF_POSITION)aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
        } 
    }

    public void SetFocusPlayer()
    {
        // uiToggle is only set in _Initialize, so SetData must have run before this is called.
        uiToggle.value = !uiToggle.value;
    }

    private void _Initialize()
    {
        // Each lookup is by exact child name, and the matching field stays null when the child is
        // absent.
        Transform trans = transform.FindChild("label_order_number");
        if (null != trans)
        {
            uiLabelOrder = trans.GetComponent<UILabel>();
        }

        trans = transform.FindChild("spr_grade");
        if (null != trans)
        {
            uiSprGrade = trans.GetComponent<UISprite>();
        }

        trans = transform.FindChild("spr_kind_color");
        if (null != trans)
        {
            uiSprKind = trans.GetComponent<UISprite>();
        }

        trans = transform.FindChild("label_back_number");
        if (null != trans)
        {
            uiLabelBackNo = trans.GetComponent<UILabel>();
        }

        trans = transform.FindChild("label_name");
        if (null != trans)
        {
            uiLabelName = trans.GetComponent<UILabel>();
        }

        trans = transform.FindChild("label_position");
        if (null != trans)
        {
            uiLabelPosition = trans.GetComponent<UILabel>();
        }

        // The toggle is taken from this object itself, not from a child.
        if (null == uiToggle)
        {
            uiToggle = GetComponent<UIToggle>();
        }

        m_IsLoad = true;
    }
}
