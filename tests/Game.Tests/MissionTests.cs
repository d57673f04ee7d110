using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Missions through the game's mission manager and the game server stand-in: the day's missions handed from
// the tables, a daily mission's progress reported and answered, and its reward mailed once, on completion only; and the
// daily gift popup in each month.
public class MissionTests
{
	[Fact]
	public void DailyMissionIsPaidOnceWhenComplete()
	{
		s_LevelManager lm = Host.Boot("mission-test");
		try
		{
			Host.Scene(lm);
			MisssionManager mm = lm.m_MissionManager;
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			mm._REQ_MISSION_DAILY();
			Host.Pump(() => mm.GetDailyMissionByUID(2) != null);	// BDailyMissionTBL 2: three singles, 300 gold
			CDailyMission hits = mm.GetDailyMissionByUID(2);
			mm.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, 2);
			Host.Pump(() => mm.GetMissionEnvironmentValue(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1) == 2);
			Assert.False(hits.m_bDailyComplete);
			Assert.Equal(0, p.m_usMailCount);
			mm.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, 1);
			mm.MissionSuccess(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1, 1);	// sent before the first is answered
			Host.Pump(() => mm.GetMissionEnvironmentValue(E_MISSION_NEW_CONDITION_TYPE.eMCT_GET_B_HIT1) == 4);
			Assert.True(hits.m_bDailyComplete);
			Assert.Equal(1, p.m_usMailCount);

			// The mailbox: the welcome mail and the reward; both taken pay 1000 + 300 gold.
			Player.LoadScene("MailBoxScene");
			EngineHost.Frame();
			MailboxSceneManager mb = EngineHost.SceneRoot.GetComponent<MailboxSceneManager>();
			List<MailDesc> mails = null;
			Host.Pump(() => (mails = (List<MailDesc>)typeof(MailboxSceneManager).GetField("m_MailList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mb))?.Count == 2);
			int gold = p.m_nPoint;
			mb.Button_ReceiveMail_5();
			Host.Pump(() => mails.Count == 0);
			Assert.Equal(gold + 1300, p.m_nPoint);
		}
		finally { Host.End(); }
	}

	// The popup as the main menu opens it with the login's month and day: each month has its gifts, day 7 a star package.
	[Fact]
	public void DailyGiftPopupOpensInEveryMonth()
	{
		Host.Boot("gift-test");
		try
		{
			new GameObject("UI Root");
			for (byte month = 1; month <= 12; month++)
			{
				GameObject popup = Utility.OpenDailyCheckPopup(month, 7);
				EngineHost.Frame();
				Assert.True(popup != null);	// a month the table lacks deletes it
				Assert.Equal("Star +5", popup.transform.FindChild("ItemPopup_Name").GetComponent<UILabel>().text);
				Object.Destroy(popup);
			}
		}
		finally { Host.End(); }
	}
}
