/*
 * Adds two flags to the stats that every state shares, serialized along with them.
 */
using System;

[Serializable]
public class NormalStatsSerializable : StateStatsSerializable
{
	public bool useAlternateAnimation;

	public bool isFacingPlayer;
}
