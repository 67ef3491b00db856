/// <summary>
/// What opens a level: the level before it, the stars asked for there, and its price in
/// gems.
/// </summary>
public class LevelUnlockRequirments
{
	public LevelParams level;

	public int stars;

	public int gems;

	public LevelUnlockRequirments(LevelParams level, int stars, int gems)
	{
		this.level = level;
		this.stars = stars;
		this.gems = gems;
	}
}
