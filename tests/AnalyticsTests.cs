/*
 * Checks the strings recorded in GameAnalytics.events for item purchases, time challenges, in-app
 * purchases and custom dimensions, and that GameAnalyticsSpawner adds a GameAnalytics object only
 * when none exists. Most tests call GameAnalyticsController directly and compare the whole event
 * list, so each expects that list to start empty. The first test instead drives the dressing room
 * through stage.Run and checks only the last two events.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
	[Fact]
	public void BuyingAnItemSendsItsSinkAndBuyItemEvents()
	{
		// The expected sink event charges 10 gems, so 30 is enough for the purchase to go through.
		PrefsKeysMain.setGems(30);
		open(SceneManager.catCustomization);
		stage.Run("radioButtonChooseGlasses");
		// Two steps forward in the glasses list land on the Monocle, the item the expected events
		// name.
		stage.Run("changeItemNext");
		stage.Run("changeItemNext");
		stage.Run("buyCurrentItem");
		// The sink event comes before the BuyItem event, and TakeLast(2) leaves out anything
		// recorded before the purchase.
		Assert.Equal(new[] { "Resource Sink Gems 10 glasses Monocle", "Design BuyItem:glasses:Monocle" }, GameAnalytics.events.TakeLast(2));
	}

	[Fact]
	public void ATimeChallengeReportsItsProgressionAndGameflow()
	{
		// The expected events show the second argument marks a start and the third a success. The
		// first call reports a succeeded completion with time 120, and the second reports a start
		// with time 0.
		GameAnalyticsController.reportTimeChallenge("House0", false, true, 120);
		GameAnalyticsController.reportTimeChallenge("House0", true, false, 0);
		// Each call yields three events in order: a Progression event, then Gameflow and Gameflow2
		// design events that hold the same parts in a different order.
		Assert.Equal(new[]
		{
			"Progression Complete TimeChallenge House0 120",
			"Design Gameflow:House0:CompletedTC:Succeeded",
			"Design Gameflow2:CompletedTC:Succeeded:House0",
			"Progression Start TimeChallenge House0 0",
			"Design Gameflow:House0:StartedTC",
			"Design Gameflow2:StartedTC:House0",
		}, GameAnalytics.events);
	}

	[Fact]
	public void AnInappsCartNamesTheModeAndWhetherItWasBoughtInAMenu()
	{
		// The loaded scene picks both the Menus or Levels part of the cart and the last part of
		// the design event. ChooseLevel counts as a menu and House0 as a level.
		Application.loadedLevelName = SceneManager.chooseLevel;
		GameAnalyticsController.reportVerifiedInapp(1.99f, "gem_pack_5_dog", "receipt");
		Application.loadedLevelName = "House0";
		// MultiplayerMode turns Single into Multi in both events.
		GameState.MultiplayerMode = true;
		GameAnalyticsController.reportVerifiedInapp(1.99f, "gem_pack_5_dog", "receipt");
		// The business event carries 1.99 as 199 cents, while the design event keeps 1.99.
		Assert.Equal(new[]
		{
			"Business USD 199 Consumable gem_pack_5_dog SingleMenus receipt ",
			"Design VerifiedPurchase:Single:gem_pack_5_dog:ChooseLevel 1.99",
			"Business USD 199 Consumable gem_pack_5_dog MultiLevels receipt ",
			"Design VerifiedPurchase:Multi:gem_pack_5_dog:House0 1.99",
		}, GameAnalytics.events);
	}

	[Fact]
	public void AFreeItemSendsOnlyItsBuyItemEventAndNothingReceivedSendsNothing()
	{
		// With both amounts zero, only BuyItem is sent, with no sink event. Receiving amounts of 0
		// and -5 sends nothing.
		GameAnalyticsController.reportItemBought("Cap", "hat", 0, 0);
		GameAnalyticsController.reportResourcesReceived("Purchase", "none", 0, -5);
		Assert.Equal(new[] { "Design BuyItem:hat:Cap" }, GameAnalytics.events);
	}

	[Fact]
	public void CustomDimensionsSendNoneAsNullAndIgnoreOtherIndexes()
	{
		// Index 2 with no value is sent with an empty value, index 4 is not sent, and index 3
		// sends its value. Between them, the three calls log six setCustomDimension lines.
		GameAnalyticsController.setCustomDimension(2);
		GameAnalyticsController.setCustomDimension(4, "shop");
		GameAnalyticsController.setCustomDimension(3, "night");
		Assert.Equal(new[] { "Dimension02 ", "Dimension03 night" }, GameAnalytics.events);
		Assert.Equal(6, Debug.messages.Count(m => m.StartsWith("Log: setCustomDimension")));
	}

	[Fact]
	public void TheSpawnerAddsTheAnalyticsObjectOnlyWhenNoneExists()
	{
		Engine.buildingPrefabs = true;
		GameObject prefab = new GameObject("GameAnalytics", typeof(GameAnalytics));
		Engine.buildingPrefabs = false;

		spawn(prefab);
		Assert.Single(Object.FindObjectsOfType<GameAnalytics>());
		// A second spawner finds the object the first one added and adds none.
		spawn(prefab);
		Assert.Single(Object.FindObjectsOfType<GameAnalytics>());
	}

	/// <summary>
	/// AddComponent on an inactive object defers Awake and OnEnable until SetActive(true), so obj
	/// is already set when the spawner first runs.
	/// </summary>
	private static void spawn(GameObject prefab)
	{
		GameObject go = new GameObject("Spawner");
		go.SetActive(false);
		go.AddComponent<GameAnalyticsSpawner>().obj = prefab;
		go.SetActive(true);
	}
}
