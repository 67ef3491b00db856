/*
 * Runs the level selection screen with its day and night level sets, the unlock popup and the
 * in-app shop. Start translates level names, decides whether to show the night mode tip, and opens
 * in night mode when the active level is a night level. Choosing a level either loads it or shows
 * what unlocks it. Opening a popup disables the shop and back buttons and hides the level buttons,
 * and each close method turns them back on. dayMode decides which button set animateLevelButtons
 * shows.
 */
using UnityEngine;

public class ChooseLevelController : MonoBehaviour
{
	public PanelAnimationInfo backgroundAnimation;

	public UITexture backgroundTexture;

	public Color nightColorTint;

	public PanelAnimationInfo[] DayLevelsAnimation;

	public PanelAnimationInfo[] NightLevelsAnimation;

	public PanelAnimationInfo shopButtonAnimation;

	public PanelAnimationInfo backButtonAnimation;

	public UnlockLevelPopup unlockLevelPopup;

	public InAppGUIController inAppController;

	private UITexture currentLevelTexture;

	public UISprite dayModeIcon;

	public UISprite nightModeIcon;

	private bool dayMode = true;

	public PanelAnimationInfo gameModeAnimation;

	public PanelAnimationInfo switchModeTip;

	public TweenScale switchModeButtonPulse;

	/// <summary>
	/// Set once any night level has been reached, and used to skip the night-unlock analytics
	/// event.
	/// </summary>
	private bool startedFirstNightModeLevel;

	/// <summary>
	/// False only while the first-time night mode tip is on screen.
	/// </summary>
	private bool switchModePressed = true;

	private void Start()
	{
		bool otherNightLevelUnlocked = false;
		// Levels numbered 1000 and up are night levels; otherNightLevelUnlocked is set if any
		// unlocked night level exists besides house 1000 part 0.
		for (int i = 0; i < Levels.Instance.levels.Count; i++)
		{
			if (Levels.Instance.levels[i].levelParams.number >= 1000 && Levels.Instance.levels[i].levelPrefs.unlocked && (Levels.Instance.levels[i].levelParams.number != 1000 || Levels.Instance.levels[i].levelParams.type != PrefsKeys.LevelType.House || Levels.Instance.levels[i].levelParams.partNumber != 0))
			{
				otherNightLevelUnlocked = true;
				break;
			}
		}
		for (int j = 0; j < Levels.Instance.levels.Count; j++)
		{
			// Display names are replaced in place with the translation from languageMap. A name
			// with no entry is kept and logged.
			string key = Levels.Instance.levels[j].displayName;
			if (MonoSingleton<CallAndroidHelper>.instance.languageMap.ContainsKey(key))
			{
				Levels.Instance.levels[j].displayName = MonoSingleton<CallAndroidHelper>.instance.languageMap[key];
			}
			else
			{
				Debug.Log("==leveName:" + Levels.Instance.levels[j].displayName);
			}
		}
		LevelData levelData = Levels.Instance.getLevelData(new LevelParams(PrefsKeys.LevelType.House, 1000, 0));
		if (levelData.levelPrefs.unlocked)
		{
			// The tip, pulse and analytics event appear only when house 1000 part 0 is unlocked
			// but unplayed and no other night level is unlocked.
			if (!levelData.levelPrefs.played && !otherNightLevelUnlocked)
			{
				switchModePressed = false;
				switchModeTip.Animate(true);
				dayMode = true;
				animateLevelButtons(true);
				switchModeButtonPulse.enabled = true;
				AnalyticsTutorials.nightModeUnlockedChooseLevelOpen();
			}
			else
			{
				startedFirstNightModeLevel = true;
				dayMode = true;
				animateLevelButtons(true);
				switchModeButtonPulse.enabled = false;
			}
			// switchMode flips dayMode, so it is set to true first to make sure the screen ends up
			// in night mode.
			if (Levels.Instance.getActiveLevel().number >= 1000)
			{
				startedFirstNightModeLevel = true;
				dayMode = true;
				switchMode();
			}
			gameModeAnimation.Animate(true);
		}
		else
		{
			dayMode = true;
			animateLevelButtons(true);
			switchModeButtonPulse.enabled = false;
		}
	}

	public void chooseLevel(LevelParams level)
	{
		LevelPrefs levelPrefs = Levels.Instance.getLevelPrefs(level);
		if (levelPrefs.unlocked)
		{
			LevelData levelData = Levels.Instance.getLevelData(new LevelParams(PrefsKeys.LevelType.House, 1000, 0));
			if (!startedFirstNightModeLevel && levelData.levelPrefs.unlocked)
			{
				AnalyticsTutorials.nightModeUnlockedNightLevelOpened(level);
			}
			// Clears the forced character upgrade state (false and an index of -1) before loading
			// any level chosen here.
			PrefsKeys.setForceingCharacterUpgrade(false);
			PrefsKeys.setCharacterForceToBuyIndex(-1);
			startSelectedLevel(level);
		}
		else
		{
			shopButtonAnimation.enableCollider(false);
			backButtonAnimation.enableCollider(false);
			backgroundAnimation.Animate(true);
			LevelUnlockRequirments result;
			Levels.Instance.findUnlockRequirements(level, out result);
			// The popup shows which level and how many stars unlock the chosen one.
			unlockLevelPopup.showLockedDoorPopup(level, result.level, result.stars);
		}
	}

	public void buyCurrentLevel(int gemCost, LevelParams levelToUnlock)
	{
		// Needs at least gemCost gems: for example, 30 gems against a cost of 50 opens the shop
		// instead.
		if (PrefsKeysMain.getGems() >= gemCost)
		{
			PrefsKeysMain.addGems(-gemCost);
			LevelUnlockController.unlockLevel(gemCost, levelToUnlock);
			Levels.Instance.loadLevel(levelToUnlock, true, false);
		}
		else
		{
			showShop();
		}
	}

	public void closeUnlockLevelPopup()
	{
		backgroundAnimation.Animate(false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
		unlockLevelPopup.hideLockedDoorPopup();
	}

	public void closeLevelInfo()
	{
		backgroundAnimation.Animate(false);
		animateLevelButtons(true);
		currentLevelTexture.enabled = false;
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}

	public void showShop()
	{
		actualShopShow();
	}

	public void actualShopShow()
	{
		inAppController.showPopup(true);
		backgroundAnimation.Animate(true);
		animateLevelButtons(false);
		shopButtonAnimation.enableCollider(false);
		backButtonAnimation.enableCollider(false);
	}

	public void closeShop()
	{
		inAppController.showPopup(false);
		backgroundAnimation.Animate(false);
		animateLevelButtons(true);
		shopButtonAnimation.enableCollider(true);
		backButtonAnimation.enableCollider(true);
	}

	private void animateLevelButtons(bool show)
	{
		// Only the current mode's buttons receive show; the other mode's buttons are always
		// hidden, so passing false hides both sets.
		for (int i = 0; i < DayLevelsAnimation.Length; i++)
		{
			if (dayMode)
			{
				DayLevelsAnimation[i].Animate(show);
			}
			else
			{
				DayLevelsAnimation[i].Animate(false);
			}
		}
		for (int j = 0; j < NightLevelsAnimation.Length; j++)
		{
			if (dayMode)
			{
				NightLevelsAnimation[j].Animate(false);
			}
			else
			{
				NightLevelsAnimation[j].Animate(show);
			}
		}
	}

	public void startSelectedLevel(LevelParams level)
	{
		if (PrefsKeys.getcollectLevelLaunchedAfterTimeToUpgrade())
		{
			// The upgrade analytics event is sent once, for the first level started while the flag
			// is set, and the flag is then cleared.
			AnalyticsTutorials.timeToUpgradeLevelOpenedAfter(2, MainCharacters.Instance.characters[PrefsKeys.getSelectedStuff(PrefsKeys.StuffType.Character)].displayName, level);
			PrefsKeys.setCollectLevelLaunchedAfterTimeToUpgrade(false);
		}
		Levels.Instance.loadLevel(level, true, false);
	}

	public void startStreetLevel()
	{
		Levels.Instance.loadLevel(new LevelParams(PrefsKeys.LevelType.Map, 0, 0), true, false);
	}

	public void backToCatCustomization()
	{
		Application.LoadLevel(SceneManager.catCustomization);
	}

	public void switchMode()
	{
		dayMode = !dayMode;
		if (dayMode)
		{
			backgroundTexture.color = Color.white;
			dayModeIcon.enabled = true;
			nightModeIcon.enabled = false;
		}
		else
		{
			backgroundTexture.color = nightColorTint;
			dayModeIcon.enabled = false;
			nightModeIcon.enabled = true;
		}
		animateLevelButtons(true);
		if (!switchModePressed)
		{
			switchModePressed = true;
			switchModeTip.Animate(false);
			switchModeButtonPulse.enabled = false;
			AnalyticsTutorials.nightModeUnlockedNightButtonClicked();
		}
	}

	/// <summary>
	/// An unlocked level is loaded directly with the third loadLevel argument true. Otherwise the
	/// search moves back along its unlock requirements.
	/// </summary>
	public void getTimeChallengeForThisLevel(LevelParams levelRequired)
	{
		if (Levels.Instance.getLevelPrefs(levelRequired).unlocked)
		{
			Levels.Instance.loadLevel(levelRequired, true, true);
		}
		else
		{
			findTimeChallengeForThisLevel(levelRequired, 18);
		}
	}

	/// <summary>
	/// Follows the unlock-requirement chain until it finds an unlocked level and loads that one.
	/// For example, if A needs B, B needs C and C is unlocked, C is loaded. With 18 as the start
	/// value, at most 19 levels are checked, and nothing loads if none of them is unlocked.
	/// </summary>
	private void findTimeChallengeForThisLevel(LevelParams levelRequired, int maxRecursions)
	{
		if (maxRecursions >= 0)
		{
			LevelUnlockRequirments result;
			Levels.Instance.findUnlockRequirements(levelRequired, out result);
			if (Levels.Instance.getLevelPrefs(result.level).unlocked)
			{
				Levels.Instance.loadLevel(result.level, true, true);
				maxRecursions = 0;
				return;
			}
			maxRecursions--;
			findTimeChallengeForThisLevel(result.level, maxRecursions);
		}
	}
}
