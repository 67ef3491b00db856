using System;
using UnityEngine;

/// <summary>
/// A playable character: its name, price (gold or gems), stats, the scales its accessories
/// take on it, its model and its saved state.
/// </summary>
[Serializable]
public class CharacterData
{
	public string displayName;

	public int gold;

	public int gems;

	public WalkingStatsSerializable stats;

	public CharacterAttackStatsSerializable attackStats;

	public float mass;

	public float hatScale = 1f;

	public float collarScale = 1f;

	public float glassesScale = 1f;

	public float shoesScale = 1f;

	public GameObject characterPrefab;

	public Material material;

	public StuffPrefsParams prefsParams;
}
