using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ChasingStatsSerializable : StateStatsSerializable
{
	public bool chasingEnabled = true;

	/// <summary>
	/// Whether the states listed in statesWhereCheck look for the player to chase.
	/// </summary>
	public bool chasingCheckEnabled;

	public float checkFrequency = 0.5f;

	public List<NPC_AI.AiState> statesWhereCheck = new List<NPC_AI.AiState>();

	/// <summary>
	/// Squared distance at which the player counts as caught.
	/// </summary>
	public float requiredSqrDistanceToCatchTarget = 1f;

	public bool isCatchOnCollision;

	public GameObject catchReceiver;

	public string catchFunctionName;

	public NPC_AI.AiState stateToChangeAfterCatch = NPC_AI.AiState.Idle;
}
