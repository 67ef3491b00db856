/*
 * Turns game events into GameAnalytics SDK calls through static methods, so callers never build
 * event strings themselves. Purchases and currency flows become business and resource events.
 * Gameplay, missions, ads and milestones become colon-separated design event paths, and time
 * challenges and missions also send progression events. Some methods read shared state, the
 * multiplayer flag on GameState and the loaded scene name, to build categories. No instance state
 * is kept, and the constructor does nothing.
 */
using System;
using UnityEngine;

public class GameAnalyticsController
{
	private const string itemType = "Consumable";
	private const string cartType = "Shop";
	
	public GameAnalyticsController()
	{
	}
	
	/// <summary>
	/// Sends a Google Play business event in integer cents, then a design event carrying the raw
	/// value. Example: value 2 gives 200, a multiple of 100, so 199 is reported; value 0.5 gives
	/// 50, which stays unchanged.
	/// </summary>
	public static void reportVerifiedInapp(float value, string id, string receipt)
	{
		float val = value * 100;
		if (val % 100 == 0)
			val--;
		int i = 0;
		// The cents amount goes through its string form, so a scaled value with a fractional part
		// fails to parse and only the design event below is sent.
		String s = val.ToString();
		if (Int32.TryParse(s, out i))
		{
			String mode = GameState.MultiplayerMode ? "Multi" : "Single";
			// These four scenes count as menus, and any other loaded scene counts as a level, e.g.
			// "SingleMenus" or "MultiLevels".
			if ( Application.loadedLevelName == "CatCustomization" || Application.loadedLevelName == "MultiplayerSelection" || Application.loadedLevelName == "ChooseLevel" || Application.loadedLevelName == "Loading")
				mode += "Menus";
			else
				mode += "Levels";
			GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay("USD", i, itemType, id, mode, receipt, null);
		}
		// Sent whether or not the business event was sent.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("VerifiedPurchase:"+(GameState.MultiplayerMode ? "Multi" : "Single")+":" + id +":"+Application.loadedLevelName, value);
	}
	
	/// <summary>
	/// Records each currency spent as its own sink event. Zero or negative amounts are skipped, but
	/// the BuyItem design event is always sent.
	/// </summary>
	public static void reportItemBought(string itemName, string itemCategory, int gold, int gems)
	{
		if (gold > 0)
		{
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Gold", gold, itemCategory, itemName);
		}
		if (gems > 0)
		{
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Sink, "Gems", gems, itemCategory, itemName);
		}
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("BuyItem:"+itemCategory+":"+itemName);
	}
	
	public static void reportFirstPurchaseAfterInapp(string itemName, string itemCategory, float inappValue)
	{
		Debug.Log("REPORT FIRST PURCHASE AFTER INAPP: "+itemName);
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("FirstBuyAftIAP:"+itemCategory+":"+itemName + ":"+inappValue,inappValue);
	}
	
	/// <summary>
	/// Works like reportItemBought but with the Source flow, and it sends no design event.
	/// </summary>
	public static void reportResourcesReceived(string sourceCategory, string sourceName, int gold, int gems)
	{
		if (gold > 0)
		{
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Gold", gold, sourceCategory, sourceName);
		}
		if (gems > 0)
		{
			GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GAResourceFlowType.Source, "Gems", gems, sourceCategory, sourceName);
		}
	}
	
	/// <summary>
	/// Sets one of three custom dimensions by index. The default "NONE" becomes null, and an index
	/// outside 1 to 3 changes nothing.
	/// </summary>
	public static void setCustomDimension(int index, string name = "NONE")
	{
		StaticHelpers.Log("setCustomDimension1");
		if (name=="NONE")
			name = null;
		if (index==1)
			GameAnalyticsSDK.GameAnalytics.SetCustomDimension01(name);
		else if (index==2)
			GameAnalyticsSDK.GameAnalytics.SetCustomDimension02(name);
		else if (index==3)
			GameAnalyticsSDK.GameAnalytics.SetCustomDimension03(name);
		StaticHelpers.Log("setCustomDimension2");
	}
	
	public static void reportTimeChallenge(string level, bool started, bool achievedOneStar, int score)
	{
		// Start when the challenge begins. When it ends, earning one star gives Complete, and
		// otherwise Fail.
		GameAnalyticsSDK.GAProgressionStatus gStatus = GameAnalyticsSDK.GAProgressionStatus.Start;
		if (!started)
			gStatus = achievedOneStar ? GameAnalyticsSDK.GAProgressionStatus.Complete : GameAnalyticsSDK.GAProgressionStatus.Fail;
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(gStatus, "TimeChallenge", level, score);
		string state = "NONE";
		if (started)
			state = "StartedTC";
		else
			state = "CompletedTC:" + (achievedOneStar ? "Succeeded" : "Failed");
		// The same state is sent twice with level and state in swapped order, e.g.
		// "Gameflow:L1:StartedTC" and "Gameflow2:StartedTC:L1".
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Gameflow:"+ level + ":"+state);
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Gameflow2:"+ state + ":"+level);
	}

	public static void reportAdDisplayed(string network, int cnt)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ad:Displayed:"+network+":"+cnt);
	}
	public static void reportAdCompleted(string network, int cnt)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Ad:Completed:"+network+":"+cnt);
	}

	
	public static void reportTimeMilestone(string milestone, float multiplayerPercentage, bool isPaidUser)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("TimeMilestone:" + milestone + ":" + (isPaidUser ? "Paid" : "Free"),multiplayerPercentage);
	}
	
	public static void reportButtonShown(float gameplayTime, string missionCompletedID = "NONE")
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:SeenButton",gameplayTime);
	}
	
	public static void reportSeenPanel(string placement, float gameplayTime, string missionCompletedID = "NONE")
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:SeenPanel:" + placement + ":"+missionCompletedID, gameplayTime);
	}
	
	public static void reportMissionActivated(string id, int missionsCompleted, float gameplayTime)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:Activated:"+id, gameplayTime);
		// The completed-mission count goes into the event path, not into the value.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:ActivatedCnt:"+missionsCompleted+":"+id,gameplayTime);
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Missions", id);
	}
	
	public static void reportMissionCompleted(string id, int missionsCompleted, float duration)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:Completed:"+id, duration);
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Missions:CompletedCnt:"+missionsCompleted+":"+id, duration);
		// The duration is floored to a whole number for the progression score, e.g. 12.9 becomes
		// 12.
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Missions", id, Mathf.FloorToInt(duration));
	}
	
	public static void reportSpecialStep(bool isFirst, string specialName, string stepName, float time)
	{
		// First occurrences are counted under SpecialOnce, and later ones under Special.
		if (isFirst)
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SpecialOnce:"+specialName+":"+stepName, time);
		else
			GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Special:"+specialName+":"+stepName, time);
	}
	
	public static void reportLevelLaunched(string level)
	{
		// Shares the Gameflow2:Launched prefix with reportSceneLaunched, and the LEVEL or SCENE
		// segment tells the two apart.
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Gameflow:"+ level+":Launched");
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Gameflow2:Launched:LEVEL:"+ level);
	}

	public static void reportSceneLaunched(string sceneName)
	{
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Gameflow2:Launched:SCENE:"+ sceneName);
	}

}
