/*
 * Fills the inning-change summary from the AI simulator: the inning text, then name, runs, hits,
 * errors and walks for two teams, indexed 0 and 1. It then shows cards for the upcoming batters of
 * the side chosen by the inning type. The per-team label arrays need at least two entries, and
 * uiLabelOrder needs at least as many as goNextPlayer.
 */
using UnityEngine;

public class HDLSceneChangeInningUI : MonoBehaviour
{
	public HDLSceneManager m_Mgr;
    
    [SerializeField] private UILabel uiLabelInning = null;
    
	[SerializeField] private UILabel[] uiLabelTeam;	// 0 초 1 말
    
	[SerializeField] private UILabel[] uiLabelRun;	// 0 초 1 말

	[SerializeField] private UILabel[] uiLabelHit;	// 0 초 1 말

	[SerializeField] private UILabel[] uiLabelError;	// 0 초 1 말

	[SerializeField] private UILabel[] uiLabelBB;	// 0 초 1 말

	[SerializeField] private UILabel[] uiLabelOrder;

	[SerializeField] private GameObject[] goNextPlayer;

	public void Initialize()
	{
		AISimulationManager simulation = GlobalData.m_PlayData.AIsimulator;
        
		uiLabelInning.text = simulation.m_Inning.ToString() + BCommonStringTBL.GetStringG((uint) ((int)simulation.m_InningType == 0 ? 220236 : 220237));
        
		for(int i = 0; i < 2; i++)
		{
			uiLabelTeam[i].text = Utility.GetTeamName(Utility.GetTeamUID(simulation.m_Team[i].m_UID), true);
			uiLabelRun[i].text = simulation.m_Team[i].m_Score.ToString();
			uiLabelHit[i].text = simulation.m_Team[i].GetHitCount().ToString();
			uiLabelError[i].text = simulation.m_Team[i].m_ErrorCount.ToString();
			uiLabelBB[i].text = simulation.m_Team[i].m_BBCount.ToString();
		}

		// Inning type 0 picks the visitor side and any other value the home side.
		TEAM_TYPE eType = ((int)simulation.m_InningType == 0) ? TEAM_TYPE.eTT_VISITOR : TEAM_TYPE.eTT_HOME;
		
		for(int i = 0; i < goNextPlayer.Length; ++i)
		{
			// Slot i shows the batter i places after the next lineup slot; a null batter leaves
			// that slot's labels and card unchanged.
			AIPlayer cAIBatter = m_Mgr.m_AIPlayerManager.m_TeamManager[(int)eType].GetBatter((BATTER_LINEUP)((int)(m_Mgr.m_AIPlayerManager.m_TeamManager[(int)eType].GetBatterNextLineUP()) + i));
			if(null != cAIBatter)
			{
				int nLineUp = m_Mgr.m_AIPlayerManager.m_TeamManager[(int)eType].GetBatterCurrLineUP(cAIBatter) + 1;

				// The one-based order wraps past nine; for example, 11 shows as 2.
				uiLabelOrder[i].text = (nLineUp > 9 ? nLineUp - 9 : nLineUp).ToString();
				PlayerCardDisplay2015.DisplayPlayerCard_Small(goNextPlayer[i], cAIBatter.GetCardBaseInfo());
				
			}
		}
	}
}
