/*
 * A list row for one owned skill item in the skill tab. Initialize puts its toggle in a shared
 * toggle group and looks up the skill and its situation in the skill tables. It then fills the
 * icon, grade sprite, amount and name. The stat labels are filled only when m_SkillUI is already
 * set, because they depend on the owning tab's player card. When the toggle turns on,
 * OnChangeValue reports the stored skill ID back to the tab, which previews it.
 */
using UnityEngine;

public class TeamManagementSkillItem : MonoBehaviour {
	public TeamManagementSkillTab m_SkillUI;

	[SerializeField] private UISprite uiSprIcon;
	[SerializeField] private UISprite uiSprGrade;
	[SerializeField] private UILabel uiLabelAmount;
	[SerializeField] private UILabel uiLabelName;
	[SerializeField] private UILabel uiLabelStat;
	[SerializeField] private UILabel uiLabelStatValue;

	private int m_nSkillID;

	public void Initialize(int nSkillUID, int nAmount) {		
		UIToggle toggle = GetComponent<UIToggle>();
		if(null != toggle) {
			// optionCanBeNone lets every row in the group be switched off, so the list can start
			// with no selection.
			toggle.optionCanBeNone = true;
			toggle.group = (int)GAME_TOGGLEGROUP.TAG_MANAGEMENTED_SKILLICON;	
		}

		m_nSkillID = nSkillUID;

		BSkillTBL			cSkill       = GlobalData.GetTable(TBL_NAME.eTN_SKILL_TBL) as BSkillTBL;
		BSkillSituationTBL	cSituationTB = GlobalData.GetTable (TBL_NAME.eTN_SKILL_SITUATION_TBL) as BSkillSituationTBL;
		
		BSkill	skill;
		BSkillSituation situation;
		
		// Both lookups must succeed; otherwise no label or sprite is written and the row keeps the
		// prefab's content.
		if( cSkill.FindFromTBL(nSkillUID, out skill) && cSituationTB.FindFromTBL( skill.nSituationUID, out situation) )
		{
			uiLabelAmount.text = "X " + nAmount.ToString();
			uiLabelName.text = skill.szSkillName;
			uiSprIcon.spriteName = skill.szSkillIcon;
			uiSprGrade.spriteName	= "S_Grade_" + skill.nSkillGrade.ToString();
			// m_SkillUI must be assigned before Initialize for these labels to be filled, as
			// _AddSkillItem in the tab does.
			if(m_SkillUI != null) {
				string szStatBase, szStatValue;
				bool bMatchedStat = BSkillSituationTBL.GetStatName(situation, m_SkillUI.m_PlayerCard.IsBatter(), out szStatBase, out szStatValue);
				
				uiLabelStat.text = szStatBase;
				uiLabelStatValue.text = szStatValue;	
				
				// Blue when GetStatName reports a match for the card's batter or pitcher role, red
				// when it does not.
				uiLabelStat.color = bMatchedStat ? new Color32(82,112,204,255) : new Color32(255,0,0,255);
				uiLabelStatValue.color = bMatchedStat ? new Color32(82,112,204,255) : new Color32(255,0,0,255);
			}
		}
	}

	/// <summary>
	/// Only the switch-on event is forwarded; switching a row off leaves the tab's current
	/// selection unchanged.
	/// </summary>
	public void OnChangeValue(UIToggle toggle) {
		if(toggle.value) {
			if(m_SkillUI != null) {
				m_SkillUI.SetSelectSkill(m_nSkillID);
			}
		}
	}
}
