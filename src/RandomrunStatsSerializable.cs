using System;
using System.Collections.Generic;

[Serializable]
public class RandomrunStatsSerializable : StateStatsSerializable
{
	/// <summary>
	/// Whether the states listed in statesWhereCheck turn to RandomRun once the player is
	/// farther than randomRunDistance.
	/// </summary>
	public bool checkRandomrun;

	public float checkFrequency = 0.5f;

	public List<NPC_AI.AiState> statesWhereCheck = new List<NPC_AI.AiState>();

	public float randomRunDistance = 10f;

	[NonSerialized]
	public float SqrRandomRunDistance;

	public float runRandomMinTime = 1f;

	public float runRandomMaxTime = 3f;
}
