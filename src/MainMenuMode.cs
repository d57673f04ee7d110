/*
 * Drives one game-mode entry on the main menu: a push-count badge, a row of mark sprites, and an
 * info title and text panel. Clicks go through OnClickSelect into the toggleState setter. The
 * setter refreshes the info text, passes the mode and the previous selection to delClicked, then
 * stores the new selection and shows or hides the info background. A second "on" while already
 * selected returns early and leaves that state alone.
 */
using UnityEngine;

public class MainMenuMode : MonoBehaviour 
{
    /// <summary>
    /// Gets the entry's mode and whether it was selected before this toggle; the returned bool only
    /// decides whether the entry message is logged.
    /// </summary>
    public delegate bool DelegateClicked(E_GAME_MODE eMode, bool bSelected);

    [SerializeField]
    private MainMenuScene   m_Scene;

    [SerializeField]
    private E_GAME_MODE m_eMode;
    public E_GAME_MODE mode
    {
        get
        {
            return m_eMode;
        }
    }

    public GameObject goInfo;

    public UISprite[] uiSprMark;
    public UISprite uiSprImage;
    public UISprite uiSprPush;

    public UISprite uiInfoBG;

    public UILabel uiLabelPush;
    public UILabel uiLaelInfo;
    public UILabel uiLabelInfoTitle;

    public UIToggle uiToggle;

    /// <summary>
    /// Selection as last stored by toggleState; it differs from uiToggle.value until the setter
    /// runs.
    /// </summary>
    bool m_bSelect = false;

    public DelegateClicked delClicked;

	// Use this for initialization
	void Awake () 
    {
        m_bSelect = false;

        // A count of 0 hides the push badge, so every entry starts with no badge and no marks.
        SetActivePush(0);
        SetActiveMark(E_Mark_Group.Total, false);
	}

    /// <summary>
    /// Total sets every mark to bShow; otherwise only index (int)eType gets bShow and the rest get
    /// the opposite, e.g. index 1, true over three marks gives off, on, off.
    /// </summary>
    public void SetActiveMark(E_Mark_Group eType, bool bShow)
    {
        for (int i = 0; i < uiSprMark.Length; i++)
        {
            if (eType == E_Mark_Group.Total)
            {
                uiSprMark[i].enabled = bShow;
            }
            else
                uiSprMark[i].enabled = i == (int)eType ? bShow : !bShow;
        }
    }

    #region Push
    public void SetActivePush(int nPushCount)
    {
        uiLabelPush.text = nPushCount.ToString();
        // Only zero hides the badge; any other count, negative included, shows it.
        uiSprPush.gameObject.SetActive(nPushCount == 0 ? false : true);
    }
    #endregion

    #region Info
    public void SetInfoDetail(string title, string info)
    {
        uiLabelInfoTitle.text = title;
        uiLaelInfo.text = info;
    }

    /// <summary>
    /// Modes with no case here, such as Close, leave both labels unchanged.
    /// </summary>
    public void SetInfoText(bool bSelect)
    {
        switch (m_eMode)
        {
            case E_GAME_MODE.Season:
                {
                    this.uiLabelInfoTitle.text = BCommonStringTBL.GetStringG(230108);
                    // The platform newline is passed as the format's first argument.
                    this.uiLaelInfo.text = string.Format(BCommonStringTBL.GetStringG(230109), System.Environment.NewLine);
                }
                break;
            case E_GAME_MODE.Battle:
                {
                    this.uiLabelInfoTitle.text = BCommonStringTBL.GetStringG(230110);
                    this.uiLaelInfo.text = bSelect ? "대전 모드 정보" : BCommonStringTBL.GetStringG(230112);
                }
                break;
            case E_GAME_MODE.Promotion:
                {
                    this.uiLabelInfoTitle.text = BCommonStringTBL.GetStringG(230111);
                    this.uiLaelInfo.text = bSelect ? "육성 모드" : BCommonStringTBL.GetStringG(230113);
                }
                break;
            case E_GAME_MODE.Challenge:
                {
                    this.uiLabelInfoTitle.text = BCommonStringTBL.GetStringG(230077);
                    this.uiLaelInfo.text = bSelect ? "도전 모드 정보" : BCommonStringTBL.GetStringG(230114);
                }
                break;
            case E_GAME_MODE.Hit:
                {
                    this.uiLabelInfoTitle.text = bSelect ? "타격 모드" : "타격 모드";
                    this.uiLaelInfo.text = bSelect ? "타격 모드 정보" : BCommonStringTBL.GetStringG(230115);
                }
                break;
        }
    }
    #endregion

    public bool toggleState
    {
        get { return this.uiToggle.value; }
        set
        {
            // For Close, the info text is refreshed only on deselect.
            if (m_eMode == E_GAME_MODE.Close)
            {
                if (value == false)
                {
                    SetInfoText(value);
                }
            }
            else
            {
                SetInfoText(value);
            }

            bool bClicked = false;
            if (value == true)
            {
                // m_bSelect still holds the earlier selection here, so the callback can tell a
                // repeat click from a first one.
                bClicked = delClicked(m_eMode, m_bSelect);
            }

            // Re-selecting an already selected entry keeps the stored state and background as they
            // are.
            if (m_bSelect && value == true)
            {
                if (bClicked)
                    Debug.Log(m_eMode.ToString() + "진입!");

                return;
			}

            m_bSelect = value;
            uiInfoBG.enabled = m_bSelect;

		}
    }

    public void OnClickSelect()
    {
        // Pushes the toggle's current value through the setter, so clicks get the same handling as
        // setting toggleState directly.
        toggleState = uiToggle.value;
    }
}
