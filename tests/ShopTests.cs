/*
 * Checks the in-app shop: the labels of a pack, the rewarded ad pack, special offers and bought
 * in-apps, and their effects on gold, gems, saved totals, analytics and InfoFeedback. Flags on
 * AndroidActivity and AndroidStore decide whether an ad counts as watched and whether a purchase
 * counts as paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	private CatCustomizationScene room { get { return (CatCustomizationScene)stage.scene; } }

	private InfoFeedback feedback { get { return InfoFeedback.Instance; } }

	[Fact]
	public void TheShopShowsThePacksAndAnAdGrantsNothingUntilWatched()
	{
		PrefsKeysMain.setGold(300);
		open(SceneManager.catCustomization);
		stage.Run("wait 1.1");
		stage.Run("openShop");
		InAppGUIController shop = room.gui.elements.inAppsGUI;
		Assert.True(shop.GetComponent<PanelAnimationInfo>().shown);
		// Passing true lets GetComponentsInChildren also find packs on inactive objects. InApp_1
		// shows 15 gems, 8000 gold and an ad-based cost text.
		InAppData pack = shop.GetComponentsInChildren<InAppData>(true).Single(p => p.Type == InAppValues.InAppType.InApp_1);
		Assert.Equal("15", pack.InAppGUI.Gems.text);
		Assert.Equal("8000", pack.InAppGUI.Gold.text);
		Assert.Equal("看广告免费获得", pack.InAppGUI.Cost.text);
		Assert.Equal("300", shop.GetComponent<InAppController>().Gold.text);

		// With no watched ad, InApp_3 sends 200 to AndroidActivity and shows the loading bar but
		// grants no gold. The bar is gone 8 s later.
		stage.Run("InApp_3");
		Assert.Equal("200", AndroidActivity.calls.Last());
		Assert.True(feedback.loadingBar.shown);
		Assert.Equal(300, PrefsKeysMain.getGold());
		stage.Run("wait 8");
		Assert.False(feedback.loadingBar.shown);
	}

	[Fact]
	public void AWatchedAdGrantsItsPack()
	{
		open(SceneManager.catCustomization);
		// With the ad watched, the same pack grants 75000 gold, counts it as bought, turns ads off
		// and logs a gold source event.
		AndroidActivity.rewardedAdWatched = true;
		PrefsKeysMain.setAdsEnabled(true);
		stage.Run("InApp_3");
		Assert.Equal(75000, PrefsKeysMain.getGold());
		Assert.False(PrefsKeysMain.getAdsEnabled());
		Assert.Equal(75000, PrefsKeysMain.getTotalGoldBought());
		Assert.Equal("purchase success 75000", feedback.feedbackText.text + " " + feedback.goldLabel.text);
		Assert.Equal("Resource Source Gold 75000 Purchase gold_pack_10_dog", lastEvent("Resource"));
		// After 1.2 s the shop's gold label shows the new 75000.
		stage.Run("wait 1.2");
		Assert.Equal("75000", room.gui.elements.inAppsGUI.GetComponent<InAppController>().Gold.text);
	}

	[Fact]
	public void ASpecialOfferGrantsItsOwnGemsAndGoldWithTheFirstInappGift()
	{
		open(SceneManager.catCustomization);
		// With purchases paid, the offer buys mixed_pack_2_dog and grants exactly the 40 gems and
		// 9000 gold passed in. As the first in-app, it also shows the first in-app gift.
		AndroidStore.purchasesPaid = true;
		InAppController.specialOfferInAppBuy(40, 9000, true);
		Assert.Equal("purchase mixed_pack_2_dog", AndroidStore.calls.Last());
		Assert.Equal(40, PrefsKeysMain.getGems());
		Assert.Equal(9000, PrefsKeysMain.getGold());
		Assert.Equal(40, PrefsKeysMain.getTotalGemsBought());
		Assert.True(PrefsKeysMain.getInappSpecialOfferBought(false));
		Assert.True(feedback.firstInappGift.shown);
	}

	[Fact]
	public void ABoughtInappIsRecordedWithItsValue()
	{
		PrefsKeysMain.setGems(3);
		open(SceneManager.catCustomization);
		// The HUD is built while inactive so both labels are set before its component first runs.
		GameObject hud = new GameObject("GameplayResources");
		hud.SetActive(false);
		GameplayResources resources = hud.AddComponent<GameplayResources>();
		resources.goldLabel = hud.AddComponent<UILabel>();
		resources.gemsLabel = new GameObject("Gems").AddComponent<UILabel>();
		hud.SetActive(true);
		// Buying InApp_2 twice raises gems from 3 to 153, 75 each. The count becomes 2, the last
		// value 4.99 and the total 9.98, yet FirstInapp is logged once while cloud save runs
		// twice.
		InAppController.InApp_Bought(InAppValues.InApp_2_Key);
		InAppController.InApp_Bought(InAppValues.InApp_2_Key);
		Assert.Equal("153", resources.gemsLabel.text);
		Assert.Equal(2, PrefsKeysMain.getInapsBought());
		Assert.Equal(4.99f, PrefsKeysMain.getLastInappValue(0f));
		Assert.Equal(9.98f, PrefsKeysMain.getInapsValue(0f), 3);
		Assert.Equal(153, PrefsKeysMain.getGems());
		Assert.Single(GameAnalyticsSDK.GameAnalytics.events, e => e.StartsWith("Design FirstInapp:Unverified:gem_pack_5_dog"));
		Assert.Equal(2, CloudSave.saved.Count);
	}

	[Fact]
	public void AnUnpaidPurchaseTakesNoMoney()
	{
		open(SceneManager.catCustomization);
		// With payment off, the purchase shows the no-money-taken message and grants no gems.
		InAppController.specialOfferInAppBuy(40, 9000, false);
		Assert.Equal("no money was taken from your account", feedback.feedbackText.text);
		Assert.True(feedback.feedbackPanel.shown);
		Assert.Equal(0, PrefsKeysMain.getGems());
	}
}
