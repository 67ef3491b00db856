using System;
using UnityEngine;

/// <summary>
/// On a character's model: its walking stats, its renderer and the grips its accessories
/// hang on.
/// </summary>
public class CharacterStats : MonoBehaviour
{
	[Serializable]
	public class WalkingStats
	{
		public WalkingStatsSerializable data;
	}

	public WalkingStats walkStats;

	public Renderer characterRenderer;

	public Transform hatGrip;

	public Transform collarGrip;

	public Transform glassesGrip;

	public Transform shoesFrontLeft;

	public Transform shoesFrontRight;

	public Transform shoesBackLeft;

	public Transform shoesBackRight;
}
