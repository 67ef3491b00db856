using UnityEngine;

/// <summary>
/// The game's sound effects. The clips are blank placeholders: their sound is not part of
/// these scripts.
/// </summary>
public static class GAMESounds
{
	public const string CAPPED_ID = "GAME";

	public static AudioClip goldSound = new AudioClip { name = "goldSound" };
}
