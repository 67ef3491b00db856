/*
 * Serializable free-roam data: an optional distance limit, a random run radius and a minimum and
 * maximum run time.
 */
using System;

[Serializable]
public class FreeroamStatsSerializable : StateStatsSerializable
{
	public bool isFreeRoamSphereLimited = true;

	public float freeRoamLimitDistance = 5f;

	public float runRandomRadius = 5f;

	public float runRandomMinTime = 1f;

	public float runRandomMaxTime = 3f;
}
