/*
 * Drives the level picker: opening unlocked and locked levels, buying a level with gems, the night
 * mode switch and time challenges. button searches both the day and the night buttons for a level
 * by its string form, such as House2_0. Single throws if no button, or more than one, matches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPickerTests : GameTest
{
	private static readonly LevelParams house1 = new LevelParams(PrefsKeys.LevelType.House, 1, 0);

	private ChooseLevelController picker { get { return ((ChooseLevelScene)stage.scene).controller; } }

	private ChooseLevelData button(string level)
	{
		return picker.DayLevelsAnimation.Concat(picker.NightLevelsAnimation).Select(p => p.GetComponent<ChooseLevelData>())
			.Single(d => d.level.ToString() == level);
	}

	[Fact]
	public void AnUnlockedLevelLoadsAndALockedOneTellsWhatOpensIt()
	{
		open(SceneManager.chooseLevel);
		Assert.True(button("House0_0")._animation.enabled);
		// House 2 is locked and shows the _g icon, while House 1 shows icon_house1 once unlocked
		// below.
		Assert.Equal("icon_house2_g", button("House2_0").levelIcon.spriteName);

		// Choosing a locked level opens the unlock popup naming House 2 and 2 stars, disables the
		// back button's collider and requests no scene load.
		stage.Run("chooseLevel House 2 0");
		Assert.True(picker.unlockLevelPopup.popup.shown);
		Assert.Equal("House 2", picker.unlockLevelPopup.requiredLevelLabel.text);
		Assert.Equal("2", picker.unlockLevelPopup.starsLabel.text);
		Assert.False(picker.backButtonAnimation.GetComponentInChildren<Collider>().enabled);
		Assert.Empty(Application.levelRequests);

		stage.Run("closeUnlockLevelPopup");
		Assert.False(picker.unlockLevelPopup.popup.shown);
		// An unlocked level loads at once, and not as a time challenge.
		stage.Run("chooseLevel House 0 0");
		Assert.Equal("House0", Application.loadedLevelName);
		Assert.False(Levels.Instance.timeChallenge);
	}

	[Fact]
	public void BuyingALevelTakesItsGemsOrOpensTheShop()
	{
		PrefsKeysMain.setGems(5);
		open(SceneManager.chooseLevel);
		// Price 10 for House 1 0: with 5 gems the shop opens and nothing changes. After closing it
		// with 25 gems, 15 remain, House 1 is unlocked and House1 loads.
		stage.Run("buyCurrentLevel 10 House 1 0");
		Assert.True(picker.inAppController.GetComponent<PanelAnimationInfo>().shown);
		Assert.Equal(5, PrefsKeysMain.getGems());
		Assert.False(Levels.Instance.getLevelPrefs(house1).unlocked);
		Assert.Equal(SceneManager.chooseLevel, Application.loadedLevelName);

		stage.Run("closeShop");
		PrefsKeysMain.setGems(25);
		stage.Run("buyCurrentLevel 10 House 1 0");
		Assert.Equal(15, PrefsKeysMain.getGems());
		Assert.Equal("House1", Application.loadedLevelName);
		Assert.True(PrefsKeys.getLevelKeyBool(house1, PrefsKeys.LevelKey.Unlocked));
		open(SceneManager.chooseLevel);
		Assert.Equal("icon_house1", button("House1_0").levelIcon.spriteName);

		// startStreetLevel loads Street and sets the active level to Map 0 0.
		stage.Run("startStreetLevel");
		Assert.Equal("Street", Application.loadedLevelName);
		Assert.Equal(new LevelParams(PrefsKeys.LevelType.Map, 0, 0), Levels.Instance.getActiveLevel());
	}

	[Fact]
	public void TheFirstNightLevelUnlockedLeadsToTheNightButtons()
	{
		// With House 1000 0 unlocked, the picker shows the switch tip, pulses the switch button
		// and logs the tutorial event, while the night buttons stay hidden.
		PrefsKeys.setLevelKeyBool(new LevelParams(PrefsKeys.LevelType.House, 1000, 0), PrefsKeys.LevelKey.Unlocked, true);
		open(SceneManager.chooseLevel);
		Assert.True(picker.switchModeTip.shown);
		Assert.True(picker.switchModeButtonPulse.enabled);
		Assert.Equal("Design Tutorial:NightModeUnlocked:ChooseLevelOpen", lastEvent("Design Tutorial"));
		Assert.All(picker.NightLevelsAnimation, p => Assert.False(p.shown));

		// switchMode swaps which button set is shown, tints the background with nightColorTint and
		// turns off both the tip and the pulse.
		stage.Run("switchMode");
		Assert.All(picker.NightLevelsAnimation, p => Assert.True(p.shown));
		Assert.All(picker.DayLevelsAnimation, p => Assert.False(p.shown));
		Assert.Equal(picker.nightColorTint, picker.backgroundTexture.color);
		Assert.True(picker.nightModeIcon.enabled);
		Assert.False(picker.switchModeTip.shown);
		Assert.False(picker.switchModeButtonPulse.enabled);
	}

	[Fact]
	public void ATimeChallengeOnALockedLevelStartsTheNearestUnlockedOneBeforeIt()
	{
		// Only House 1 is unlocked, so a time challenge asked for on House 1001 starts House1 with
		// the time challenge flag set.
		PrefsKeys.setLevelKeyBool(house1, PrefsKeys.LevelKey.Unlocked, true);
		open(SceneManager.chooseLevel);
		stage.Run("getTimeChallengeForThisLevel House 1001 0");
		Assert.Equal("House1", Application.loadedLevelName);
		Assert.True(Levels.Instance.timeChallenge);
	}
}
