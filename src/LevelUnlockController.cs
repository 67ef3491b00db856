/// <summary>
/// Opens a level bought for gems, which the caller has taken.
/// </summary>
public static class LevelUnlockController
{
	public static void unlockLevel(int gemCost, LevelParams level)
	{
		Levels.Instance.getLevelPrefs(level).unlocked = true;
		GeneralStatsCounter.Instance.addTotalGemsSpent(gemCost, PrefsKeysMain.PurchaseCategory.Level);
		AnalyticsController.reportBuy("level", level.ToString(), 0, gemCost);
	}
}
