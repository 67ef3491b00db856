using GameAnalyticsSDK;

/// <summary>
/// Design events for the steps of the game's tutorials: the forced upgrade ("time to
/// upgrade") and the unlocking of night mode.
/// </summary>
public static class AnalyticsTutorials
{
	private static void report(string step)
	{
		GameAnalytics.NewDesignEvent("Tutorial:" + step);
	}

	public static void timeToUpgradeCustomisationOpened(int index)
	{
		report("TimeToUpgrade" + index + ":CustomisationOpened");
	}

	public static void timeToUpgradeBoughtCharacter(int index, string characterName)
	{
		report("TimeToUpgrade" + index + ":BoughtCharacter:" + characterName);
	}

	public static void timeToUpgradeLevelOpenedAfter(int index, string characterName, LevelParams level)
	{
		report("TimeToUpgrade" + index + ":LevelOpenedAfter:" + characterName + ":" + level);
	}

	public static void nightModeUnlockedChooseLevelOpen()
	{
		report("NightModeUnlocked:ChooseLevelOpen");
	}

	public static void nightModeUnlockedNightButtonClicked()
	{
		report("NightModeUnlocked:NightButtonClicked");
	}

	public static void nightModeUnlockedNightLevelOpened(LevelParams level)
	{
		report("NightModeUnlocked:NightLevelOpened:" + level);
	}
}
