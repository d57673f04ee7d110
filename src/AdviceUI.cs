/*
 * Builds a help panel that, for the chosen game mode, shows that mode's category buttons and fills
 * a scrollable table with text and images from the common help table. InitailizeAdvice loads every
 * help row, indexes button label string IDs by mode and kind, then opens the requested mode's
 * toggle. AdviceToggle and AdviceButtons are toggle callbacks that read the number at the end of
 * the toggled object's name and rebuild the content through SetScrollGameObject. The current mode
 * lives in m_eToggleMode, and every rebuild reads it, so InitailizeAdvice has to fill the lists
 * before the callbacks run.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class AdviceUI : MonoBehaviour 
{
	/// <summary>
	/// Values start at 1 so that value minus one is the index into Advice_Toggle.
	/// </summary>
	public enum E_MODETYPE
	{
		eMT_SEASON = 1,
		eMT_BATTLE = 2,
		eMT_CHALLENGE = 3,
		eMT_HOMERUN = 4,
		eMT_PROMOTION = 5,
	}

	[SerializeField] UIToggle[] Advice_Toggle;
	[SerializeField] UIToggle[] Advice_Button;
	[SerializeField] UILabel[] Advice_Button_Label;
	[SerializeField] UIScrollView Advice_Scroll;
	[SerializeField] UILabel Advice_Title;		//설명에서 타이틀
	[SerializeField] UITable Advice_DescTable;
	[SerializeField] UILabel Advice_ElementLabel;
	[SerializeField] UITexture Advice_ElementTexture;

	private E_MODETYPE m_eToggleMode;
	/// <summary>
	/// Key is mode * 10 + kind, and the value is the string ID for that button's label; the first
	/// row seen for a key wins.
	/// </summary>
	private Dictionary<byte, int> m_ButtonUIDList = null;
	private List<BCommonHelpData> m_HelpDataList = null;

	void Start () 
	{

	}

	public void InitailizeAdvice(E_MODETYPE eMode)
	{
		m_ButtonUIDList = new Dictionary<byte, int>();
		m_HelpDataList = new List<BCommonHelpData>();
		//TABLE에서 유아이 리스트 가져옴.
		BCommonHelpTBL helpTbl = GlobalData.GetTable(TBL_NAME.eTN_COMMON_HELP_TBL) as BCommonHelpTBL;
		m_HelpDataList = helpTbl.GetCommonHelpList();
		for(int i = 0; i < m_HelpDataList.Count; i++)
		{
			byte btType = m_HelpDataList[i].btModeType;
			byte btKind = m_HelpDataList[i].btKind;
			// Example: mode 2 and kind 3 give key 23; rows whose key works out to 0 are skipped.
			byte nKey = (byte)(btType * 10 + btKind);
			int temp = 0;
			if(nKey == 0) continue;

			if(!m_ButtonUIDList.TryGetValue(nKey, out temp))
			{
				m_ButtonUIDList.Add(nKey, m_HelpDataList[i].nTextUID);
			}
		}

		m_eToggleMode = eMode;
		// eMT_BATTLE (2) opens Advice_Toggle[1]; AdviceToggle does nothing unless that toggle's
		// value is already true.
		AdviceToggle(Advice_Toggle[(int)eMode - 1]);
		Advice_Toggle[(int)eMode-1].startsActive = true;
		Advice_Title.text = GetTitle(m_eToggleMode);
	}

	//토글별 대분류 라벨 셋팅
	private void ActiveSetAdviceButtons()
	{
		int nIndex = 0;
		int nUID = 0;
		// Kinds are read from 1 upward and reading stops at the first missing key, so a gap in
		// kinds hides every later button; the total key count is only an upper bound.
		for(int i = 1; i <= m_ButtonUIDList.Count; i++)
		{
			byte nKey = (byte)((byte)(int)m_eToggleMode * 10 + i);
			if(m_ButtonUIDList.TryGetValue(nKey, out nUID))
			{
				Advice_Button_Label[nIndex].text = BCommonStringTBL.GetStringG((uint)nUID);
				nIndex++;
			}
			else
			{
				break;
			}
		}

		for(int i = 0; i < nIndex; i++)
		{
			Advice_Button[i].gameObject.SetActive(true);
		}

		for(int i = nIndex; i < Advice_Button.Length; i++)
		{
			Advice_Button[i].gameObject.SetActive(false);
		}

	}

	public void AdviceToggle(UIToggle uiToggle)
	{
		// Toggle groups call back when a toggle turns off as well, and only the turn-on event
		// acts.
		if(uiToggle.value == false) return;
		//어시스트설명 토글 on/off
		for(int i = 0; i < Advice_Button.Length; i++){
			Advice_Button[i].Reset();
		}
		//어시스트설명 토글 중 첫번째 토글 값 on
		Advice_Button[0].value = true;

		// A name such as "Toggle_3" selects mode 3; a non-numeric suffix keeps the old mode and
		// skips the content rebuild.
		string[] objName = uiToggle.name.Split('_');
		string strIndex = objName[objName.Length - 1];
		int btType = 0;
		if(int.TryParse(strIndex, out btType)){
			if(btType <1 || btType > Advice_Toggle.Length){
				return;
			}

			m_eToggleMode = (E_MODETYPE)(btType);
			// Category 1 is shown to match Advice_Button[0] being switched on above.
			SetScrollGameObject(1);
		}
		//모드에 따른 타이틀 변경
		Advice_Title.text = GetTitle(m_eToggleMode);
		//모드에 따른 토글별 대분류 라벨 셋팅
		ActiveSetAdviceButtons();
		
	}

	public void AdviceButtons(UIToggle uiButton)
	{
		if(uiButton.value == false) return;
		//어시스트버튼 이름을 분류해서 수행
		string[] objName = uiButton.name.Split('_');
		string strIndex = objName[objName.Length - 1];
		int type = 0;
		if(int.TryParse(strIndex, out type)){
			if(type <1 || type > Advice_Button.Length){
				return;
			}
			SetScrollGameObject(type);
		}
	}

	private void SetScrollGameObject(int nButtonIndex)
	{
		if(m_HelpDataList == null) return;

		//오브젝트 리스트 초기화
		Utility.ClearTableList(Advice_DescTable);

		//버튼 색상 수정
		for(int i = 0; i < Advice_Button_Label.Length; i++)
		{
			// The selected label turns black and the others turn white.
			if(i == nButtonIndex -1)
			{
				Advice_Button_Label[i].color = new Color32(0,0,0,255);
			}
			else
			{
				Advice_Button_Label[i].color = new Color32(255,255,255,255);
			}
		}

		for(int i = 0; i < m_HelpDataList.Count; i++)
		{
			if(m_HelpDataList[i].btModeType == (byte)((byte)(int)m_eToggleMode) && m_HelpDataList[i].btKind == (byte)(nButtonIndex))
			{
				// Type 1 is text with its colour prefix; any other type treats szDesc as a texture
				// file name loaded from the help asset bundle, and a texture that fails to load is
				// skipped.
				if(m_HelpDataList[i].btType == 1)
				{
					UILabel newLabel = Instantiate(Advice_ElementLabel) as UILabel;
					newLabel.text = Utility.GetLinePeedText(string.Format("{0}{1}", m_HelpDataList[i].szColor, m_HelpDataList[i].szDesc));
					newLabel.fontSize = m_HelpDataList[i].btFontSize;
					newLabel.transform.parent = Advice_DescTable.transform;
					newLabel.transform.localPosition = Vector3.zero;
					newLabel.transform.localScale = Vector3.one;
				}
				else
				{
					Texture2D Tex = null;

					string strPath = "Texture/HelpGuideTexture/" + m_HelpDataList[i].szDesc;
					string assetName = "AssetBundle_Texture_Help_" + Path.GetFileName(strPath);
					Tex = AssetBundleManager.LoadAssetBundleDataNew2(assetName, strPath, true) as Texture2D;

					if(null != Tex)
					{
						UITexture uiTexture = Instantiate(Advice_ElementTexture) as UITexture;
						uiTexture.mainTexture = Tex;
						uiTexture.MakePixelPerfect();
						uiTexture.transform.parent = Advice_DescTable.transform;
						uiTexture.transform.localPosition = Vector3.zero;
						uiTexture.transform.localScale = Vector3.one;
					}
				}

				Advice_DescTable.repositionNow = true;
			}
		}

		// Scrolls the rebuilt list back to its start.
		Advice_Scroll.ResetPosition();
		Advice_Scroll.ResetScrollPosotion(0,0);
	}

	private string GetTitle(E_MODETYPE eToggleMode)
	{
		switch(eToggleMode)
		{
		case E_MODETYPE.eMT_SEASON:
			return "도움말 - 시즌모드";
		case E_MODETYPE.eMT_BATTLE:
			return "도움말 - 대전모드";
		case E_MODETYPE.eMT_CHALLENGE:
			return "도움말 - 도전모드";
		case E_MODETYPE.eMT_HOMERUN:
			return "도움말 - 타격모드";
		}
		// eMT_PROMOTION and any unlisted value get this title.
		return "도움말 - 육성모드";
	}

	public void AdviceUI_CloseButton()
	{
		gameObject.SetActive(false);
	}
}	
