/// <summary>
/// The forced upgrade ("time to upgrade") sends the player to buy a better dog.
/// </summary>
public static class TimeToUpgradeController
{
	/// <summary>
	/// A forced upgrade to a dog the player already owns is over: its flags are cleared.
	/// </summary>
	public static void checkDogCondition()
	{
		int index = PrefsKeys.getCharacterForceToBuyIndex();
		if (PrefsKeys.getForceingCharacterUpgrade() && index > -1 && index < MainCharacters.Instance.characters.Count
			&& MainCharacters.Instance.characters[index].prefsParams.unlocked)
		{
			PrefsKeys.setForceingCharacterUpgrade(false);
			PrefsKeys.setCharacterForceToBuyIndex(-1);
		}
	}
}
