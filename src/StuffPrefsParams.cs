using System;

/// <summary>
/// The saved state of a character or an item. What a new player has is given to the constructor;
/// load reads the saved state over it.
/// </summary>
[Serializable]
public class StuffPrefsParams
{
	public bool unlocked;

	public bool purchased;

	public bool visible;

	private readonly bool unlockedAtFirst;

	private readonly bool visibleAtFirst;

	public StuffPrefsParams(bool unlocked, bool visible)
	{
		unlockedAtFirst = unlocked;
		visibleAtFirst = visible;
	}

	public void load(PrefsKeys.StuffType type, int index)
	{
		unlocked = PrefsKeys.getStuffKeyBool(type, index, PrefsKeys.StuffKey.Unlocked, unlockedAtFirst);
		purchased = PrefsKeys.getStuffKeyBool(type, index, PrefsKeys.StuffKey.Purchased, false);
		visible = PrefsKeys.getStuffKeyBool(type, index, PrefsKeys.StuffKey.Visible, visibleAtFirst);
	}

	public void save(PrefsKeys.StuffType type, int index)
	{
		PrefsKeys.setStuffKeyBool(type, index, PrefsKeys.StuffKey.Unlocked, unlocked);
		PrefsKeys.setStuffKeyBool(type, index, PrefsKeys.StuffKey.Purchased, purchased);
		PrefsKeys.setStuffKeyBool(type, index, PrefsKeys.StuffKey.Visible, visible);
	}
}
