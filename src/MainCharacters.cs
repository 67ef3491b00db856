using System.Collections.Generic;

/// <summary>
/// The catalogue of playable characters. The first is owned from the start; a character that is
/// not visible shows as locked and unknown. The models are set on the entries by the scene.
/// </summary>
public class MainCharacters
{
	public static readonly MainCharacters Instance = new MainCharacters();

	public List<CharacterData> characters = new List<CharacterData>
	{
		character("Buddy", 0, 0, 6.6f, 4.8f, 900f, 10f, 1f, true, true),
		character("Rex", 500, 0, 7.6f, 5.2f, 1600f, 12f, 1.1f, false, true),
		character("Max", 0, 50, 8.6f, 5.6f, 2500f, 15f, 1.25f, false, true),
		character("Shadow", 2000, 0, 9.6f, 6f, 4000f, 20f, 1.4f, false, false),
	};

	private static CharacterData character(string name, int gold, int gems, float runSpeed, float jumpSpeed, float force, float mass, float scale, bool unlocked, bool visible)
	{
		return new CharacterData
		{
			displayName = name,
			gold = gold,
			gems = gems,
			stats = new WalkingStatsSerializable { RUN_SPEED = runSpeed, JUMP_SPEED = jumpSpeed },
			attackStats = new CharacterAttackStatsSerializable { force = force },
			mass = mass,
			hatScale = scale,
			collarScale = scale,
			glassesScale = scale,
			shoesScale = scale,
			prefsParams = new StuffPrefsParams(unlocked, visible),
		};
	}

	public void loadDataFromPrefs()
	{
		for (int i = 0; i < characters.Count; i++)
		{
			characters[i].prefsParams.load(PrefsKeys.StuffType.Character, i);
		}
	}

	public void saveCharacterPrefs(int index)
	{
		characters[index].prefsParams.save(PrefsKeys.StuffType.Character, index);
	}
}
