using System;
using System.Collections.Generic;

[Serializable]
public class IdleStatsSerializable : StateStatsSerializable
{
	public bool useAlternateAnimation;

	public bool isFacingPlayer;

	/// <summary>
	/// Whether the states listed in statesWhereCheck stop once the player is farther than
	/// maxDistance.
	/// </summary>
	public bool stopCheckEnabled;

	public float checkFrequency = 0.5f;

	public List<NPC_AI.AiState> statesWhereCheck = new List<NPC_AI.AiState>();

	public float maxDistance = 20f;

	[NonSerialized]
	public float SqrMaxDistance;
}
