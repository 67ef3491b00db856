/// <summary>
/// A level's saved state, read and written straight through PrefsKeys.
/// </summary>
public class LevelPrefs
{
	private readonly LevelParams level;

	/// <summary>
	/// Passed with every unlocked read as the third argument to PrefsKeys; Levels sets it to true
	/// only for the first level, House 0 part 0.
	/// </summary>
	private readonly bool unlockedAtFirst;

	public LevelPrefs(LevelParams level, bool unlockedAtFirst)
	{
		this.level = level;
		this.unlockedAtFirst = unlockedAtFirst;
	}

	/// <summary>
	/// Read-only here, and like the other properties it keeps no copy: each access goes through
	/// PrefsKeys.
	/// </summary>
	public int stars
	{
		get { return PrefsKeys.getLevelKeyInt(level, PrefsKeys.LevelKey.Stars); }
	}

	public bool unlocked
	{
		get { return PrefsKeys.getLevelKeyBool(level, PrefsKeys.LevelKey.Unlocked, unlockedAtFirst); }
		set { PrefsKeys.setLevelKeyBool(level, PrefsKeys.LevelKey.Unlocked, value); }
	}

	public bool played
	{
		get { return PrefsKeys.getLevelKeyBool(level, PrefsKeys.LevelKey.Played); }
		set { PrefsKeys.setLevelKeyBool(level, PrefsKeys.LevelKey.Played, value); }
	}
}
