/*
 * Exercises buying in the dressing room: prices in gold or gems, what a failed purchase leaves
 * untouched, the forced character upgrade stored in PrefsKeys, and where the play, back and mode
 * buttons lead. Each test seeds saved values before openRoom, because the scene acts on them as it
 * opens. It then presses buttons by name through stage.Run and checks saved values, analytics
 * events and the loaded scene.
 */
using UnityEngine;
using Xunit;

public class DressingRoomPurchaseTests : GameTest
{
	/// <summary>
	/// Casts the current scene, so it is valid only after openRoom has loaded the dressing room.
	/// </summary>
	private CatCustomizationScene room { get { return (CatCustomizationScene)stage.scene; } }

	/// <summary>
	/// Lets 0.2 seconds of game time pass after opening, before any button is pressed.
	/// </summary>
	private void openRoom()
	{
		open(SceneManager.catCustomization);
		stage.Run("wait 0.2");
	}

	[Fact]
	public void BuyingTakesThePriceAndKeepsTheCharacter()
	{
		// Rex, one step from the first character, costs 500 gold, so 5000 leaves 4500, all counted
		// under the Character category.
		PrefsKeysMain.setGold(5000);
		openRoom();
		stage.Run("changeItemNext");
		stage.Run("buyCurrentItem");

		Assert.Equal(4500, PrefsKeysMain.getGold());
		Assert.Equal(500, PrefsKeysMain.getTotalGoldSpentDetailed(PrefsKeysMain.PurchaseCategory.Character));
		Assert.Equal("Design BuyItem:character:Rex", lastEvent("Design BuyItem"));
		Assert.Equal("Resource Sink Gold 500 character Rex", lastEvent("Resource"));
		// The purchase also reports all_characters with 50 through Social and makes exactly one
		// cloud save.
		Assert.Equal("all_characters 50", Social.reported[0]);
		Assert.Single(CloudSave.saved);

		// Reloading the scene shows the unlocked and purchased flags were saved, not just held by
		// the old scene.
		stage.Run("Application.LoadLevel CatCustomization");
		Assert.True(MainCharacters.Instance.characters[1].prefsParams.unlocked);
		Assert.True(MainCharacters.Instance.characters[1].prefsParams.purchased);
	}

	[Fact]
	public void TooLittleMoneyOpensTheShopAndChargesNothing()
	{
		// Two steps forward reach the character priced 50 gems. With 5000 gold and no gems it
		// cannot be paid for.
		PrefsKeysMain.setGold(5000);
		openRoom();
		stage.Run("changeItemNext");
		stage.Run("changeItemNext");
		// Pressing the locked model asks whether to buy it. Answering yes with too few gems opens
		// the in-app shop and charges nothing.
		stage.Run("CatModelPressed");
		Assert.True(room.gui.WouldYouLikeToBuyPanelAnimation.shown);
		stage.Run("BuyCatYesPressed");

		Assert.True(room.gui.elements.inAppsGUI.GetComponent<PanelAnimationInfo>().shown);
		Assert.Equal(5000, PrefsKeysMain.getGold());
		Assert.Equal(0, PrefsKeysMain.getGems());
		Assert.False(MainCharacters.Instance.characters[2].prefsParams.unlocked);
		Assert.Null(lastEvent("Design BuyItem"));
	}

	[Fact]
	public void GemsArePreferredWhenAnItemHasBothPrices()
	{
		// Gives the first hat a gem price of 5. The finally block restores 0 even if an assertion
		// fails.
		StuffSingleton.Instance.hats[0].gems = 5;
		try
		{
			PrefsKeysMain.setGold(1000);
			PrefsKeysMain.setGems(8);
			openRoom();
			stage.Run("radioButtonChooseHat");
			stage.Run("changeItemNext");
			stage.Run("buyCurrentItem");
			// Gold stays at 1000 and 8 gems drop by 5 to 3, so the gem price was the one charged.
			Assert.Equal(1000, PrefsKeysMain.getGold());
			Assert.Equal(3, PrefsKeysMain.getGems());
			Assert.True(StuffSingleton.Instance.hats[0].prefsParams.purchased);
		}
		finally
		{
			StuffSingleton.Instance.hats[0].gems = 0;
		}
	}

	[Fact]
	public void ForcedUpgradeGrantsThePriceOnceThenBuysAndPlays()
	{
		// Forces an upgrade to character 1 with the first level already played.
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(1);
		PrefsKeys.setLevelKeyBool(Levels.Instance.firstLevelParams, PrefsKeys.LevelKey.Played, true);
		openRoom();
		// The room opens on the forced character, offers its 500 gold price in a panel and pulses
		// the buy button.
		Assert.Equal(1, room.shownCharacter.characterNumber);
		Assert.True(room.gui.elements.forceUpgradeAddMoneyPanel.shown);
		Assert.Equal("500", room.gui.elements.addedGoldLabel.text);
		Assert.True(room.gui.elements.buyButtonPulse.enabled);

		// The button is pressed twice, yet gold ends at 500 and one sound plays, so the money is
		// granted only once.
		stage.Run("addMoneyForFirstForceBuy");
		stage.Run("addMoneyForFirstForceBuy");
		Assert.Equal(500, PrefsKeysMain.getGold());
		Assert.Single(SoundManager.Instance.sfx.played);

		// Buying spends the granted 500, resets the forced index to -1, selects character 1 and
		// loads House0.
		stage.Run("buyCurrentItem");
		Assert.Equal(0, PrefsKeysMain.getGold());
		Assert.False(PrefsKeys.getForceingCharacterUpgrade());
		Assert.Equal(-1, PrefsKeys.getCharacterForceToBuyIndex());
		Assert.Equal("House0", Application.loadedLevelName);
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character));
	}

	[Fact]
	public void SecondForcedUpgradeMarksTheTimeToUpgradeShownAndALaunchAfterIt()
	{
		// For character 2 no money panel is shown. Instead timeToUpgradeShown is stored as 1
		// through SimpleCrypt.
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(2);
		PrefsKeys.setLevelKeyBool(Levels.Instance.firstLevelParams, PrefsKeys.LevelKey.Played, true);
		openRoom();
		Assert.Equal(2, room.shownCharacter.characterNumber);
		Assert.False(room.gui.elements.forceUpgradeAddMoneyPanel.shown);
		Assert.Equal(1, SimpleCrypt.GetInt(PrefsKeys.timeToUpgradeShown));

		// Play then goes to the level picker and sets the flag for a level launched after the
		// upgrade prompt.
		stage.Run("play");
		Assert.True(PrefsKeys.getcollectLevelLaunchedAfterTimeToUpgrade());
		Assert.Equal(SceneManager.chooseLevel, Application.loadedLevelName);
	}

	[Fact]
	public void AForcedUpgradeToAnOwnedDogIsOver()
	{
		// Character 1 is already unlocked, so opening the room ends the forced upgrade and shows
		// no money panel.
		PrefsKeys.setStuffKeyBool(PrefsKeys.StuffType.Character, 1, PrefsKeys.StuffKey.Unlocked, true);
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(1);
		openRoom();
		Assert.False(PrefsKeys.getForceingCharacterUpgrade());
		Assert.False(room.gui.elements.forceUpgradeAddMoneyPanel.shown);
	}

	[Fact]
	public void PlayGoesToTheFirstLevelUntilItWasPlayed()
	{
		// The first level has never been played, so play loads House0 and stores the browsed hat
		// as selection 0.
		openRoom();
		stage.Run("radioButtonChooseHat");
		stage.Run("changeItemNext");
		stage.Run("play");
		Assert.Equal("House0", Application.loadedLevelName);
		Assert.Equal(0, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));

		// Once House0 has been loaded, play goes to the level picker, and in multiplayer mode to
		// multiplayer game select.
		stage.Run("Application.LoadLevel CatCustomization");
		stage.Run("play");
		Assert.Equal(SceneManager.chooseLevel, Application.loadedLevelName);

		GameState.MultiplayerMode = true;
		stage.Run("Application.LoadLevel CatCustomization");
		stage.Run("play");
		Assert.Equal(SceneManager.multiplayerGameSelect, Application.loadedLevelName);
	}

	[Fact]
	public void BackToMenuSavesOnlyOwnedItems()
	{
		// backToMenu keeps the saved collar 1 but stores -1 for the hat that was only browsed to.
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Collar, 1);
		openRoom();
		stage.Run("radioButtonChooseHat");
		stage.Run("changeItemNext");
		stage.Run("backToMenu");
		Assert.Equal(SceneManager.mainMenu, Application.loadedLevelName);
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
		Assert.Equal(1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Collar));
	}

	[Fact]
	public void TakeEverythingOffClearsTheAccessories()
	{
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Hat, 1);
		PrefsKeys.setSelectedStuff(PrefsKeys.StuffType.Shoes, 0);
		openRoom();
		Assert.Same(room.shownCharacter.getStats().hatGrip, Object.FindObjectsOfType<StuffCustomizationInitializer>()[1].transform.parent);
		// After takeEverythingOff and play, the hat and shoes selections are both stored as -1.
		stage.Run("takeEverythingOff");
		stage.Run("play");
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Hat));
		Assert.Equal(-1, PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Shoes));
	}

	[Fact]
	public void MultiplayerModeConnectsAndClearsTheForcedUpgrade()
	{
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(2);
		openRoom();
		// Choosing multiplayer while an upgrade is forced drops the upgrade, sends one Photon
		// connect request and opens multiplayer game select.
		stage.Run("chooseGameModeMultiplayerPressed");
		Assert.Equal("none 1.0", ExitGames.Client.Photon.PhotonNetwork.connectRequests[0]);
		Assert.True(GameState.MultiplayerMode);
		Assert.False(PrefsKeys.getForceingCharacterUpgrade());
		Assert.Equal(SceneManager.multiplayerGameSelect, Application.loadedLevelName);
	}

	[Fact]
	public void SinglePlayerModeAfterAForcedBuyPlaysTheActiveLevel()
	{
		PrefsKeys.setForceingCharacterUpgrade(true);
		PrefsKeys.setCharacterForceToBuyIndex(1);
		// The active level is House 1, so once the forced upgrade is cleared, single player loads
		// House1 rather than House0.
		PrefsKeys.setActiveLevel(new LevelParams(PrefsKeys.LevelType.House, 1, 0));
		openRoom();
		stage.Run("chooseGameModeSinglePlayerPressed");
		Assert.False(PrefsKeys.getForceingCharacterUpgrade());
		Assert.Equal("House1", Application.loadedLevelName);
	}
}
