using System;
using UnityEngine;

[Serializable]
public class FollowStatsSerializable : StateStatsSerializable
{
	/// <summary>
	/// When empty, Follow takes the player.
	/// </summary>
	public Transform followObject;

	/// <summary>
	/// Seconds between choices of a new point to follow.
	/// </summary>
	public float constantFollowFrequency = 1f;

	public float followMaxSpeed = 10f;

	public bool randomFollow;

	public float followRandomRadius = 2f;

	/// <summary>
	/// The speed that reaches the current follow point as the next one is chosen.
	/// </summary>
	[NonSerialized]
	public float TempFollowSpeed;
}
