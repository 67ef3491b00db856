using System;
using UnityEngine;

/// <summary>
/// A hat, collar, glasses or pair of shoes: its name, price (gold or gems), model, the
/// model's turn and the points of the model that sit on the character's grips (four for shoes, one
/// a foot), and its saved state.
/// </summary>
[Serializable]
public class StuffData
{
	public string displayName;

	public int gold;

	public int gems;

	public GameObject Prefab;

	public Vector3 Rotation;

	public Transform[] CenterPoint;

	public StuffPrefsParams prefsParams;
}
