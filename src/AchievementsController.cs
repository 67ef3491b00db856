/*
 * Counts the unlocked entries in the character list and in the hat, collar and glasses lists, and
 * reports each share as a percentage to Unity's Social progress API under a fixed achievement id.
 * Each public Check method picks a list, reportStuff counts its unlocked items, and report does
 * the arithmetic.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reports to the achievements service how much of each catalogue the player owns, in
/// percent.
/// </summary>
public class AchievementsController
{
	public static readonly AchievementsController Instance = new AchievementsController();

	public const string CHARACTERS_ACHIEVEMENT = "all_characters";
	public const string HATS_ACHIEVEMENT = "all_hats";
	public const string COLLARS_ACHIEVEMENT = "all_collars";
	public const string GLASSES_ACHIEVEMENT = "all_glasses";

	public void CheckCharacterAchievements()
	{
		List<CharacterData> characters = MainCharacters.Instance.characters;
		report(CHARACTERS_ACHIEVEMENT, characters.Count(c => c.prefsParams.unlocked), characters.Count);
	}

	public void CheckHatAchievements()
	{
		reportStuff(HATS_ACHIEVEMENT, StuffSingleton.Instance.hats);
	}

	public void CheckCollarAchievements()
	{
		reportStuff(COLLARS_ACHIEVEMENT, StuffSingleton.Instance.collars);
	}

	public void CheckGlassesAchievements()
	{
		reportStuff(GLASSES_ACHIEVEMENT, StuffSingleton.Instance.glasses);
	}

	private void reportStuff(string achievement, List<StuffData> stuff)
	{
		report(achievement, stuff.Count(s => s.prefsParams.unlocked), stuff.Count);
	}

	private void report(string achievement, int owned, int total)
	{
		// The 100.0 makes the division floating-point, so 1 of 3 owned reports 33.33 rather than
		// 33, and 3 of 4 reports 75.
		Social.ReportProgress(achievement, 100.0 * owned / total, null);
	}
}
