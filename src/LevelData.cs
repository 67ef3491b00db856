/// <summary>
/// A level of the catalogue: its name, display name, scene, saved state and what unlocks it.
/// </summary>
public class LevelData
{
	public LevelParams levelParams;

	public LevelPrefs levelPrefs;

	public string displayName;

	public string sceneName;

	public LevelUnlockRequirments unlockRequirements;
}
