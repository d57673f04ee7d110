/*
 * Fills and animates a panel for the hit scene's current batter or current pitcher, reading both
 * from m_Mgr.m_HDLHitScene. Initialize fills the card details, condition gauge, equipped skills
 * and up to three stats, then moves goPosition, activates the object and calls SetInfoTween to
 * slide it in. Each stat row goes through _GetStatus2Type, which names the row and computes its
 * value, and then SetData, which turns the player's condition into an up, down or no arrow through
 * _GetConditionValue. Calling SetInfoTween with bShow false starts a fade that Update runs each
 * frame until the panel's alpha reaches zero.
 */
using UnityEngine;

public class HDLScenePlayerInfo : MonoBehaviour
{
    /// <summary>
    /// Holds the hit scene whose m_PlayerBatter and m_PlayerPitcher are displayed; it is
    /// dereferenced without a check, so it must be assigned before Initialize runs.
    /// </summary>
    public HDLSceneManager m_Mgr;

    [SerializeField]
    private UILabel uiLabelPosition;
    [SerializeField]
    private UISprite uiSprGrade;
    [SerializeField]
    private UISprite uiSprCardTypeColor;
    [SerializeField]
    private UILabel uiLabelNumber;
    [SerializeField]
    private UILabel uiLabelName;
    [SerializeField]
    private UISprite uiSprCondition;
    [SerializeField]
    private UIProgressBar uiProgressStamina;

    /// <summary>
    /// Stat rows are matched by index across uiLabelStatName, uiLabelStatValue and
    /// uiSprStatCondition; only indices 0 to 2 get a name and a value from _GetStatus2Type.
    /// </summary>
    [SerializeField]
    private UILabel[] uiLabelStatName;
    [SerializeField]
    private UILabel[] uiLabelStatValue;
    [SerializeField]
    private UISprite[] uiSprStatCondition;

    /// <summary>
    /// Skill slots are matched by index between the toggles and the name labels, so
    /// uiLabelSkillName needs at least as many entries as uiToggleSkill.
    /// </summary>
    [SerializeField]
    private UIToggle[] uiToggleSkill;
    [SerializeField]
    private UILabel[] uiLabelSkillName;

    /// <summary>
    /// Inner object that Initialize moves to x = 70 for a batter and x = -70 for a pitcher.
    /// </summary>
    [SerializeField]
    private GameObject goPosition;

    /// <summary>
    /// Panel whose alpha SetInfoTween resets and Update lowers; it is fetched in Start, and again
    /// in SetInfoTween if it is still null.
    /// </summary>
    private UIPanel uiPanel;
    /// <summary>
    /// True while the hide fade runs; set when SetInfoTween is called with bShow false, cleared
    /// when alpha hits zero or a new show starts.
    /// </summary>
    private bool m_bAlphaTween = false;

    void Start()
    {
        uiPanel = this.GetComponent<UIPanel>();
    }

    void Update()
    {
        if (m_bAlphaTween)
        {
            // Drops alpha by three units per scaled second, so a full fade from 1 takes about a
            // third of a second at timeScale 1 and stops while timeScale is 0.
            uiPanel.alpha -= Time.timeScale * Time.deltaTime * 3.0f;

            // The fade only changes alpha and leaves the GameObject active.
            if(0.0f >= uiPanel.alpha)
            {
                m_bAlphaTween = false;
            }
        }
    }

    /// <summary>
    /// Shows the batter when bBatter is true, otherwise the pitcher. Grade, year and kind colour
    /// come from the AI player's base info. Name, stamina, condition, batting order, skills and
    /// stats come from the player card and keep their earlier values when that card is null. The
    /// slide-in at the end runs even when the chosen AI player is null, so the panel then appears
    /// with the previous contents.
    /// </summary>
    public void Initialize(bool bBatter)
    {
        AIPlayer aiPlayer = bBatter ? m_Mgr.m_HDLHitScene.m_PlayerBatter : m_Mgr.m_HDLHitScene.m_PlayerPitcher;
        if (null != aiPlayer)
        {
            BPlayerCardBaseInfo cardInfo = aiPlayer.GetCardBaseInfo();
            PlayerCard kPlayer = aiPlayer.m_AIPlayerData.GetPlayerCardInfo();
            // Shows the card year from its third character on, so 2015 becomes "15".
            uiLabelNumber.text = cardInfo.GetYear().ToString().Substring(2);
            uiSprGrade.spriteName = "S_Grade_" + cardInfo.GetGrade().ToString();
            _SetKindColor((int)cardInfo.GetKind());

            // Condition used by every stat row; the stat loop only runs with a non-null kPlayer,
            // and in that case the card's value overwrites this default.
            int nCondition = 1;
            if (kPlayer != null)
            {
                BPlayerCardBaseInfo kCardInfo = new BPlayerCardBaseInfo();
                // The name comes from a fresh base-info object built from the card ID and the
                // result of Utility.CheckBattleModeMyTeam for the card's team, not from cardInfo.
                kCardInfo.initialize(kPlayer.GetCardID(), Utility.CheckBattleModeMyTeam(kPlayer.GetTeamID()));
                uiLabelName.text = kCardInfo.GetName();
                uiProgressStamina.value = kPlayer.GetLeagueStaminaRate();
                nCondition = kPlayer.GetCondition();
                _SetCondition(nCondition);
            }

            if (bBatter)
            {
                // Without card info the label keeps whatever text it had before.
                if (kPlayer != null)
                    uiLabelPosition.text = kPlayer.GetBattingOrder().ToString();
            }
            else
            {
                // A pitcher's position label is looked up by the card's sub-position and shows
                // m_EngPosition; if the lookup fails, the label keeps its previous text.
                BPlayerPositionIdTBL pTable = GlobalData.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL;
                BPlayerPositionId positionData;

                if (pTable.FindFromTBL((byte)cardInfo.GetSubPosition(), out positionData))
                {
                    uiLabelPosition.text = positionData.m_EngPosition;
                }
            }

            // Each toggle slot asks the skill manager for the equipped skill at that index; a null
            // entry leaves that slot's toggle and label unchanged.
            PlayerCardSkillManager kSkill = kPlayer != null ? kPlayer.GetSkillManager() : null;
            if (kSkill != null)
            {
                for (int i = 0; i < uiToggleSkill.Length; i++)
                {
                    PlayerCardSkill kSkillData = kSkill.GetEquipSkill(i);
                    if (kSkillData != null)
                    {
                        // Skill IDs 0 and -1 both mark an empty slot, which is hidden rather than
                        // shown blank.
                        if (kSkillData.SkillID == -1 || kSkillData.SkillID == 0)
                        {
                            uiToggleSkill[i].gameObject.SetActive(false);
                            uiLabelSkillName[i].gameObject.SetActive(false);
                        }
                        else 
                        {
                            // The toggle mirrors whether the skill is active, and the name is
                            // black when the skill is active and white when it is not.
                            uiToggleSkill[i].value = kSkillData.m_bActive;
                            uiLabelSkillName[i].color = kSkillData.m_bActive ? Color.black : Color.white;
                           
                            uiToggleSkill[i].gameObject.SetActive(true);
                            uiLabelSkillName[i].gameObject.SetActive(true);

                            uiLabelSkillName[i].text = kSkillData.m_stSkill.szSkillName;
                        }
                    }
                }
            }

            // Iterates over the stat-name labels, so uiLabelStatValue and uiSprStatCondition need
            // at least as many entries. The stats are worked out from the card info, so without it
            // they keep their previous text.
            for (int i = 0; kPlayer != null && i < uiLabelStatName.Length; i++)
            {
                int nDefaultValue = 0;
                bool bUpdownExcept = _GetStatus2Type(i, bBatter, out nDefaultValue);
                 
                SetData(i, nDefaultValue, nCondition, bUpdownExcept);
            }
        }

        // Pitcher info sits at x = -70 and batter info at x = 70 inside the panel, both at y = 50.
        Vector3 kPosition = new Vector3(-70.0f, 50.0f, 0.0f);
        if (bBatter) 
        {
            kPosition.x = 70.0f;
        }

        goPosition.transform.localPosition = kPosition;

        this.gameObject.SetActive(true);

        // Slides the panel in from the side chosen by bBatter; this also resets alpha to 1, which
        // cancels any fade left from an earlier hide.
        SetInfoTween(bBatter, true);
    }

    /// <summary>
    /// Shows or hides the panel. Both paths set alpha to 1 first, so a hide always fades from fully
    /// visible and a show stops a fade that is still running.
    /// </summary>
    public void SetInfoTween(bool bBatter, bool bShow)
    {
        // Initialize can reach this point before Start has run, so the panel is fetched here when
        // uiPanel is still null.
        if(null == uiPanel)
        {
            uiPanel = this.gameObject.GetComponent<UIPanel>();
        }

        uiPanel.alpha = 1.0f;

        if (bShow)
        {
            m_bAlphaTween = false;
            TweenPosition kTween;
            kTween = this.GetComponent<TweenPosition>();

            if (null != kTween)
            {
                // The batter's panel travels from x = 100 to x = -90 and the pitcher's from -90 to
                // 100, both at y = -164.6, so the two slide in opposite directions. Nothing moves
                // when no TweenPosition is attached.
                kTween.@from = bBatter ? new Vector3(100.0f, -164.6f, 0.0f) : new Vector3(-90f, -164.6f, 0.0f);
                kTween.to = bBatter ? new Vector3(-90f, -164.6f, 0.0f) : new Vector3(100.0f, -164.6f, 0.0f);

                // Rewinding before PlayForward makes each show start from the from point, even if
                // an earlier slide was still playing.
                kTween.ResetToBeginning();
                kTween.enabled = true;
                kTween.PlayForward();
            }
        }
        else
        {
            m_bAlphaTween = true;
        }
    }

    public void CloseWindow()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns the condition into a gauge colour and a needle rotation of -180 + 45 × n degrees about
    /// z, so 0 gives -180, 2 gives -90 and 4 gives 0.
    /// </summary>
    private void _SetCondition(int nCondition)
    {        
        float fRotateValue = -180.0f + (45.0f * nCondition);
        // Stays the all-zero default Color when nCondition matches no case.
        Color kColor = new Color();

        switch ((BPLAYER_CONDITION_STATE)nCondition)
        {
            case BPLAYER_CONDITION_STATE.eBPCS_BEST:
                kColor = new Color32(255, 83, 83, 255);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
                kColor = new Color32(252, 169, 0, 255);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
                kColor = new Color32(82, 203, 82, 255);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_BAD:
                kColor = new Color32(31, 155, 244, 255);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_WORST:
                kColor = new Color32(136, 136, 136, 255);
                break;
        }

        uiSprCondition.color = kColor;
        uiSprCondition.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, fRotateValue));
    }

    /// <summary>
    /// Tints uiSprCardTypeColor by card kind; a kind with no case leaves the all-zero default
    /// Color.
    /// </summary>
    private void _SetKindColor(int nKind)
    {
        Color kColor = new Color();

        switch ((PLAYERCARD_KIND)nKind)
        {
	        case PLAYERCARD_KIND.BASIC:
                kColor = new Color32(23, 23, 23, 255);
                break;
	        case PLAYERCARD_KIND.REGULAR:
                kColor = new Color32(136, 136, 136, 255);
                break;
	        case PLAYERCARD_KIND.STAR:
                kColor = new Color32(82, 203, 82, 255);
                break;
	        case PLAYERCARD_KIND.GOLDEN:
                kColor = new Color32(252, 169, 0, 255);
                break;
	        case PLAYERCARD_KIND.LEGEND:
                kColor = new Color32(255, 83, 83, 255);
                break;
            case PLAYERCARD_KIND.PLATINUM:
                kColor = new Color32(251, 251, 251, 255);
                break;
            case PLAYERCARD_KIND.LIMITED:
                kColor = new Color32(252, 199, 140, 255);
                break;
            case PLAYERCARD_KIND.ELITE:
                kColor = new Color32(31, 155, 244, 255);
                break;
            case PLAYERCARD_KIND.SUPERSTAR:
                kColor = new Color32(204, 102, 255, 255);
                break;
        }

        uiSprCardTypeColor.color = kColor;
    }

    /// <summary>
    /// Writes one stat row: the value as text, then an arrow and a text colour taken from the
    /// condition. Condition 0 or 1 gives a down arrow and a red value, 3 or 4 an up arrow and a
    /// green value, and 2 or any other value hides the arrow and shows the value in white. nIndex
    /// must be valid for both uiLabelStatValue and uiSprStatCondition.
    /// </summary>
    public void SetData(int nIndex, int nValue, int nCondition, bool bUpdownExcept = false)
    {
        float fParam;
        E_PLAYERINFO_SKILL_STATE eStaus;

        fParam = _GetConditionValue(nCondition, out eStaus);

        uiLabelStatValue[nIndex].text = nValue.ToString();

        // Rows flagged by _GetStatus2Type, such as the pitcher's throw count, show no arrow
        // whatever the condition.
        if (bUpdownExcept)
        {
            eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_NONE;
        }

        switch (eStaus)
        {
            case E_PLAYERINFO_SKILL_STATE.ePSS_UP:
                uiSprStatCondition[nIndex].enabled = true;
                uiSprStatCondition[nIndex].spriteName = "Arrow_Up";
                uiSprStatCondition[nIndex].color = new Color32(255, 0, 0, 255);
                uiLabelStatValue[nIndex].color = new Color32(0, 255, 0, 255);
                break;

            case E_PLAYERINFO_SKILL_STATE.ePSS_DOWN:
                uiSprStatCondition[nIndex].enabled = true;
                uiSprStatCondition[nIndex].spriteName = "Arrow_Down";
                uiSprStatCondition[nIndex].color = new Color32(82, 112, 204, 255);
                uiLabelStatValue[nIndex].color = new Color32(255, 0, 0, 255);
                break;

            case E_PLAYERINFO_SKILL_STATE.ePSS_NONE:
                uiSprStatCondition[nIndex].enabled = false;
                uiLabelStatValue[nIndex].color = new Color32(255, 255, 255, 255);
                break;
        }
    }

    /// <summary>
    /// Names stat row nIndex for a batter or a pitcher and returns its value through nDefaultValue.
    /// It returns true only for the pitcher's row 2, the current throw count, which tells SetData
    /// to show no arrow. Indices above 2 leave the name label untouched and report 0.
    /// </summary>
    private bool _GetStatus2Type(int nIndex, bool bBatter, out int nDefaultValue)
    {
        nDefaultValue = 0;

        // Both players are read whatever bBatter is, because the batter's contact value depends on
        // the pitcher's throwing hand.
        AISimulationPlayer Batter = m_Mgr.m_HDLHitScene.m_PlayerBatter.m_AIPlayerData;
        AISimulationPlayer Pitcher = m_Mgr.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData;

        switch (nIndex)
        {
            case 0:
                uiLabelStatName[nIndex].text = bBatter ? "컨택" : "구속";

                if (bBatter)
                {
                    // Contact is given whether the opposing pitcher throws left-handed, so the
                    // same batter can show a different contact value against different pitchers.
                    nDefaultValue = (int)Batter.BatterContact(true, Pitcher.GetPlayerCardBaseInfo().IsLeftThrowHand(false));
                }
                else
                {
                    nDefaultValue = (int)Pitcher.PitcherSpeed(true);
                }
            break;

            case 1:
                uiLabelStatName[nIndex].text = bBatter ? "파워" : "제구";

                if (bBatter)
                {
                    nDefaultValue = (int)Batter.BatterPower(true);
                }
                else
                {
                    nDefaultValue = (int)Pitcher.PitcherControl(true);
                }
                break;

            case 2:
                uiLabelStatName[nIndex].text = bBatter ? "주력" : "투구수";

                if (bBatter)
                {
                    nDefaultValue = (int)Batter.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER, true);
                }
                else
                {
                    nDefaultValue = Pitcher.GetPlayerCardInfo().GetCurrentThrowCount();
                    return true;
                }
            break;
        }

        return false;
    }

    /// <summary>
    /// Maps condition 0 to 4 to an arrow direction and returns the matching condition-effect value
    /// from the game config: 0 and 1 point down, 2 shows none, 3 and 4 point up. For example,
    /// nCondition 3 yields ePSS_UP and the config's GOOD effect.
    /// </summary>
    private float _GetConditionValue(int nCondition, out E_PLAYERINFO_SKILL_STATE eStaus)
    {
        eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_NONE;

        switch (nCondition)
        {
            case 0:
                eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_DOWN;
                return GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);

            case 1:
                eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_DOWN;
                return GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);

            case 2:
                return GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);

            case 3:
                eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_UP;
                return GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
                
            case 4:
                eStaus = E_PLAYERINFO_SKILL_STATE.ePSS_UP;
                return GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);

            // Out-of-range conditions get no arrow and a neutral factor of 1.
            default:
                return 1.0f;
        }
    }

    /// <summary>
    /// Classifies a signed stat delta: negative is down, zero is none and positive is up, so -2
    /// gives ePSS_DOWN.
    /// </summary>
    private E_PLAYERINFO_SKILL_STATE _CalcSkillStat(int nStat)
    {
        if (nStat < 0)
        {
            return E_PLAYERINFO_SKILL_STATE.ePSS_DOWN;
        }
        else if (nStat == 0)
        {
            return E_PLAYERINFO_SKILL_STATE.ePSS_NONE;
        }
        else
        {
            return E_PLAYERINFO_SKILL_STATE.ePSS_UP;
        }
    }
}
