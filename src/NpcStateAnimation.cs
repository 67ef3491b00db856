using System;

/// <summary>
/// The clips a state plays, and the movement speed its main clip was made for.
/// </summary>
[Serializable]
public class NpcStateAnimation
{
	public string STATE_ANIMATION_NAME;

	public string ALT_ANIMATION_NAME;

	public float baseSpeed = 1f;
}
