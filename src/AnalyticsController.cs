/*
 * Static wrappers that turn the game's purchase, resource, in-app and sharing reports into
 * GameAnalytics calls. Spending and income go through GameAnalyticsController, while first in-apps
 * and share clicks become design events whose ids are colon-separated parts.
 */
using GameAnalyticsSDK;

/// <summary>
/// The game's reports, handed on to GameAnalyticsController or sent as design events.
/// </summary>
public static class AnalyticsController
{
	public static void reportBuy(string itemCategory, string itemName, int gold, int gems)
	{
		GameAnalyticsController.reportItemBought(itemName, itemCategory, gold, gems);
	}

	/// <summary>
	/// A character is charged in gems when it has a gem price, else in gold.
	/// </summary>
	public static void reportBuyCat(string itemCategory, int characterNumber)
	{
		CharacterData character = MainCharacters.Instance.characters[characterNumber];
		// A character with any gem price reports 0 gold, so one priced at 50 gems is recorded as 0
		// gold and 50 gems, while one with gems at 0 reports its gold, such as 500, and 0 gems.
		reportBuy(itemCategory, character.displayName, character.gems > 0 ? 0 : character.gold, character.gems);
	}

	public static void reportResourcesReceived(string sourceCategory, string sourceName, int gold, int gems)
	{
		GameAnalyticsController.reportResourcesReceived(sourceCategory, sourceName, gold, gems);
	}

	public static void reportInapp(string productId, int count, string sceneName, float cost)
	{
		GameAnalyticsController.reportVerifiedInapp(cost, productId, "");
	}

	public static void reportFirstInapp(string productId, bool verified)
	{
		// A verified purchase of product p yields the design event id FirstInapp:Verified:p.
		GameAnalytics.NewDesignEvent("FirstInapp:" + (verified ? "Verified" : "Unverified") + ":" + productId);
	}

	public static void reportFacebookShareClicked(string sceneName)
	{
		GameAnalytics.NewDesignEvent("Social:FacebookShareClicked:" + sceneName);
	}

	public static void reportFacebookShareSuccess(string sceneName)
	{
		GameAnalytics.NewDesignEvent("Social:FacebookShareSuccess:" + sceneName);
	}

	public static void reportTwitterShareClicked(string sceneName)
	{
		GameAnalytics.NewDesignEvent("Social:TwitterShareClicked:" + sceneName);
	}
}
