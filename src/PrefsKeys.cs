/// <summary>
/// Saved state of the dressing room and the levels, beside PrefsKeysMain and, like it, kept
/// through SimpleCrypt. The enum member names are part of the storage keys.
/// </summary>
public static class PrefsKeys
{
	public static string forceingCharacterUpgrade = "forceingCharacterUpgrade";
	public static string characterForceToBuyIndex = "characterForceToBuyIndex";
	public static string forceBuyGoldAdded = "forceBuyGoldAdded";
	public static string timeToUpgradeShown = "timeToUpgradeShown";
	public static string collectLevelLaunchedAfterTimeToUpgrade = "collectLevelLaunchedAfterTimeToUpgrade";
	public static string selectedStuff = "selectedStuff";
	public static string activeLevel = "activeLevel";

	public enum StuffType
	{
		Character,
		Hat,
		Collar,
		Glasses,
		Shoes
	}

	/// <summary>
	/// What is saved for a character or an item.
	/// </summary>
	public enum StuffKey
	{
		Unlocked,
		Purchased,
		Visible
	}

	public enum LevelType
	{
		House,
		Map
	}

	/// <summary>
	/// What is saved for a level.
	/// </summary>
	public enum LevelKey
	{
		Played,
		Unlocked,
		Stars
	}

	private static bool getBool(string key, bool defaultValue)
	{
		return SimpleCrypt.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	private static void setBool(string key, bool value)
	{
		SimpleCrypt.SetInt(key, value ? 1 : 0);
	}

	public static bool getForceingCharacterUpgrade()
	{
		return getBool(forceingCharacterUpgrade, false);
	}

	public static void setForceingCharacterUpgrade(bool value)
	{
		setBool(forceingCharacterUpgrade, value);
	}

	/// <summary>
	/// -1 when no character is to be bought.
	/// </summary>
	public static int getCharacterForceToBuyIndex()
	{
		return SimpleCrypt.GetInt(characterForceToBuyIndex, -1);
	}

	public static void setCharacterForceToBuyIndex(int index)
	{
		SimpleCrypt.SetInt(characterForceToBuyIndex, index);
	}

	public static bool getForceBuyGoldAdded()
	{
		return getBool(forceBuyGoldAdded, false);
	}

	public static void setForceBuyGoldAdded(bool value)
	{
		setBool(forceBuyGoldAdded, value);
	}

	public static void setTimeToUpgradeShown(bool value)
	{
		setBool(timeToUpgradeShown, value);
	}

	public static bool getcollectLevelLaunchedAfterTimeToUpgrade()
	{
		return getBool(collectLevelLaunchedAfterTimeToUpgrade, false);
	}

	public static void setCollectLevelLaunchedAfterTimeToUpgrade(bool value)
	{
		setBool(collectLevelLaunchedAfterTimeToUpgrade, value);
	}

	/// <summary>
	/// The character (0 at first) or accessory (-1, nothing worn, at first) chosen.
	/// </summary>
	public static int getSelectedStuff(StuffType type)
	{
		return SimpleCrypt.GetInt(selectedStuff + type, type == StuffType.Character ? 0 : -1);
	}

	public static void setSelectedStuff(StuffType type, int index)
	{
		SimpleCrypt.SetInt(selectedStuff + type, index);
	}

	public static bool getStuffKeyBool(StuffType type, int index, StuffKey key, bool defaultValue)
	{
		return getBool(type.ToString() + index + key, defaultValue);
	}

	public static void setStuffKeyBool(StuffType type, int index, StuffKey key, bool value)
	{
		setBool(type.ToString() + index + key, value);
	}

	private static string levelKey(LevelParams level, LevelKey key)
	{
		return "level" + level.type + level.number + "_" + level.partNumber + key;
	}

	public static bool getLevelKeyBool(LevelParams level, LevelKey key, bool defaultValue = false)
	{
		return getBool(levelKey(level, key), defaultValue);
	}

	public static void setLevelKeyBool(LevelParams level, LevelKey key, bool value)
	{
		setBool(levelKey(level, key), value);
	}

	public static int getLevelKeyInt(LevelParams level, LevelKey key)
	{
		return SimpleCrypt.GetInt(levelKey(level, key), 0);
	}

	/// <summary>
	/// The level last started, or the given one when none was.
	/// </summary>
	public static LevelParams getActiveLevel(LevelParams defaultLevel)
	{
		if (SimpleCrypt.GetInt(activeLevel + "Number", -1) == -1)
		{
			return defaultLevel;
		}
		return new LevelParams((LevelType)SimpleCrypt.GetInt(activeLevel + "Type"), SimpleCrypt.GetInt(activeLevel + "Number"), SimpleCrypt.GetInt(activeLevel + "Part"));
	}

	public static void setActiveLevel(LevelParams level)
	{
		SimpleCrypt.SetInt(activeLevel + "Type", (int)level.type);
		SimpleCrypt.SetInt(activeLevel + "Number", level.number);
		SimpleCrypt.SetInt(activeLevel + "Part", level.partNumber);
	}
}
