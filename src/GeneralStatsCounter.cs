/// <summary>
/// Counts the resources bought and spent, in PrefsKeysMain's totals.
/// </summary>
public class GeneralStatsCounter
{
	/// <summary>
	/// This is one shared instance that holds no state of its own, and each method passes its
	/// amount straight to the matching PrefsKeysMain total.
	/// </summary>
	public static readonly GeneralStatsCounter Instance = new GeneralStatsCounter();

	public void addTotalGoldBought(int gold)
	{
		PrefsKeysMain.addTotalGoldBought(gold);
	}

	public void addTotalGemsBought(int gems)
	{
		PrefsKeysMain.addTotalGemsBought(gems);
	}

	/// <summary>
	/// Spending is passed on with its PurchaseCategory, while the bought totals take only the
	/// amount.
	/// </summary>
	public void addTotalGoldSpent(int gold, PrefsKeysMain.PurchaseCategory category)
	{
		PrefsKeysMain.addTotalGoldSpent(gold, category);
	}

	public void addTotalGemsSpent(int gems, PrefsKeysMain.PurchaseCategory category)
	{
		PrefsKeysMain.addTotalGemsSpent(gems, category);
	}
}
