using System;
using UnityEngine;

/// <summary>
/// How NPC_AI looks ahead for obstacles with rays from its shoulders.
/// </summary>
[Serializable]
public class RaycastDataSerializable
{
	public int minimumQualityToRaycast;

	public float rayDistance = 2f;

	public float enemyHeight = 0.5f;

	public float shoulderMultiplier = 0.5f;

	public bool shouldUseMiddleRay;

	public LayerMask navigationMask = -1;

	/// <summary>
	/// Layers that a ray may hit without counting as an obstacle.
	/// </summary>
	public LayerMask navigationDisabledMask;

	[NonSerialized]
	public bool RaycastsEnabled;

	[NonSerialized]
	public bool RaycastEnabledByQuality;
}
