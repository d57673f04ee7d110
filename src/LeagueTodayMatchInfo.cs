/*
 * Fills a pre-match comparison panel for a league game between the player's team and an opponent,
 * then hands control back to the owning scene when tapped. Initialize reads the league round, both
 * teams' rankings and their accumulated team records from the level manager, and writes each stat
 * into a two-slot label pair. Slot 1 always gets the home side and slot 0 the away side, chosen by
 * bMyHomeGround. OnClickScreen uses the scene reference stored by Initialize, so Initialize must
 * run first.
 */
using UnityEngine;

public class LeagueTodayMatchInfo : MonoBehaviour
{
	/// <summary>
	/// Owning scene, stored by Initialize and called back by OnClickScreen to move on to the next
	/// intro step.
	/// </summary>
	private LeagueTodayMatchScene m_Scene;

	[SerializeField]
	private UILabel uiLabelMatchOrder;

	[SerializeField]
	private UILabel uiLabelMatchProgress;

	[SerializeField]
	private UITexture[] uiTexTeam;

	[SerializeField]
	private UILabel[] uiLabelRecord1;

	[SerializeField]
	private UILabel[] uiLabelRecord2;

	[SerializeField]
	private UILabel[] uiLabelRecord3;

	[SerializeField]
	private UILabel[] uiLabelRecord4;

	[SerializeField]
	private UILabel[] uiLabelRecord5;

	[SerializeField]
	private UILabel[] uiLabelRecord6;

	public void Initialize(KBO_TEAM eMyTeam, KBO_TEAM enemyTeam, bool bMyHomeGround, LeagueTodayMatchScene scene)
	{
		m_Scene = scene;
		GlobalData.GetLevelManager().m_GameRankManager.SetRankList();
		LeagueTeamRanking teamRanking = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetTeamRanking(eMyTeam);
		LeagueTeamRanking teamRanking2 = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetTeamRanking(enemyTeam);
		LeagueData leagueData = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData;
		// m_LeagueRound is zero-based, so it is shown plus one; in round 4 of a 10-round league
		// the progress label reads (5/10).
		uiLabelMatchOrder.text = string.Format("{0} 차전", leagueData.m_LeagueRound + 1);
		uiLabelMatchProgress.text = string.Format("({0}/{1})", leagueData.m_LeagueRound + 1, (int)leagueData.GetLeagueMaxRound());
		if (bMyHomeGround)
		{
			SetTeamTexture(eMyTeam, uiTexTeam[1]);
			SetTeamTexture(enemyTeam, uiTexTeam[0]);
		}
		else
		{
			SetTeamTexture(enemyTeam, uiTexTeam[1]);
			SetTeamTexture(eMyTeam, uiTexTeam[0]);
		}
		if (bMyHomeGround)
		{
			uiLabelRecord1[1].text = string.Format("{0}위", teamRanking.m_CurrRank);
			uiLabelRecord1[0].text = string.Format("{0}위", teamRanking2.m_CurrRank);
		}
		else
		{
			uiLabelRecord1[0].text = string.Format("{0}위", teamRanking.m_CurrRank);
			uiLabelRecord1[1].text = string.Format("{0}위", teamRanking2.m_CurrRank);
		}
		if (bMyHomeGround)
		{
			uiLabelRecord2[1].text = string.Format("{0}승 {1}패", teamRanking.m_Record.m_Win, teamRanking.m_Record.m_Lose);
			uiLabelRecord2[0].text = string.Format("{0}승 {1}패", teamRanking2.m_Record.m_Win, teamRanking2.m_Record.m_Lose);
		}
		else
		{
			uiLabelRecord2[0].text = string.Format("{0}승 {1}패", teamRanking.m_Record.m_Win, teamRanking.m_Record.m_Lose);
			uiLabelRecord2[1].text = string.Format("{0}승 {1}패", teamRanking2.m_Record.m_Win, teamRanking2.m_Record.m_Lose);
		}
		if (teamRanking != null)
		{
			// The head-to-head record is read only from the player's team ranking, indexed by the
			// opponent's enum value, so the opponent's slot shows the same numbers swapped: 5 wins
			// and 3 losses for the player appear as 3 wins and 5 losses for the opponent.
			int win = teamRanking.m_match[(int)enemyTeam].m_Win;
			int lose = teamRanking.m_match[(int)enemyTeam].m_Lose;
			if (bMyHomeGround)
			{
				uiLabelRecord3[1].text = string.Format("{0}승 {1}패", win, lose);
				uiLabelRecord3[0].text = string.Format("{0}승 {1}패", lose, win);
			}
			else
			{
				uiLabelRecord3[0].text = string.Format("{0}승 {1}패", win, lose);
				uiLabelRecord3[1].text = string.Format("{0}승 {1}패", lose, win);
			}
		}
		// Team records come from the rank manager, whose list was rebuilt by SetRankList at the
		// start of this method.
		RecordDataPlayer teamRecord = GlobalData.GetLevelManager().m_GameRankManager.GetTeamRecord(eMyTeam);
		RecordDataPlayer teamRecord2 = GlobalData.GetLevelManager().m_GameRankManager.GetTeamRecord(enemyTeam);
		if (bMyHomeGround)
		{
			// This pair shows the sum of the HIT1, HIT2, HIT3 and HOMERUN totals, so a team with
			// 100, 20, 3 and 10 shows 133; the next two pairs show home runs alone and runs alone,
			// all formatted through BuildMoneyText.
			uiLabelRecord4[1].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
			uiLabelRecord4[0].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		}
		else
		{
			uiLabelRecord4[0].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) + teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
			uiLabelRecord4[1].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) + teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		}
		if (bMyHomeGround)
		{
			uiLabelRecord5[1].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
			uiLabelRecord5[0].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		}
		else
		{
			uiLabelRecord5[0].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
			uiLabelRecord5[1].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		}
		if (bMyHomeGround)
		{
			uiLabelRecord6[1].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
			uiLabelRecord6[0].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
		}
		else
		{
			uiLabelRecord6[0].text = Utility.BuildMoneyText(teamRecord.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
			uiLabelRecord6[1].text = Utility.BuildMoneyText(teamRecord2.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
		}
	}

	public void OnClickScreen()
	{
		// Hides this panel before asking the scene for the next intro step.
		gameObject.SetActive(false);
		m_Scene.SetNextIntro();
	}

	private void SetTeamTexture(KBO_TEAM eKBO, UITexture uiTex)
	{
		// Logo ids are the team enum value plus one, so the team at enum value 0 loads logo 1.
		Texture2D teamLogoTexture = Utility.GetTeamLogoTexture((uint)(eKBO + 1), TEAM_LOGO_SIZE.eTLS_L);
		// With no texture found the widget keeps its current image and size.
		if (teamLogoTexture != null)
		{
			uiTex.mainTexture = teamLogoTexture;
			uiTex.MakePixelPerfect();
		}
	}
}
