using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The level catalogue: day houses from 0, night houses from 1000 (House 1000 part 0 the first night
/// level) and the street. Only the first house is open at the start; each other level asks for stars
/// on the level before it, or can be bought for gems.
/// </summary>
public class Levels
{
	public static readonly Levels Instance = new Levels();

	public LevelParams firstLevelParams = new LevelParams(PrefsKeys.LevelType.House, 0, 0);

	/// <summary>
	/// Whether the level last loaded was started as a time challenge.
	/// </summary>
	public bool timeChallenge;

	public List<LevelData> levels;

	private Levels()
	{
		levels = new List<LevelData>
		{
			level(PrefsKeys.LevelType.House, 0, "House 1", "House0", firstLevelParams, 0, 0),
			level(PrefsKeys.LevelType.House, 1, "House 2", "House1", firstLevelParams, 1, 10),
			level(PrefsKeys.LevelType.House, 2, "House 3", "House2", new LevelParams(PrefsKeys.LevelType.House, 1, 0), 2, 20),
			level(PrefsKeys.LevelType.House, 1000, "Night house 1", "House1000", new LevelParams(PrefsKeys.LevelType.House, 2, 0), 3, 30),
			level(PrefsKeys.LevelType.House, 1001, "Night house 2", "House1001", new LevelParams(PrefsKeys.LevelType.House, 1000, 0), 1, 40),
			level(PrefsKeys.LevelType.Map, 0, "Street", "Street", new LevelParams(PrefsKeys.LevelType.House, 1, 0), 2, 15),
		};
	}

	private LevelData level(PrefsKeys.LevelType type, int number, string displayName, string sceneName, LevelParams required, int stars, int gems)
	{
		LevelParams levelParams = new LevelParams(type, number, 0);
		return new LevelData
		{
			levelParams = levelParams,
			levelPrefs = new LevelPrefs(levelParams, levelParams.Equals(firstLevelParams)),
			displayName = displayName,
			sceneName = sceneName,
			unlockRequirements = new LevelUnlockRequirments(required, stars, gems),
		};
	}

	public LevelData getLevelData(LevelParams level)
	{
		return levels.First(l => l.levelParams.Equals(level));
	}

	public LevelPrefs getLevelPrefs(LevelParams level)
	{
		return getLevelData(level).levelPrefs;
	}

	/// <summary>
	/// The level last remembered as active, or the first level.
	/// </summary>
	public LevelParams getActiveLevel()
	{
		return PrefsKeys.getActiveLevel(firstLevelParams);
	}

	public void findUnlockRequirements(LevelParams level, out LevelUnlockRequirments result)
	{
		result = getLevelData(level).unlockRequirements;
	}

	public void loadLevel(LevelParams level, bool rememberAsActive)
	{
		loadLevel(level, rememberAsActive, false);
	}

	/// <summary>
	/// Marks the level played and asks for its scene; rememberAsActive makes it the active
	/// level.
	/// </summary>
	public void loadLevel(LevelParams level, bool rememberAsActive, bool timeChallenge)
	{
		LevelData data = getLevelData(level);
		if (rememberAsActive)
		{
			PrefsKeys.setActiveLevel(level);
		}
		data.levelPrefs.played = true;
		this.timeChallenge = timeChallenge;
		Application.LoadLevel(data.sceneName);
	}
}
