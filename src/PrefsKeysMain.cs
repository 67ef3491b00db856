/*
 * Wraps a fixed set of preference keys in typed get, set and add helpers, and every one of them
 * reads or writes through SimpleCrypt using the key strings declared at the top of the class.
 * Booleans are stored as the ints 1 and 0. Counters and totals are updated by reading the old
 * value with a fallback of 0 and writing back the sum. Launch times are kept as strings of whole
 * seconds. The gold and gem collected and spent totals can also keep per-source or per-category
 * sub-totals, under keys formed by appending an enum member name to the base key. Seven setters
 * pass their value to CloudPrefsManager.Instance before the local write.
 */
using UnityEngine;
using System;


/// <summary>
/// Holds no instance state. The static key fields are the only shared data, and each method reads
/// or writes just the one or two stored entries it names, so calls have no required order.
/// </summary>
public static class PrefsKeysMain
{
	/// <summary>
	/// The string values, not the field names, locate the stored data, so changing one of these
	/// literals leaves previously saved values unreachable under the new key. The fields are public
	/// and not readonly, so code elsewhere can reassign a key at run time, and every accessor below
	/// then follows the new string.
	/// </summary>
	public static string isFirstLaunch = "pierwsze_uruchomienie";
	public static string lastVersion = "poprzedniaWersjaApki";
	public static string currentVersion = "aktualnaWersja";
	public static string firstVersion = "pierwszaWersja";
	public static string lastLaunchTime = "lastLaunchTime";
	/// <summary>
	/// Holds the decimal text of whole seconds written by saveCurrentLaunchTime. It sits beside
	/// lastLaunchTime, which takes whatever string saveLastLaunchTime is given.
	/// </summary>
	public static string currentLaunchTime = "teroz";
	public static string fullVersion = "pelenWypas";
	public static string adsEnabled = "riklejmWlaczone";
	public static string launchCnt = "launch_cnt";
	public static string totalTimePlayed = "totalTimePlayed"; // total time spent in game (float)
	public static string totalTimeApplicationActive = "totalTimeAppActive"; // total time spent in app (float)
	public static string totalLevelsLoaded = "totalLevelsLoaded";
	public static string totalScenesLoaded = "totalScenessLoaded";
	public static string totalApplicationActivations = "totalAppActivated";
	/// <summary>
	/// Also the base of the per-source keys built in addTotalGoldCollected, for example
	/// totalGoldCollected plus Combo gives totalGoldCollectedCombo.
	/// </summary>
	public static string totalGoldCollected = "totalGoldCollected";
	public static string totalGemsCollected = "totalGemsCollected";
	/// <summary>
	/// Also the base of the per-category keys, for example totalGoldSpent plus Hat gives
	/// totalGoldSpentHat.
	/// </summary>
	public static string totalGoldSpent = "totalGoldSpent";
	public static string totalGemsSpent = "totalGemsSpent";
	public static string totalGoldBought = "totalGoldBought";
	public static string totalGemsBought = "totalGemsBought";
	public static string successFBShares = "successFBShares";
	public static string rewardedFBShares = "rewardedFBShares";
	public static string successTwitterShares = "successTwitterShares";
	public static string rewardedTwitterShares = "rewardedTwitterShares";
	public static string defaultQuality = "defaultQuality";
	public static string quality = "quality";
	public static string soundOn = "dzwiekiGrajo";
	public static string musicOn = "MuzykaGra";
	public static string soundVolume = "soundVolume";
	public static string musicVolume = "musicVolume";
	public static string replaysOn = "replaysOn";
	public static string faceCamOn = "faceCamOn";
	public static string unlockAllLevels = "szystkoDostepne";
	public static string gold = "peeleny";
	public static string gems = "klejnotys";
	public static string lastMilestoneAchieved = "lastMilestone";
	public static string notificationAsked = "notificationAsked";
	public static string raterAskedCount = "raterAskedCount"; // how many times rates have been shown
	public static string raterAskedLastTimeLevelsCount = "raterAskedOnLevelCount"; // how many levels was played when the last ask occured
	public static string raterClicked = "raterClicked";
	public static string raterAskedLastMultiRoundsWon = "raterLastWon";
	public static string raterAskedLastMultiRoundsPlayed = "raterLastPlayed";
	public static string inappBoughtCount = "inappBoughtCount"; //how many inaps were bought in total
	public static string madePurchaseAfterInapp = "hasMadePurchaseAfterInapp"; //(int bool)
	public static string totalInappValue = "totalInappsValue";
	public static string lastInappValue = "lastInappValue"; //float
	public static string lastInappGameplayTime = "lastInappGameplayTime";
	public static string isInappSpecialOffer = "dostolPromocyje";
	public static string inappSpecialOfferGems = "promocyjneKlejnoty"; //int
	public static string inappSpecialOfferGold = "promocyjnePeeleny"; //int
	public static string inappSpecialOfferFirstTimeShown = "odKeregoPromocyja"; //long
	public static string inappSpecialOfferBought = "kupiolPromocyje"; //int bool
	public static string inappSpecialOfferValueSet = "czyUstawioneKeroPromocyja"; //int bool
	public static string inappSpecialOfferCheaper = "czyMoTaniomPromocyje";
	public static string inappSpecialOfferDisplayed = "czyWidziolPromocyje"; //int bool
	/// <summary>
	/// Each verified key repeats an unverified inapp key with a leading v, so the two sets of
	/// counters live side by side without sharing storage.
	/// </summary>
	public static string inappVerifiedBoughtCount = "vinappBoughtCount"; //how many inaps were bought in total
	public static string madePurchaseAfterinappVerified = "vhasMadePurchaseAfterInapp"; //(int bool)
	public static string totalinappVerifiedValue = "vtotalInappsValue";
	public static string lastinappVerifiedValue = "vlastInappValue"; //float
	public static string lastinappVerifiedGameplayTime = "vlastInappGameplayTime";


	public static void setFirstLaunch(bool isFirst)
	{
		// The cloud copy is written first, so if that call throws, the local value is left
		// unchanged.
		CloudPrefsManager.Instance.setFirstLaunch(isFirst);

		if (isFirst)
		{	
			SimpleCrypt.SetInt(isFirstLaunch, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(isFirstLaunch, 0);
		}
	}

	public static bool getFirstLaunch()
	{
		// Uses 1 as the fallback, so a fresh install with no stored flag reads as a first launch
		// until setFirstLaunch(false) runs.
		return SimpleCrypt.GetInt(isFirstLaunch, 1) == 1;
	}
	
	/// <summary>
	/// Unlike setAdsEnabled, this flag is written only locally and is not passed to
	/// CloudPrefsManager.
	/// </summary>
	public static void setFullVersion(bool isFull)
	{
		if (isFull)
		{	
			SimpleCrypt.SetInt(fullVersion, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(fullVersion, 0);
		}
	}
	
	public static bool getFullVersion()
	{
		// A missing key reads as 0, so the full version reads as off until setFullVersion(true)
		// has stored 1.
		return SimpleCrypt.GetInt(fullVersion, 0) == 1;
	}
	
	public static void setAdsEnabled(bool isEnabled)
	{
		// Same order as setFirstLaunch: the cloud call comes first, then the local int 1 or 0.
		CloudPrefsManager.Instance.setAdsEnabled(isEnabled);

		if (isEnabled)
		{	
			SimpleCrypt.SetInt(adsEnabled, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(adsEnabled, 0);
		}
	}
	
	public static bool getAdsEnabled()
	{
		// With nothing stored the fallback 0 gives false, so ads read as disabled until
		// setAdsEnabled(true) runs.
		return SimpleCrypt.GetInt(adsEnabled, 0) == 1;
	}
	
	public static void setLastVersion(int val)
	{
		CloudPrefsManager.Instance.setLastVersion(val);

		SimpleCrypt.SetInt(lastVersion, val);
	}
	
	/// <summary>
	/// This overload leaves the missing-key result to SimpleCrypt's one-argument GetInt; the
	/// overload taking defaultVal gives the caller control over that case.
	/// </summary>
	public static int getLastVersion()
	{
		return SimpleCrypt.GetInt(lastVersion);
	}
	
	public static int getLastVersion(int defaultVal)
	{
		return SimpleCrypt.GetInt(lastVersion, defaultVal);
	}
	
	public static void setCurrentVersion(int val)
	{
		CloudPrefsManager.Instance.setCurrentVersion(val);

		SimpleCrypt.SetInt(currentVersion, val);
	}
	
	public static int getCurrentVersion()
	{
		return SimpleCrypt.GetInt(currentVersion);
	}
	
	public static int getCurrentVersion(int defaultVal)
	{
		return SimpleCrypt.GetInt(currentVersion, defaultVal);
	}
	
	public static void setFirstVersion(int val)
	{
		CloudPrefsManager.Instance.setFirstVersion(val);

		SimpleCrypt.SetInt(firstVersion, val);
	}

	public static int getFirstVersion()
	{
		// Returns 0 when no first version has been stored, so 0 marks an unset value.
		return SimpleCrypt.GetInt(firstVersion, 0);
	}
	
	// Saves current time (in seconds) as current launch time in prefs
	public static void saveCurrentLaunchTime()
	{
		// DateTime.Ticks counts 100-nanosecond intervals, so dividing by 10,000,000 with integer
		// division yields whole seconds of local time since the start of year 1 and drops the
		// fraction; 12,345,678,901 ticks, for example, become 1234. The result is stored as
		// decimal text, so readers must parse it before doing arithmetic.
		string timeStr = (System.DateTime.Now.Ticks / 10000000).ToString();

		SimpleCrypt.SetString(currentLaunchTime, timeStr);
	}
	
	public static void saveLastLaunchTime(string time)
	{
		// Stores the given string as it is with no format check. It only matches the current
		// launch time's format if it holds the same whole-second text that saveCurrentLaunchTime
		// writes.
		SimpleCrypt.SetString(lastLaunchTime, time);
	}
	
	public static string getCurrentLaunchTime()
	{
		// The overloads without a default leave the missing-key result to SimpleCrypt.GetString;
		// the ones below supply the caller's fallback.
		return SimpleCrypt.GetString(currentLaunchTime);
	}
	
	public static string getLastLaunchTime()
	{
		return SimpleCrypt.GetString(lastLaunchTime);
	}
	
	public static string getCurrentLaunchTime(string defaultVal)
	{
		return SimpleCrypt.GetString(currentLaunchTime, defaultVal);
	}
	
	public static string getLastLaunchTime(string defaultVal)
	{
		return SimpleCrypt.GetString(lastLaunchTime, defaultVal);
	}

	public static void setLaunchCnt(int val)
	{
		SimpleCrypt.SetInt(launchCnt, val);
	}

	public static void addLaunchCnt(int val)
	{
		// Read-modify-write with a fallback of 0: with 4 stored, addLaunchCnt(1) writes 5. A
		// negative val lowers the count.
		var oldVal = SimpleCrypt.GetInt(launchCnt, 0);
		SimpleCrypt.SetInt(launchCnt, oldVal + val);
	}

	public static int getLaunchCnt()
	{
		return SimpleCrypt.GetInt(launchCnt);
	}

	public static int getLaunchCnt(int defaultVal)
	{
		return SimpleCrypt.GetInt(launchCnt, defaultVal);
	}

	public static void setSuccessFBShares(int val)
	{
		SimpleCrypt.SetInt(successFBShares, val);
	}

	public static void addSuccessFBShares(int val)
	{
		// Successful shares are kept under their own key, apart from rewardedFBShares. Adding
		// reads the old count with a fallback of 0 and writes the sum.
		int oldVal = SimpleCrypt.GetInt(successFBShares, 0);

		SimpleCrypt.SetInt(successFBShares, oldVal + val);
	}

	/// <summary>
	/// The optional defaultVal only affects reads of a missing key; the add methods always start
	/// from 0 regardless.
	/// </summary>
	public static int getSuccessFBShares(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(successFBShares, defaultVal);
	}

	public static void setRewardedFBShares(int val)
	{
		SimpleCrypt.SetInt(rewardedFBShares, val);
	}

	public static void addRewardedFBShares(int val)
	{
		int oldVal = SimpleCrypt.GetInt(rewardedFBShares, 0);
		
		SimpleCrypt.SetInt(rewardedFBShares, oldVal + val);
	}
	
	public static int getRewardedFBShares(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(rewardedFBShares, defaultVal);
	}
	
	public static void setRewardedTwitterShares(int val)
	{
		SimpleCrypt.SetInt(rewardedTwitterShares, val);
	}
	
	public static void addRewardedTwitterShares(int val)
	{
		int oldVal = SimpleCrypt.GetInt(rewardedTwitterShares, 0);
		
		SimpleCrypt.SetInt(rewardedTwitterShares, oldVal + val);
	}
	
	public static int getRewardedTwitterShares(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(rewardedTwitterShares, defaultVal);
	}
	
	public static void setSuccessTwitterShares(int val)
	{
		SimpleCrypt.SetInt(successTwitterShares, val);
	}
	
	public static void addSuccessTwitterShares(int val)
	{
		int oldVal = SimpleCrypt.GetInt(successTwitterShares, 0);
		
		SimpleCrypt.SetInt(successTwitterShares, oldVal + val);
	}
	
	public static int getSuccessTwitterShares(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(successTwitterShares, defaultVal);
	}

	public static void setTotalTimePlayed(float val)
	{
		SimpleCrypt.SetFloat(totalTimePlayed, val);
	}

	public static void addTotalTimePlayed(float val)
	{
		// Float accumulation with a 0 fallback: 120.5 stored plus 2.25 writes 122.75.
		float oldVal = SimpleCrypt.GetFloat(totalTimePlayed, 0);

		SimpleCrypt.SetFloat(totalTimePlayed, oldVal + val);
	}

	public static float getTotalTimePlayed()
	{
		return SimpleCrypt.GetFloat(totalTimePlayed);
	}
	
	public static float getTotalTimePlayed(float defaultVal)
	{
		return SimpleCrypt.GetFloat(totalTimePlayed, defaultVal);
	}

	public static void setTotalTimeAppActive(float val)
	{
		SimpleCrypt.SetFloat(totalTimeApplicationActive, val);
	}

	public static void addTotalTimeAppActive(float val)
	{
		float oldVal = SimpleCrypt.GetFloat(totalTimeApplicationActive, 0);

		SimpleCrypt.SetFloat(totalTimeApplicationActive, oldVal + val);
	}

	public static float getTotalTimeAppActive()
	{
		return SimpleCrypt.GetFloat(totalTimeApplicationActive);
	}
	
	public static float getTotalTimeAppActived(float defaultVal)
	{
		// Reads the same entry as getTotalTimeAppActive, but returns the caller's fallback when
		// the key is missing.
		return SimpleCrypt.GetFloat(totalTimeApplicationActive, defaultVal);
	}

	public static void setLevelsLoaded(int val)
	{
		SimpleCrypt.SetInt(totalLevelsLoaded, val);
	}

	public static void addLevelsLoaded(int val)
	{
		var oldVal = SimpleCrypt.GetInt(totalLevelsLoaded, 0);
		// Same read-add-write pattern as addLaunchCnt, applied to the levels counter.
		SimpleCrypt.SetInt(totalLevelsLoaded, val + oldVal);
	}

	public static int getLevelsLoaded()
	{
		return SimpleCrypt.GetInt(totalLevelsLoaded);
	}

	public static int getLevelsLoaded(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalLevelsLoaded, defaultVal);
	}

	public static void setScenesLoaded(int val)
	{
		SimpleCrypt.SetInt(totalScenesLoaded, val);
	}
	
	public static void addScenesLoaded(int val)
	{
		var oldVal = SimpleCrypt.GetInt(totalScenesLoaded, 0);

		SimpleCrypt.SetInt(totalScenesLoaded, val + oldVal);
	}
	
	public static int getScenesLoaded()
	{
		return SimpleCrypt.GetInt(totalScenesLoaded);
	}
	
	public static int getScenesLoaded(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalScenesLoaded, defaultVal);
	}

	public static void setTotalAppActiveCnt(int val)
	{
		SimpleCrypt.SetInt(totalApplicationActivations, val);
	}
	
	public static void addTotalAppActiveCnt(int val)
	{
		var oldVal = SimpleCrypt.GetInt(totalApplicationActivations, 0);

		SimpleCrypt.SetInt(totalApplicationActivations, val + oldVal);
	}
	
	public static int getTotalAppActiveCnt()
	{
		return SimpleCrypt.GetInt(totalApplicationActivations);
	}
	
	public static int getTotalAppActiveCnt(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalApplicationActivations, defaultVal);
	}

	public static void setTotalGoldCollected(int val)
	{
		SimpleCrypt.SetInt(totalGoldCollected, val);
	}

	public static void setTotalGoldCollectedDetailed(int val, ResourcesSource source)
	{
		// Overwrites only the per-source entry and leaves the general totalGoldCollected value as
		// it is, so the per-source entries and the general total can stop adding up. With
		// ResourcesSource.None this writes a totalGoldCollectedNone entry that
		// addTotalGoldCollected never updates.
		SimpleCrypt.SetInt(totalGoldCollected+source.ToString(), val);
	}
	
	public static void addTotalGoldCollected(int val, ResourcesSource source = ResourcesSource.None)
	{
		// Always update general total gold collected

		string key = totalGoldCollected;
		// The general total is raised on every call whatever the source, so it also counts amounts
		// that were added without a source.
		SimpleCrypt.SetInt(key, val + SimpleCrypt.GetInt(key, 0));

		// Update per source if it's provided
		if (source != ResourcesSource.None)
		{
			// The key is the base key plus the enum member name. An add of 5 with Combo raises
			// both totalGoldCollected and totalGoldCollectedCombo by 5, while an add with None
			// raises only the first.
			key = totalGoldCollected + source.ToString();

			int oldVal = SimpleCrypt.GetInt(key, 0);
			SimpleCrypt.SetInt(key, val + oldVal);
		}
	}
	
	public static int getTotalGoldCollected()
	{
		return SimpleCrypt.GetInt(totalGoldCollected);
	}
	
	public static int getTotalGoldCollected(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGoldCollected, defaultVal);
	}

	public static int getTotalGoldCollectedDetailed(ResourcesSource source)
	{
		// Returns 0 for a source that never received an amount. Renaming the enum member changes
		// this key and strands the stored sub-total.
		return SimpleCrypt.GetInt(totalGoldCollected+source.ToString(), 0);
	}
	
	// Gold Bought - set and get methods
	
	public static void setTotalGoldBought(int val)
	{
		SimpleCrypt.SetInt(totalGoldBought, val);
	}
	
	public static void addTotalGoldBought(int val) 
	{
		int oldVal = SimpleCrypt.GetInt(totalGoldBought, 0);
		SimpleCrypt.SetInt(totalGoldBought, val+oldVal);
	}
				
	public static int getTotalGoldBought()
	{
		// Unlike getTotalGoldCollected(), this overload without arguments passes an explicit 0 as
		// the fallback.
		return SimpleCrypt.GetInt(totalGoldBought, 0);
	}
	
	public static int getTotalGoldBought(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGoldBought, defaultVal);
	}
	
	// Gold Spent - set and get methods
	
	public static void setTotalGoldSpent(int val)
	{
		SimpleCrypt.SetInt(totalGoldSpent, val);
	}

	public static void setTotalGoldSpentDetailed(int val, PurchaseCategory category)
	{
		// Concatenating the enum with a string uses its member name, so this writes the same key
		// that addTotalGoldSpent and getTotalGoldSpentDetailed build with ToString().
		SimpleCrypt.SetInt(totalGoldSpent+category, val);
	}
	
	
	public static void addTotalGoldSpent(int val, PurchaseCategory category = PurchaseCategory.None) 
	{
		// Always update general total gold spent
		string key = totalGoldSpent;
		// Reads the general total (0 if missing), adds val and writes the result before any
		// per-category work.
		SimpleCrypt.SetInt(key, val + SimpleCrypt.GetInt(key, 0));

		// Update per category if it's provided
		if (category != PurchaseCategory.None)
		{
			// For example, spending 40 in the Hat category raises totalGoldSpent and
			// totalGoldSpentHat by 40 each.
			key = totalGoldSpent + category.ToString();

			int oldVal = SimpleCrypt.GetInt(key, 0);
			SimpleCrypt.SetInt(key, val + oldVal);
		}
	}
				
	public static int getTotalGoldSpent()
	{
		return SimpleCrypt.GetInt(totalGoldSpent, 0);
	}
	
	public static int getTotalGoldSpent(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGoldSpent, defaultVal);
	}

	public static int getTotalGoldSpentDetailed(PurchaseCategory category)
	{
		return SimpleCrypt.GetInt(totalGoldSpent+category.ToString(), 0);
	}

	// Gems Collected
	public static void setTotalGemsCollected(int val)
	{
		SimpleCrypt.SetInt(totalGemsCollected, val);
	}
	
	public static void setTotalGemsCollectedDetailed(int val, ResourcesSource source)
	{
		SimpleCrypt.SetInt(totalGemsCollected+source.ToString(), val);
	}
	
	public static void addTotalGemsCollected(int val, ResourcesSource source = ResourcesSource.None) 
	{
		// Always update general total gems collected
		string key = totalGemsCollected;
		// Same scheme as the gold collected totals, under the totalGemsCollected base key; the
		// per-source entry is touched only when source is not None.
		SimpleCrypt.SetInt(key, val + SimpleCrypt.GetInt(key, 0));

		// Update per source if it's provided
		if (source != ResourcesSource.None)
		{
			key = totalGemsCollected + source.ToString();

			int oldVal = SimpleCrypt.GetInt(key, 0);
			SimpleCrypt.SetInt(key, val + oldVal);
		}
	}
	
	public static int getTotalGemsCollected()
	{
		return SimpleCrypt.GetInt(totalGemsCollected, 0);
	}
	
	public static int getTotalGemsCollected(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGemsCollected, defaultVal);
	}

	public static int getTotalGemsCollectedDetailed(ResourcesSource source)
	{
		return SimpleCrypt.GetInt(totalGemsCollected+source.ToString(), 0);
	}

	
	// Gems Bought - set and get methods
	
	public static void setTotalGemsBought(int val)
	{
		SimpleCrypt.SetInt(totalGemsBought, val);
	}
	
	public static void addTotalGemsBought(int val)
	{
		var oldVal = SimpleCrypt.GetInt(totalGemsBought, 0);
		SimpleCrypt.SetInt(totalGemsBought, val+oldVal);
	}
	
	public static int getTotalGemsBought()
	{
		return SimpleCrypt.GetInt(totalGemsBought, 0);
	}
	
	public static int getTotalGemsBought(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGemsBought, defaultVal);
	}
	
	// Gems Spent - set and get methods
	
	public static void setTotalGemsSpent(int val)
	{
		SimpleCrypt.SetInt(totalGemsSpent, val);
	}

	public static void setTotalGemsSpentDetailed(int val, PurchaseCategory category)
	{
		// String concatenation formats the enum by name, so this is the same key that
		// getTotalGemsSpentDetailed builds.
		SimpleCrypt.SetInt(totalGemsSpent+category, val);
	}
	
	public static void addTotalGemsSpent(int val, PurchaseCategory category = PurchaseCategory.None) 
	{
		// Always update general total gems spent
		string key = totalGemsSpent;
		SimpleCrypt.SetInt(key, val + SimpleCrypt.GetInt(key, 0));

		// Update per category if it's provided
		if (category != PurchaseCategory.None)
		{
			key = totalGemsSpent + category.ToString();

			int oldVal = SimpleCrypt.GetInt(key, 0);
			SimpleCrypt.SetInt(key, val + oldVal);
		}
	}
	
	public static int getTotalGemsSpent()
	{
		// Unlike getTotalGemsCollected(), this overload passes no explicit fallback to
		// SimpleCrypt.
		return SimpleCrypt.GetInt(totalGemsSpent);
	}
	
	public static int getTotalGemsSpent(int defaultVal)
	{
		return SimpleCrypt.GetInt(totalGemsSpent, defaultVal);
	}

	public static int getTotalGemsSpentDetailed(PurchaseCategory category)
	{
		return SimpleCrypt.GetInt(totalGemsSpent+category.ToString(), 0);
	}
	
	public static void setMusicOn(bool isOn)
	{
		if (isOn) 
		{
			SimpleCrypt.SetInt(musicOn, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(musicOn, 0);
		}
	}

	public static bool getMusicOn()
	{
		// A missing key reads as 0, so music reads as off until setMusicOn(true) has been called;
		// the sound, replay and face cam flags below follow the same rule.
		return SimpleCrypt.GetInt(musicOn, 0) == 1;
	}

	public static void setSoundOn(bool isOn)
	{
		if (isOn) 
		{
			SimpleCrypt.SetInt(soundOn, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(soundOn, 0);
		}
	}
	
	public static bool getSoundOn()
	{
		return SimpleCrypt.GetInt(soundOn, 0) == 1;
	}

	public static void setReplaysOn(bool isOn)
	{
		if (isOn) 
		{
			SimpleCrypt.SetInt(replaysOn, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(replaysOn, 0);
		}
	}

	public static bool getReplaysOn()
	{
		return SimpleCrypt.GetInt(replaysOn, 0) == 1;
	}

	public static bool getReplaysOn(bool defaultValue)
	{
		// Maps the boolean fallback to 1 or 0 before the lookup, so a missing key returns
		// defaultValue and any stored value takes precedence over it.
		int val = 0;
		if (defaultValue) { val = 1; }
		return SimpleCrypt.GetInt(replaysOn, val) == 1;
	}

	public static void setFaceCamOn(bool isOn)
	{
		if (isOn) 
		{
			SimpleCrypt.SetInt(faceCamOn, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(faceCamOn, 0);
		}
	}
	
	public static bool getFaceCamOn()
	{
		return SimpleCrypt.GetInt(faceCamOn, 0) == 1;
	}
	
	public static void setDefaultQuality(int val)
	{
		// Sends the value to CloudPrefsManager first, then writes it locally, as setQuality does.
		CloudPrefsManager.Instance.setDefaultQuality(val);

		SimpleCrypt.SetInt(defaultQuality, val);
	}
	
	public static int getDefaultQuality()
	{
		return SimpleCrypt.GetInt(defaultQuality);
	}
	
	public static int getDefaultQuality(int defaultVal)
	{
		return SimpleCrypt.GetInt(defaultQuality, defaultVal);
	}
	
	public static void setQuality(int val)
	{
		CloudPrefsManager.Instance.setQuality(val);

		SimpleCrypt.SetInt(quality, val);
	}
	
	public static int getQuality()
	{
		return SimpleCrypt.GetInt(quality);
	}
	
	public static int getQuality(int defaultVal)
	{
		return SimpleCrypt.GetInt(quality, defaultVal);
	}
	
	public static void setMusicVolume(float val)
	{
		SimpleCrypt.SetFloat(musicVolume, val);
	}
	
	public static float getMusicVolume()
	{
		// Uses an explicit 0f fallback, so with nothing stored the volume reads as silent.
		return SimpleCrypt.GetFloat(musicVolume, 0f);
	}
	
	public static float getMusicVolume(float defaultVal)
	{
		return SimpleCrypt.GetFloat(musicVolume, defaultVal);
	}
	
	public static void setSoundVolume(float val)
	{
		SimpleCrypt.SetFloat(soundVolume, val);
	}
	
	public static float getSoundVolume()
	{
		return SimpleCrypt.GetFloat(soundVolume, 0f);
	}
	
	public static float getSoundVolume(float defaultVal)
	{
		return SimpleCrypt.GetFloat(soundVolume, defaultVal);
	}
	
	public static void setUnlockAllLevels(bool isUnlocked)
	{
		if (isUnlocked) 
		{
			SimpleCrypt.SetInt(unlockAllLevels, 1);
		}
		else 
		{
			SimpleCrypt.SetInt(unlockAllLevels, 0);
		}
	}

	public static bool getUnlockAllLevels()
	{
		return SimpleCrypt.GetInt(unlockAllLevels, 0) == 1;
	}

	public static void setGold(int val)
	{
		// Negative input is clamped, so setGold(-20) stores 0, while positive values are stored as
		// given.
		if (val < 0)
		{
			val = 0;
		}

		SimpleCrypt.SetInt(gold, val);
	}
	
	public static int getGold()
	{
		return SimpleCrypt.GetInt(gold);
	}
	
	public static int getGold(int defaultVal)
	{
		return SimpleCrypt.GetInt(gold, defaultVal);
	}

	public static void addGold(int value)
	{
		// Adds to the current balance (0 if missing) without clamping, so a negative value
		// subtracts: with 30 stored, addGold(-50) writes -20, a value setGold would have stored as
		// 0.
		value += getGold(0);
		
		SimpleCrypt.SetInt(gold, value);
	}

	public static void addGoldPositive(int value)
	{
		// Negative amounts become 0 before the sum, so addGoldPositive(-50) leaves the balance
		// unchanged, while addGoldPositive(15) on 30 writes 45.
		value = Mathf.Max(value, 0);

		value += getGold(0);
		
		SimpleCrypt.SetInt(gold, value);
	}
	
	
	public static void setGems(int val)
	{
		if (val < 0)
		{
			val = 0;
		}

		SimpleCrypt.SetInt(gems, val);
	}
	
	public static int getGems()
	{
		return SimpleCrypt.GetInt(gems);
	}
	
	public static int getGems(int defaultVal)
	{
		return SimpleCrypt.GetInt(gems, defaultVal);
	}

	public static void addGems(int value)
	{
		// Same arithmetic as addGold, on the gems entry: a negative value is subtracted with no
		// lower bound.
		value += getGems(0);

		SimpleCrypt.SetInt(gems, value);
	}

	public static void addGemsPositive(int value)
	{
		value = Mathf.Max(value, 0);

		// Clamps the amount to at least 0 first, so only additions reach the stored gem balance.
		value += getGems(0);
		
		SimpleCrypt.SetInt(gems, value);
	}

	public static void setNotificationAsked(bool isAsked)
	{
		if (isAsked)
		{
			SimpleCrypt.SetInt(notificationAsked, 1);
		}
		else
		{
			SimpleCrypt.SetInt(notificationAsked, 0);	
		}
	}
	
	public static bool getNotificationAsked()
	{
		return SimpleCrypt.GetInt(notificationAsked, 0) == 1;
	}

	public static int getRaterAskedCount(int defaultValue)
	{
		return SimpleCrypt.GetInt(raterAskedCount, defaultValue);
	}
	
	public static void setRaterAskedCount(int value)
	{
		SimpleCrypt.SetInt(raterAskedCount, value);
	}
	
	public static void increaseRaterAskedCount(int value)
	{
		// Builds on getRaterAskedCount with a fallback of 0, so the first increase by 1 on a fresh
		// install writes 1.
		SimpleCrypt.SetInt(raterAskedCount, getRaterAskedCount(0) + value);
	}
	
	public static int getRaterWasAskedAtSceneCount(int defaultValue)
	{
		// Uses the raterAskedLastTimeLevelsCount key; this get and set pair is the only code here
		// that touches it.
		return SimpleCrypt.GetInt(raterAskedLastTimeLevelsCount, defaultValue);
	}

	public static void setRaterWasAskedAtSceneCount(int value)
	{
		SimpleCrypt.SetInt(raterAskedLastTimeLevelsCount, value);
	}
	
	public static int getRaterAskedLastMultiRoundsWon(int defaultValue)
	{
		return SimpleCrypt.GetInt(raterAskedLastMultiRoundsWon, defaultValue);
	}
	
	public static void setRaterAskedLastMultiRoundsWon(int value)
	{
		SimpleCrypt.SetInt(raterAskedLastMultiRoundsWon, value);
	}
	
	public static int getRaterAskedLastMultiRoundsPlayed(int defaultValue)
	{
		return SimpleCrypt.GetInt(raterAskedLastMultiRoundsPlayed, defaultValue);
	}
	
	public static void setRaterAskedLastMultiRoundsPlayed(int value)
	{
		SimpleCrypt.SetInt(raterAskedLastMultiRoundsPlayed, value);
	}

	public static bool getRaterYesWasClicked()
	{
		return SimpleCrypt.GetInt(raterClicked, 0) == 1;
	}
	
	public static void setRaterYesWasClicked(bool value)
	{
		if (value)
		{
			SimpleCrypt.SetInt(raterClicked, 1);
		}
		else
		{
			SimpleCrypt.SetInt(raterClicked, 0);	
		}
	}

	public static void setInapsBought(int val)
	{
		SimpleCrypt.SetInt(inappBoughtCount, val);
	}
	
	public static void addInapsBought(int val)
	{
		var oldVal = SimpleCrypt.GetInt(inappBoughtCount, 0);
		SimpleCrypt.SetInt(inappBoughtCount, val + oldVal);
	}

	public static int getInapsBought(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(inappBoughtCount, defaultVal);
	}

	public static void setInapsValue(float val)
	{
		SimpleCrypt.SetFloat(totalInappValue, val);
	}
	
	public static void addInapsValue(float val)
	{
		// Float sum of purchase values with a fallback of 0, for example 0.99 stored plus 4.99
		// writes about 5.98, subject to float rounding.
		var oldVal = SimpleCrypt.GetFloat(totalInappValue, 0.0f);
		SimpleCrypt.SetFloat(totalInappValue, val + oldVal);
	}
	
	public static float getInapsValue(float defaultVal)
	{
		return SimpleCrypt.GetFloat(totalInappValue, defaultVal);
	}

	public static void setLastInappValue(float val)
	{
		SimpleCrypt.SetFloat(lastInappValue, val);
	}

	public static float getLastInappValue(float defaultVal)
	{
		return SimpleCrypt.GetFloat(lastInappValue, defaultVal);
	}
	
	public static void setLastInappGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(lastInappGameplayTime, val);
	}
	
	public static float getLastInappGameplayTime(float defaultVal)
	{
		return SimpleCrypt.GetFloat(lastInappGameplayTime, defaultVal);
	}

	public static bool getPurchaseMadeSinceLastInapp(bool defaultValue)
	{
		int val = 0;
		if (defaultValue) { val = 1; }
		return SimpleCrypt.GetInt(madePurchaseAfterInapp, val) == 1;
	}
	
	public static void setPurchaseMadeSinceLastInapp(bool val)
	{
		// Stores 1 for true and 0 for false, which is what getPurchaseMadeSinceLastInapp compares
		// against.
		int v = (val == true) ? 1 : 0;
		SimpleCrypt.SetInt(madePurchaseAfterInapp, v);
	}

	#region Special Offer

	public static bool getInappSpecialOffer(bool defaultValue = false)
	{
		// The default false maps to 0, so with no stored flag the offer reads as inactive.
		return SimpleCrypt.GetInt (isInappSpecialOffer, defaultValue ? 1 : 0) == 1;
	}

	public static void setInappSpecialOffer(bool val)
	{
		SimpleCrypt.SetInt(isInappSpecialOffer, val ? 1 : 0);
	}

	public static bool getInappSpecialOfferBought(bool defaultValue)
	{
		return SimpleCrypt.GetInt (inappSpecialOfferBought, defaultValue ? 1 : 0) == 1;
	}
	
	public static void setInappSpecialOfferBought(bool val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferBought, val ? 1 : 0);
	}

	public static void setInappSpecialOfferIsCheaper(bool val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferCheaper, val ? 1 : 0);
	}

	public static bool getInappSpecialOfferIsCheaper(bool defaultValue)
	{
		return SimpleCrypt.GetInt (inappSpecialOfferCheaper, defaultValue ? 1 : 0) == 1;
	}

	public static void setInappSpecialOfferDisplayed(bool val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferDisplayed, val ? 1 : 0);
	}
	
	public static bool getInappSpecialOfferDisplayed(bool defaultValue)
	{
		return SimpleCrypt.GetInt (inappSpecialOfferDisplayed, defaultValue ? 1 : 0) == 1;
	}

	public static void setInappSpecialOfferValueSet(bool val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferValueSet, val ? 1 : 0);
	}
	
	public static bool getInappSpecialOfferValueSet(bool defaultValue)
	{
		return SimpleCrypt.GetInt (inappSpecialOfferValueSet, defaultValue ? 1 : 0) == 1;
	}

	public static void setSpecialOfferGems(int val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferGems, val);
	}
	
	public static int getSpecialOfferGems(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(inappSpecialOfferGems, defaultVal);
	}
	
	public static void setSpecialOfferGold(int val)
	{
		SimpleCrypt.SetInt(inappSpecialOfferGold, val);
	}
	
	public static int getSpecialOfferGold(int defaultVal = 0)
	{
		return SimpleCrypt.GetInt(inappSpecialOfferGold, defaultVal);
	}

	public static void setFirstSpecialOfferTime(long val)
	{
		// Goes through SimpleCrypt's long accessors, not the int ones, so the value is read back
		// only through getFirstSpecialOfferTime.
		SimpleCrypt.SetLong(inappSpecialOfferFirstTimeShown, val);
	}

	public static long getFirstSpecialOfferTime(long defaultVal)
	{
		return SimpleCrypt.GetLong(inappSpecialOfferFirstTimeShown, defaultVal);
	}
	#endregion

	/// <summary>
	/// VERIFIED INAPP SYSTEM
	/// </summary>
	public static void setinapsVerifiedBought(int val)
	{
		// Verified counters repeat the unverified ones above but use the v-prefixed keys, so
		// writes here never change inappBoughtCount or the other unverified entries.
		SimpleCrypt.SetInt(inappVerifiedBoughtCount, val);
	}
	
	public static void addinapsVerifiedBought(int val)
	{
		var oldVal = SimpleCrypt.GetInt(inappVerifiedBoughtCount, 0);
		SimpleCrypt.SetInt(inappVerifiedBoughtCount, val + oldVal);
	}
	
	public static int getinapsVerifiedBought(int defaultVal)
	{
		return SimpleCrypt.GetInt(inappVerifiedBoughtCount, defaultVal);
	}
	
	public static void setinapsVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(totalinappVerifiedValue, val);
	}
	
	public static void addinapsVerifiedValue(float val)
	{
		var oldVal = SimpleCrypt.GetFloat(totalinappVerifiedValue, 0.0f);
		// Same float accumulation as addInapsValue, kept under the verified total key.
		SimpleCrypt.SetFloat(totalinappVerifiedValue, val + oldVal);
	}
	
	public static float getinapsVerifiedValue(float defaultVal)
	{
		return SimpleCrypt.GetFloat(totalinappVerifiedValue, defaultVal);
	}
	
	public static void setLastinappVerifiedValue(float val)
	{
		SimpleCrypt.SetFloat(lastinappVerifiedValue, val);
	}
	
	public static float getLastinappVerifiedValue(float defaultVal)
	{
		return SimpleCrypt.GetFloat(lastinappVerifiedValue, defaultVal);
	}
	
	public static void setLastinappVerifiedGameplayTime(float val)
	{
		SimpleCrypt.SetFloat(lastinappVerifiedGameplayTime, val);
	}
	
	public static float getLastinappVerifiedGameplayTime(float defaultVal)
	{
		return SimpleCrypt.GetFloat(lastinappVerifiedGameplayTime, defaultVal);
	}
	
	public static bool getPurchaseMadeSinceLastinappVerified(bool defaultValue)
	{
		int val = 0;
		if (defaultValue) { val = 1; }
		return SimpleCrypt.GetInt(madePurchaseAfterinappVerified, val) == 1;
	}
	
	public static void setPurchaseMadeSinceLastInappVerified(bool val)
	{
		int v = (val == true) ? 1 : 0;
		// Stores 1 for true and 0 for false, read back by getPurchaseMadeSinceLastinappVerified.
		SimpleCrypt.SetInt(madePurchaseAfterinappVerified, v);
	}
	
	public static void setTimeMilestone(int val)
	{
		SimpleCrypt.SetInt(lastMilestoneAchieved, val);
	}
	
	public static int getTimeMilestone()
	{
		// Returns -1 when nothing is stored, so callers can tell that no milestone was reached
		// apart from a stored milestone 0.
		return SimpleCrypt.GetInt(lastMilestoneAchieved, -1);
	}

	/// <summary>
	/// Member names end up in storage keys through the Detailed and add methods, so renaming a
	/// member moves its sub-totals to a new key. None is the enum's default value and is the marker
	/// that makes the add methods skip the per-category entry.
	/// </summary>
	public enum PurchaseCategory
	{
		None,
		Level,
		Character,
		Collar,
		Hat,
		Glasses,
		Shoes,
	}

	/// <summary>
	/// Works the same way as PurchaseCategory for the collected totals. Member names become key
	/// suffixes, and None keeps an add from writing any per-source entry.
	/// </summary>
	public enum ResourcesSource
	{
		None,
		TimeChallege,
		Combo,
		Interaction,
		Collected,
		SocialReward,
		Bonus,
		Multiplayer,
	}
}
