using System;
using UnityEngine;
using Xunit;

// Career mode's items through its own scenes and the game server stand-in: the condition item
// used on the character, a point boost bought through the match info's jump and chosen for the match, the
// ball a match takes and the stars a ball costs; and the refusals they rest on (no ball, stars short).
public class PromotionItemTests
{
	static string Balls() { return GameObject.Find("PGPlayer_Label_BallCount").GetComponent<UILabel>().text; }

	static PromotionMatchInfoScene MatchInfo(s_LevelManager lm)
	{
		return Host.Go<PromotionMatchInfoScene>(() => lm.PushScene(GameScene.PromotionMatchInfoScene, false), "PromotionMatchInfo");
	}

	// A jump into the shop, its product's popup open at its second price (five), bought: the items counted in the inventory.
	static void Buy(s_LevelManager lm, Action jump, uint item)
	{
		ShopSceneManager shop = Host.Go<ShopSceneManager>(jump, "ShopScene");
		Host.Pump(() => Host.Get<ShopProductInfo>(shop, "m_SelectProduct") != null);
		int had = lm.m_MyItemManager.GetItemCount(item);
		shop.Button_BuyItem();
		Host.Pump(() => lm.m_MyItemManager.GetItemCount(item) > had);
	}

	// With none held, the use's prompt jumps to product 3300001; one of the items bought raises the
	// character's condition by its effect value (normal to good) and is gone.
	[Fact]
	public void ConditionItemBoughtThroughItsJumpRaisesTheCharactersCondition()
	{
		s_LevelManager lm = Host.Boot("promotion-condition-test");
		try
		{
			Host.Career(lm);
			PromotionInfo info = lm.m_GameDataStorage.m_PromotionInfo;
			Assert.Equal((byte)BPLAYER_CONDITION.eBPC_NORMAL, info.btMyCondition);
			PromotionMatchInfoScene match = MatchInfo(lm);
			match.m_SceneUI.UseConditionItemOK();	// none held: the prompt to buy, whose OK jumps
			Assert.Equal(Utility.GetLinePeedText(string.Format(BCommonStringTBL.GetStringG(230171), BCommonStringTBL.GetStringG(220225))), GameObject.Find("txt_CommonOk").GetComponent<UILabel>().text);
			Buy(lm, match.m_SceneUI.OnItemBuyButton, 43000001);
			Assert.Equal(5, lm.m_MyItemManager.GetItemCount(43000001));
			match = MatchInfo(lm);
			match.m_SceneUI.UseConditionItemOK();
			Host.Pump(() => info.btMyCondition == (byte)BPLAYER_CONDITION.eBPC_GOOD);
			Assert.Equal(4, lm.m_MyItemManager.GetItemCount(43000001));
		}
		finally { Host.End(); }
	}

	// The second boost bought through its jump and chosen (its toggle, the popup's OK): the match start
	// takes it and plays with its 200 percent.
	[Fact]
	public void ChosenPointBoostIsTakenByTheMatch()
	{
		s_LevelManager lm = Host.Boot("promotion-boost-test");
		try
		{
			Host.Career(lm);
			PromotionMatchInfoScene match = MatchInfo(lm);
			Buy(lm, match.m_SceneUI.Button_Charge_PointBoost2, 43000058);
			match = MatchInfo(lm);
			match.m_SceneUI.Button_OnPointItemGroup();
			GameObject.Find("PointBoostItem3/BG").GetComponent<UIToggle>().value = true;
			match.m_SceneUI.Button_PointBoostItem_OK();
			Host.Go<Component>(match.m_SceneUI.OnClickStart, "LoadingScene");
			Assert.Equal(200, lm.m_GameDataStorage.m_PromotionInfo.m_nPointBoostValue);
			Assert.Equal(4, lm.m_MyItemManager.GetItemCount(43000058));
		}
		finally { Host.End(); }
	}

	// A match started takes a ball (the main scene then shows 4 of 5); one bought in the match info
	// costs the stars its popup shows (BGameCommonTBL's price), which the top bar then shows.
	[Fact]
	public void MatchTakesABallAndABallBoughtCostsTheStarsShown()
	{
		s_LevelManager lm = Host.Boot("promotion-ball-test");
		try
		{
			Host.Career(lm);
			Assert.Equal("5/5", Balls());
			Host.Go<Component>(MatchInfo(lm).m_SceneUI.OnClickStart, "LoadingScene");
			Host.Go<PromotionMainSceneManager>(() => lm.PushScene(GameScene.PromotionMainScene, true), "PromotionMainScene");	// the match left
			Host.Pump(() => Balls() == "4/5");
			PromotionMatchInfoSceneUI ui = MatchInfo(lm).m_SceneUI;
			ui.Button_BallCharge_Open();
			Host.Get<UIToggle[]>(ui, "BallCharge_Toggle")[0].value = true;
			ui.Button_BallCharge_Ok();
			int price = Host.Get<int[]>(ui, "m_nBallChargeCost")[0];
			Assert.Contains(price + " 스타를", Host.Get<UILabel[]>(ui, "BallCharge_Toggle_Label")[0].text);
			GameUI.s_IsActive_CommonPopup = false;
			Host.Call(ui, "BallCharge_Ok");	// the confirm popup's OK
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);
			Assert.Equal(100 - price, lm.m_GameDataStorage.m_PersonalInfo.m_nCash);
			Assert.Equal(Utility.BuildMoneyText(100 - price), GameObject.Find("UITop_StarValue").GetComponent<UILabel>().text);
			Host.Go<PromotionMainSceneManager>(() => lm.PushScene(GameScene.PromotionMainScene, false), "PromotionMainScene");
			Host.Pump(() => Balls() == "5/5");
		}
		finally { Host.End(); }
	}

	// Five matches take the five balls: the server refuses a sixth start, and the main scene's next match
	// refuses with its no-ball text (230254) and stays.
	[Fact]
	public void NoBallLeftRefusesTheMatch()
	{
		s_LevelManager lm = Host.Boot("promotion-noball-test");
		try
		{
			Host.Career(lm);
			Host host = new Host();
			Host.Net.SetInterface(host);
			byte result = 255;
			host.m_OnMessage = t => { if (t == PROTOCAL_TYPE.A_PROMOTION_START_GAME) result = Host.Net.Read.ReadByte(); return true; };
			for (int i = 0; i <= 5; i++)
				host.Answered(PROTOCAL_TYPE.A_PROMOTION_START_GAME, () => { Host.Net.Write.SerializeStart(PROTOCAL_TYPE.R_PROMOTION_START_GAME); Host.Net.Write.Serialize(0); Host.Net.Write.Serialize(0); Host.Net.Write.SerializeEnd(); });
			Assert.Equal(1, result);
			MatchInfo(lm);
			PromotionMainSceneManager main = Host.Go<PromotionMainSceneManager>(() => lm.PushScene(GameScene.PromotionMainScene, false), "PromotionMainScene");
			Host.Pump(() => Balls() == "0/5");
			GameUI.s_IsActive_CommonPopup = false;
			main.Button_NextMatch();
			Assert.True(GameUI.s_IsActive_CommonPopup);
			Assert.Equal(BCommonStringTBL.GetStringG(230254), GameObject.Find("txt_CommonOk").GetComponent<UILabel>().text);
			for (int i = 0; i < 30; i++) EngineHost.Frame();
			Assert.Null(GameObject.Find("PromotionMatchInfo"));
		}
		finally { Host.End(); }
	}

	// Stars spent on gold until fewer are left than a ball costs: the server refuses the purchase (its
	// result 1, the match info's 230309), takes nothing and adds no ball.
	[Fact]
	public void BallPurchaseIsRefusedWhenStarsAreShort()
	{
		s_LevelManager lm = Host.Boot("promotion-stars-test");
		try
		{
			Host.Career(lm);
			PersonalInfo p = lm.m_GameDataStorage.m_PersonalInfo;
			while (p.m_nCash > 0)
			{
				int stars = p.m_nCash;
				Host.Net.Write.SerializeStart(PROTOCAL_TYPE.R_CHARGE_GOLD);	// GlobalGoldChargePopup's send: BCommonChargeTBL row 2, 10 of the 100 stars for gold
				Host.Net.Write.Serialize(2u);
				Host.Net.Write.SerializeEnd();
				Host.Pump(() => p.m_nCash < stars);
			}
			PromotionMatchInfoScene match = MatchInfo(lm);
			GameUI.s_IsActive_CommonPopup = false;
			match.REQ_PROMOTION_BALL_PURCHASE(1);	// as BallCharge_Ok sends it, past its own check of the stars held
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);
			Assert.Equal(BCommonStringTBL.GetStringG(230309), GameObject.Find("txt_CommonOk").GetComponent<UILabel>().text);
			Assert.Equal(0, p.m_nCash);
			Host.Go<PromotionMainSceneManager>(() => lm.PushScene(GameScene.PromotionMainScene, false), "PromotionMainScene");
			Host.Pump(() => Balls() == "5/5");
		}
		finally { Host.End(); }
	}
}
