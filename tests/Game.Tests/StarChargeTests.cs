using System.Reflection;
using UnityEngine;
using Xunit;

// The star top-up popup of a player who never paid, opened by the top bar's star button: each star
// row's bonus is its first-purchase row in BCommonFirstChargeTBL.
public class StarChargeTests
{
	[Fact]
	public void NewPlayersStarPricesShowTheFirstPurchaseBonus()
	{
		s_LevelManager lm = Host.Boot("star-charge-test");
		try
		{
			Host.Scene(lm);
			GlobalData.g_btFirstPaymentMonth = 0;	// no payment yet

			GlobalUIManager.Instance.OnStarChargeButton();
			UILabel[] bonus = (UILabel[])typeof(GlobalStarChargePopup).GetField("SCButton_Label_Bonus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lm.m_GlobalStarChargePopup.GetComponent<GlobalStarChargePopup>());
			Assert.Equal("BONUS +500", bonus[5].text);	// Star500's first-purchase row 6
		}
		finally { Host.End(); }
	}
}
