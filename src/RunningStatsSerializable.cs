using System;
using System.Collections.Generic;

[Serializable]
public class RunningStatsSerializable : StateStatsSerializable
{
	public bool runningAwayEnabled = true;

	/// <summary>
	/// Whether the states listed in statesWhereCheck run away from a player in sight.
	/// </summary>
	public bool runningAwayCheckEnabled;

	public float checkFrequency = 0.5f;

	public List<NPC_AI.AiState> statesWhereCheck = new List<NPC_AI.AiState>();

	/// <summary>
	/// Run to random points away from the player instead of straight away from it.
	/// </summary>
	public bool isRunRandom;

	public float runRandomRadius = 5f;

	public float runRandomMinTime = 1f;

	public float runRandomMaxTime = 3f;
}
