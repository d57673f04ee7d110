using System.Reflection;
using UnityEngine;
using Xunit;

// The star top-up popup of a player who never paid, opened by the top bar's star button: each star
// row's bonus is its first-purchase row in BCommonFirstChargeTBL.
public class StarChargeTests
{
	static FieldInfo F(string f) { return typeof(GlobalStarChargePopup).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic); }

	// Six of the popup prefab's button parts, under the prefab.
	static GameObject[] Six<T>(GameObject prefab, string name) where T : Component
	{
		GameObject[] g = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			(g[i] = new GameObject(name + i)).transform.parent = prefab.transform;
			g[i].AddComponent<T>();
		}
		return g;
	}

	static UILabel[] Labels(GameObject prefab, string name) { return System.Array.ConvertAll(Six<UILabel>(prefab, name), g => g.GetComponent<UILabel>()); }

	[Fact]
	public void NewPlayersStarPricesShowTheFirstPurchaseBonus()
	{
		s_LevelManager lm = Host.Boot("star-charge-test");
		try
		{
			Host.Scene(lm);
			GlobalData.g_btFirstPaymentMonth = 0;	// no payment yet
			// Prefab content the popup reads: its script, the six buttons' labels and event marks, the VIP reward's label.
			GameObject prefab = (GameObject)Resources.Load("UI/GlobalStarChargePopup");
			GlobalStarChargePopup popup = prefab.AddComponent<GlobalStarChargePopup>();
			EngineHost.FillInspectorFields(popup);
			foreach (string f in new[] { "SCButton_Label", "SCButton_Label_Bonus", "SCButton_Price" }) F(f).SetValue(popup, Labels(prefab, f));
			F("Sprite_Event").SetValue(popup, Six<UISprite>(prefab, "Sprite_Event"));
			F("Lable_Event").SetValue(popup, Six<UILabel>(prefab, "Lable_Event"));
			new GameObject("Label").AddComponent<UILabel>().transform.parent = ((GameObject)F("VIP_Reward").GetValue(popup)).transform;

			GlobalUIManager.Instance.OnStarChargeButton();
			UILabel[] bonus = (UILabel[])F("SCButton_Label_Bonus").GetValue(lm.m_GlobalStarChargePopup.GetComponent<GlobalStarChargePopup>());
			Assert.Equal("BONUS +500", bonus[5].text);	// Star500's first-purchase row 6
		}
		finally { Host.End(); }
	}
}
