/*
 * Serializable attack-state data extending StateStatsSerializable: a receiver object and function
 * name, attack timing, and an optional time limit with the NPC_AI state named for after it.
 */
using System;
using UnityEngine;

[Serializable]
public class AttackStatsSerializable : StateStatsSerializable
{
	public GameObject attackReceiver;

	public string attackFunctionName;

	public bool performAttackRecursively;

	public float timeBetweenAttacks = 1f;

	public bool isAttackTimeLimited;

	public float attackMaxTime = 5f;

	public NPC_AI.AiState stateToChangeAfterTime = NPC_AI.AiState.Idle;

	public bool shoudPlayAlternateAnimationOnAttack;

	public bool shouldFaceWhenAttacking;
}
