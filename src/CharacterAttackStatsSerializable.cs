using System;

/// <summary>
/// How hard a playable character hits.
/// </summary>
[Serializable]
public class CharacterAttackStatsSerializable
{
	public float force;
}
