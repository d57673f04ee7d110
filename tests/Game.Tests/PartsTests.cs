using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The career character's own parts and pitches through its scenes and the game server stand-in:
// a pitcher's match throws the pitches of the delivery its creation chose; the creation's choices are what
// it wears; a part bought in the shop goes on in the inventory in place of the one of its category, and
// stays on, on the inventory's model too (a refusal puts nothing on); a part picked there shows its stats against
// the one worn, each in its own row; a training hands the special motion its table names, once. A part's
// model takes a texture on its own material.
public class PartsTests
{
	// A new account's character made in the create scene of a slot (1-3 batter, 4-6 pitcher) with the choices
	// made there, and selected: the career's main scene.
	static PromotionMainSceneManager Made(s_LevelManager lm, int slot, Action<PromotionCreateSceneUI> choose = null)
	{
		lm.SetNetManager(Host.Net);	// joined as Host.Scene joins it
		Host.NewTeam(lm, KBO_TEAM.eKT_LG);
		Host.Go<PromotionSelectCharacterScene>(() => lm.PushScene(GameScene.PromotionSelectCharacter), "PromotionSelectSlotScene");
		PromotionSlotItem item = new GameObject("slot").AddComponent<PromotionSlotItem>();
		item.m_nSlotIndex = slot;
		PromotionCreateScene create = Host.Go<PromotionCreateScene>(item.OnClickCreateCharacter, "PromotionCreateScene");
		choose?.Invoke(create.m_SceneUI);
		Character(lm).m_CreateCharacter.SetName("Yoon");
		create.m_SceneUI.goConfirmPopup.OnClickConfirm();
		Host.Pump(() => GameUI.s_IsActive_CommonPopup);
		PromotionSelectCharacterScene select = Host.Go<PromotionSelectCharacterScene>(create.OnCreateComplete, "PromotionSelectSlotScene");
		Host.Pump(() => lm.m_GameDataStorage.m_PromotionInfo.GetSlotInfo(slot) != null);
		return Host.Go<PromotionMainSceneManager>(() => select.REQ_PROMOTION_SELECT(slot), "PromotionMainScene");
	}

	static PromotionCharacterData Character(s_LevelManager lm) { return lm.m_GameDataStorage.m_PromotionMgr.FindCardCharacter(true, 0, true); }

	// The n-th item the creation's list of that kind offers.
	static int Offered(PromotionCreateSceneUI ui, E_PROMOTION_SET_LIST list, int n) { return (int)ui.GetItemList2Type(list)[n]; }

	// The motion list's second right-hand delivery (sidearm, hand 1): in the match the character's card throws the
	// pitches its record holds, BPlayerStatePitcherPitchTBL's rows of pitching type hand + 1 by pitch index, each with
	// its ball data and at the stat minimum, from that delivery.
	[Fact]
	public void PitcherMadeWithASidearmMotionThrowsItsDeliverysPitches()
	{
		s_LevelManager lm = Host.Boot("parts-pitcher-test");
		try
		{
			Made(lm, 4, ui => ui.SetChangeValue(E_PROMOTION_SET_LIST.ePSL_MOTION, Offered(ui, E_PROMOTION_SET_LIST.ePSL_MOTION, 1)));
			PromotionMatchInfoScene match = Host.Go<PromotionMatchInfoScene>(() => lm.PushScene(GameScene.PromotionMatchInfoScene, false), "PromotionMatchInfo");
			Host.Go<Component>(match.REQ_PROMOTION_START_GAME, "LoadingScene");
			BPlayerCardBaseInfo pitcher = new BPlayerCardBaseInfo();
			Assert.True(pitcher.initialize(Character(lm).GetPlayerCard().GetCardID()));
			Assert.Equal(BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE, pitcher.GetPitcherHand());
			int[] pitches = Enumerable.Range(0, (int)BPLAYER_PITCH.eBP_PITCH_MAX).Select(i => pitcher.GetPitcherPitchType((BPLAYER_PITCH)i)).ToArray();
			Assert.Equal(new[] { 1000200, -1, 1000202, 1000203, -1, -1, -1, -1 }, pitches);
			Assert.All(pitches.Where(p => p > 0), p => Assert.NotNull(lm.m_BallDataManager.GetBallData(p)));
			Assert.Equal((int)GameRule.g_fMinStatPoint, pitcher.GetPitcherPitchValue(BPLAYER_PITCH.eBP_PITCH1));
			Assert.Equal((40u, 40u), (pitcher.GetPitcherControl(), pitcher.GetPitcherSpeed()));	// the pitcher slot's base card, as its other stats
			Assert.Equal(1000200, GameRule.GetDefaultPicherPitchPos(pitcher));
		}
		finally { Host.End(); }
	}

	// A batter made with the second face, the glasses and the second bat its lists offer wears them when selected,
	// in the slots the creation built (the uniform's and the race's parts stay where they were); its motion's hand
	// code (1, the confirm popup's 우투 좌타) is the hand it plays with.
	[Fact]
	public void CreationsChoicesAreWornInTheirSlots()
	{
		s_LevelManager lm = Host.Boot("parts-create-test");
		try
		{
			uint[] built = null;
			Made(lm, 1, ui =>
			{
				foreach (E_PROMOTION_SET_LIST list in new[] { E_PROMOTION_SET_LIST.ePSL_FACE, E_PROMOTION_SET_LIST.ePSL_GLASS, E_PROMOTION_SET_LIST.ePSL_BAT })
					ui.SetChangeValue(list, Offered(ui, list, 1));
				built = (uint[])Character(lm).m_CreateCharacter.GetData().nPartsUID.Clone();
			});
			S_PROMOTION_CHARACTER worn = Character(lm).GetCurrentCharacterData();
			Assert.Equal((202u, 211u, 272u), (worn.nPartsUID[(int)E_PROMOTION_PARTS.ePP_FACE], worn.nPartsUID[(int)E_PROMOTION_PARTS.ePP_GLASS], worn.nPartsUID[(int)E_PROMOTION_PARTS.ePP_R_BAT]));
			Assert.Equal(built, worn.nPartsUID);
			Assert.Equal(1, Character(lm).GetTotalAddStat(PLAYERCARD_ADD_STAT.B_RCONTACT));	// Bat R2's stat
			Assert.Equal((1, BPLAYER_HAND.eBPH_RTLH), (worn.nHand, Character(lm).GetPlayerTBLFromCharacterData().m_Hand));
		}
		finally { Host.End(); }
	}

	// A batter whose batting-glove slots are empty is built in the inventory with both hands empty (the other hand was
	// given the empty slot's ID plus 100000).
	[Fact]
	public void BatterWithNoBattingGloveWearsNoneOnEitherHand()
	{
		s_LevelManager lm = Host.Boot("parts-no-glove-test");
		try
		{
			Made(lm, 1);
			PromotionInventoryScene inven = Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
			Host.Pump(() => inven.m_SceneUI.m_CurrCharacterData != null);
			uint[] model = inven.m_SceneUI.m_CurrCharacterData.nPartsUID;
			model[(int)E_PROMOTION_PARTS.ePP_L_GLOVE] = model[(int)E_PROMOTION_PARTS.ePP_R_GLOVE] = 0;
			inven.m_SceneUI.BuildCharacter();
			Assert.Equal((0u, 0u), (model[(int)E_PROMOTION_PARTS.ePP_L_GLOVE], model[(int)E_PROMOTION_PARTS.ePP_R_GLOVE]));
		}
		finally { Host.End(); }
	}

	// Spikes bought on the shop's promotion page are listed in the inventory's shoe category; picked, they show their
	// stat against the pair worn (speed 2 against 1), and put on they replace it, which goes back to the list: the
	// character's slot and stats follow, and after leaving the inventory and coming back they are still worn.
	[Fact]
	public void PartBoughtGoesOnInPlaceOfTheOneWornAndStaysOn()
	{
		s_LevelManager lm = Host.Boot("parts-inventory-test");
		try
		{
			Made(lm, 1, ui => ui.SetChangeValue(E_PROMOTION_SET_LIST.ePSL_SHOES, Offered(ui, E_PROMOTION_SET_LIST.ePSL_SHOES, 1)));
			ShopSceneManager shop = Host.Push<ShopSceneManager>(lm, GameScene.ShopScene);
			GameUI.s_IsActive_CommonPopup = false;
			Host.Buy(shop, 3300063, 0);
			Host.Pump(() => GameUI.s_IsActive_CommonPopup);
			Assert.Equal("Pro Spikes 을 구매 하였습니다.", GameObject.Find("txt_CommonOk").GetComponent<UILabel>().text);
			PromotionItem parts = lm.m_MyItemManager.m_PromotionItem;
			PromotionInventoryScene inven = Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
			Host.Pump(() => parts.GetEquipItemUIDList().Length > 0);
			inven.m_SceneUI.SelectItem(E_PROMOTION_SET_LIST.ePSL_SHOES);
			PromotionInventoryItemSlot slot = inven.m_SceneUI.goItemListPopup.FindItemSlot(0);
			UIToggle toggle = slot.GetComponent<UIToggle>();
			toggle.value = true;
			slot.OnChangeValue(toggle);
			Transform speed = Host.Get<GameObject[]>(inven.m_SceneUI, "goStatItem")[3].transform;
			Assert.Equal("42", speed.Find("Label_Stat").GetComponent<UILabel>().text);	// base 40 and Pro Spikes' 2
			inven.m_SceneUI.OnClickEquip();
			Host.Pump(() => parts.GetEquipItemUIDList().Contains(243));
			Assert.True(parts.GetItemList(ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES, out var listed));
			Assert.Equal(new[] { 242 }, listed.Select(p => p.nY));
			Assert.DoesNotContain(242, parts.GetEquipItemUIDList());
			void Worn()
			{
				Assert.Equal(243u, Character(lm).GetCurrentCharacterData().nPartsUID[(int)E_PROMOTION_PARTS.ePP_SHOES]);
				Assert.Equal(2, Character(lm).GetTotalAddStat(PLAYERCARD_ADD_STAT.C_SPEED));
			}
			Worn();
			Host.Go<PromotionMainSceneManager>(inven.m_SceneUI.OnClickExitInventory, "PromotionMainScene");
			parts.Clear();
			Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
			Host.Pump(() => parts.GetEquipItemUIDList().Contains(243));
			Worn();
		}
		finally { Host.End(); }
	}

	// A pitcher's training whose table row names a special motion (recovery) hands it when it completes, here at once
	// for its star (the main scene's gain popup shows it), into the parts the inventory lists; done again, it hands none.
	[Fact]
	public void TrainingHandsItsSpecialMotionOnce()
	{
		s_LevelManager lm = Host.Boot("parts-training-test");
		try
		{
			PromotionMainSceneManager main = Made(lm, 4);
			PromotionInfo info = lm.m_GameDataStorage.m_PromotionInfo;
			UILabel gained = Host.Get<UILabel>(main, "MotionGainPopup_Name");
			int recovery = (int)PLAYERCARD_ADD_STAT.C_RECOVERY;
			void Train()	// the recovery training started from the list and completed at once
			{
				PromotionTrainingElement[] Elements() { return GameObject.Find("TrainingPopup_Grid").GetComponentsInChildren<PromotionTrainingElement>(); }
				PromotionTrainingElement[] old = Elements();
				main.Button_TrainingPopup_Open();
				Host.Pump(() => Elements().Length > 0 && Array.TrueForAll(Elements(), e => Array.IndexOf(old, e) < 0));
				PromotionTrainingElement element = Array.Find(Elements(), e => e.nType == recovery);
				UIToggle toggle = Host.Get<UIToggle>(element, "Element_Toggle");
				toggle.value = true;
				element.Button_ClickElement(toggle);
				main.Button_TrainingPopup_Ok();
				main.TrainingPopup_Ok();
				Host.Pump(() => info.btTraningType == recovery);
				main.TrainingImmediateCompleteOk();
				Host.Pump(() => info.btTraningType == 0);
			}
			Train();
			Assert.Equal("Special Pitcher Motion", gained.text);
			gained.text = "";
			Train();
			Assert.Equal("", gained.text);
			PromotionItem parts = lm.m_MyItemManager.m_PromotionItem;
			Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
			Host.Pump(() => parts.GetItemList(ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION, out _));
			Assert.True(parts.GetItemList(ItemInfo.E_EFFECT_CATEGORY.E_PARTS_PTICHER_MOTION, out var motions));
			Assert.Equal(new[] { 1011 }, motions.Select(p => p.nY));
		}
		finally { Host.End(); }
	}

	// A new character of a slot (by default a batter made with Spikes 2), with a product of the shop's promotion page
	// bought: the inventory, with the list of a kind of part open.
	static PromotionInventoryScene Bought(s_LevelManager lm, uint product, E_PROMOTION_SET_LIST list, int slot = 1, Action<PromotionCreateSceneUI> choose = null)
	{
		Made(lm, slot, choose ?? (ui => ui.SetChangeValue(E_PROMOTION_SET_LIST.ePSL_SHOES, Offered(ui, E_PROMOTION_SET_LIST.ePSL_SHOES, 1))));
		Host.Buy(Host.Push<ShopSceneManager>(lm, GameScene.ShopScene), product, 0);
		Host.Pump(() => GameUI.s_IsActive_CommonPopup);
		PromotionInventoryScene inven = Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
		Host.Pump(() => lm.m_MyItemManager.m_PromotionItem.GetEquipItemUIDList().Length > 0);
		inven.m_SceneUI.SelectItem(list);
		return inven;
	}

	// The open list's first part picked: shown on the inventory's model, its stats against the part worn.
	static void Pick(PromotionInventoryScene inven)
	{
		PromotionInventoryItemSlot slot = inven.m_SceneUI.goItemListPopup.FindItemSlot(0);
		UIToggle toggle = slot.GetComponent<UIToggle>();
		toggle.value = true;
		slot.OnChangeValue(toggle);
	}

	static uint ModelShoes(PromotionInventoryScene inven) { return inven.m_SceneUI.m_CurrCharacterData.nPartsUID[(int)E_PROMOTION_PARTS.ePP_SHOES]; }

	// Pro Spikes picked and put on are what the inventory's model wears, also once the list has closed.
	[Fact]
	public void PartPutOnIsWornByTheInventorysModel()
	{
		s_LevelManager lm = Host.Boot("parts-model-test");
		try
		{
			PromotionInventoryScene inven = Bought(lm, 3300063, E_PROMOTION_SET_LIST.ePSL_SHOES);
			Pick(inven);
			inven.m_SceneUI.OnClickEquip();
			Host.Pump(() => lm.m_MyItemManager.m_PromotionItem.GetEquipItemUIDList().Contains(243));
			Assert.Equal(243u, ModelShoes(inven));
			inven.m_SceneUI.goItemListPopup.ShowWindow(false);
			Assert.Equal(243u, ModelShoes(inven));
		}
		finally { Host.End(); }
	}

	// Pro Spikes asked to go on twice before the answer: the first is put on, the second refused (already worn). The
	// refusal is not taken as put on: Spikes 2 picked afterwards goes back to Pro Spikes when the list closes.
	[Fact]
	public void PartTheServerRefusesIsNotTakenAsPutOn()
	{
		s_LevelManager lm = Host.Boot("parts-refused-test");
		try
		{
			PromotionInventoryScene inven = Bought(lm, 3300063, E_PROMOTION_SET_LIST.ePSL_SHOES);
			PromotionItem parts = lm.m_MyItemManager.m_PromotionItem;
			Assert.True(parts.GetItemList(ItemInfo.E_EFFECT_CATEGORY.E_PARTS_SHOES, out var listed));
			uint pro = (uint)listed.First(p => p.nY == 243).nX;
			inven.REQ_PROMOTION_ITEM_EQUIP(pro);
			inven.REQ_PROMOTION_ITEM_EQUIP(pro);
			int frames = 0;
			Host.Pump(() => parts.GetEquipItemUIDList().Contains(243) && ++frames > 20);	// both answers in
			Pick(inven);
			Assert.Equal(242u, ModelShoes(inven));
			inven.m_SceneUI.goItemListPopup.ShowWindow(false);
			Assert.Equal(243u, ModelShoes(inven));
		}
		finally { Host.End(); }
	}

	// A pitcher made with Glove L2 (defence 1) puts on Pro Glove L (defence 3, control 3); Glove L2 picked then shows the
	// control it lacks as lost (43 less 3), though Pro Glove L's first stat, defence, is one Glove L2 has.
	[Fact]
	public void PartPickedShowsEachStatOfThePartWornItLacksAsLost()
	{
		s_LevelManager lm = Host.Boot("parts-lost-test");
		try
		{
			PromotionInventoryScene inven = Bought(lm, 3300062, E_PROMOTION_SET_LIST.ePSL_GLOVE, 4, ui => ui.SetChangeValue(E_PROMOTION_SET_LIST.ePSL_GLOVE, Offered(ui, E_PROMOTION_SET_LIST.ePSL_GLOVE, 1)));
			Pick(inven);
			inven.m_SceneUI.OnClickEquip();
			Host.Pump(() => lm.m_MyItemManager.m_PromotionItem.GetEquipItemUIDList().Contains(2023));
			Pick(inven);
			UILabel control = Host.Get<GameObject[]>(inven.m_SceneUI, "goStatItem")[0].transform.Find("Label_Stat").GetComponent<UILabel>();
			Assert.Equal("40", control.text);
		}
		finally { Host.End(); }
	}

	// A batter wearing the creation's Glove L1 (control, no batter's stat) picks Pro Glove L (defence 3, control 3): the
	// defence only Pro Glove L has shows as a gain (40 and 3).
	[Fact]
	public void PartPickedShowsEachStatThePartWornLacksAsAGain()
	{
		s_LevelManager lm = Host.Boot("parts-gain-test");
		try
		{
			PromotionInventoryScene inven = Bought(lm, 3300062, E_PROMOTION_SET_LIST.ePSL_GLOVE);
			Assert.Contains(2021, lm.m_MyItemManager.m_PromotionItem.GetEquipItemUIDList());
			Pick(inven);
			UILabel defence = Host.Get<GameObject[]>(inven.m_SceneUI, "goStatItem")[5].transform.Find("Label_Stat").GetComponent<UILabel>();
			Assert.Equal("43", defence.text);
		}
		finally { Host.End(); }
	}

	// A pitcher's recovery trained (so it differs from mental): in the inventory a part's recovery and mental go to the
	// rows that show the character's recovery and mental.
	[Fact]
	public void PitchersRecoveryAndMentalGoToTheirOwnRows()
	{
		s_LevelManager lm = Host.Boot("parts-rows-test");
		try
		{
			PromotionMainSceneManager main = Made(lm, 4);
			PromotionInfo info = lm.m_GameDataStorage.m_PromotionInfo;
			main.Button_TrainingPopup_Open();
			Host.Pump(() => GameObject.Find("TrainingPopup_Grid").GetComponentsInChildren<PromotionTrainingElement>().Length > 0);
			PromotionTrainingElement element = Array.Find(GameObject.Find("TrainingPopup_Grid").GetComponentsInChildren<PromotionTrainingElement>(), e => e.nType == (int)PLAYERCARD_ADD_STAT.C_RECOVERY);
			UIToggle toggle = Host.Get<UIToggle>(element, "Element_Toggle");
			toggle.value = true;
			element.Button_ClickElement(toggle);
			main.Button_TrainingPopup_Ok();
			main.TrainingPopup_Ok();
			Host.Pump(() => info.btTraningType == (int)PLAYERCARD_ADD_STAT.C_RECOVERY);
			main.TrainingImmediateCompleteOk();
			Host.Pump(() => info.btTraningType == 0);
			int recovery = Character(lm).GetPlayerStat(PLAYERCARD_ADD_STAT.C_RECOVERY), mental = Character(lm).GetPlayerStat(PLAYERCARD_ADD_STAT.C_MENTAL);
			Assert.NotEqual(recovery, mental);
			PromotionInventoryScene inven = Host.Push<PromotionInventoryScene>(lm, GameScene.PromotionInventoryScene);
			Host.Pump(() => lm.m_MyItemManager.m_PromotionItem.GetEquipItemUIDList().Length > 0);
			GameObject[] rows = Host.Get<GameObject[]>(inven.m_SceneUI, "goStatItem");
			string Row(ItemStat.E_STAT_CATEGORY stat) { return rows[inven.m_SceneUI.GetStatType(false, stat)].transform.Find("Label_Stat").GetComponent<UILabel>().text; }
			Assert.Equal((recovery.ToString(), mental.ToString()), (Row(ItemStat.E_STAT_CATEGORY.E_PROMOTION_RECOVERY), Row(ItemStat.E_STAT_CATEGORY.E_PROMOTION_MENTAL)));
		}
		finally { Host.End(); }
	}

	// A part's level-of-detail meshes, one material each: a texture set by the name of the second goes on its material.
	[Fact]
	public void TextureSetOnAPartsSecondMeshGoesOnItsMaterial()
	{
		Host.Reset();
		PartsObject part = new PartsObject();
		part.Initilaize(2);
		SkinnedMeshRenderer[] meshes = new SkinnedMeshRenderer[2];
		for (int i = 0; i < 2; i++)
		{
			meshes[i] = new GameObject("Glove_LOD" + i).AddComponent<SkinnedMeshRenderer>();
			meshes[i].sharedMaterials = new[] { new Material(Shader.Find("Diffuse")) };
			part.SetObject(i, meshes[i].gameObject);
		}
		Texture texture = new Texture2D(4, 4);
		part.SetTexture("Glove_LOD1", texture);
		Assert.Same(texture, meshes[1].material.GetTexture("_MainTex"));
		Assert.Null(meshes[0].material.GetTexture("_MainTex"));
	}
}
