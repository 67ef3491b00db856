/*
 * Each test opens House0, forces an NPC_AI state through stage.Run and lets game time pass. It
 * then checks the state, the distance to the player, or how often the level's listener received
 * playerCaught or playerAttacked. The numbers in the assertions follow the speeds, ranges and
 * timers given above the class.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level's NPC, five units from the player: chase speed 3, catch within 1 unit then
/// Attack; attacks every 0.5 s for 2 s then Idle; run speed 4; a four point path.
/// </summary>
public class NpcTests : GameTest
{
	private LevelScene level { get { return (LevelScene)stage.scene; } }

	private NPC_AI npc { get { return level.npc; } }

	private float distance { get { return Vector3.Distance(level.player.position, npc.transform.position); } }

	/// <summary>
	/// Counts exact matches, so repeated messages add up.
	/// </summary>
	private int heard(string message)
	{
		return level.listener.received.Count(m => m == message);
	}

	[Fact]
	public void ChasesThePlayerAndCatchesItInRange()
	{
		open("House0");
		stage.Run("NPC_AI.changeState Chase");
		// At speed 3 from 5 units, 0.5 s leaves about 3.5 units, inside 1 to 4, and no catch has
		// happened yet.
		stage.Run("wait 0.5");
		Assert.Equal(NPC_AI.AiState.Chase, npc.state);
		Assert.InRange(distance, 1f, 4f);
		Assert.Equal(0, heard("playerCaught"));

		// The 4 units to the catch range take about 1.33 s, so by 2 s the NPC has caught the
		// player once and switched to Attack.
		stage.Run("wait 1.5");
		Assert.Equal(1, heard("playerCaught"));
		Assert.Equal(NPC_AI.AiState.Attack, npc.state);
		Assert.True(distance < 1f);
	}

	[Fact]
	public void AttackRepeatsUntilItsTimeLimit()
	{
		open("House0");
		stage.Run("NPC_AI.changeState Attack");
		// Entering Attack attacks at once. Attacks at 0.5 and 1.0 s follow, making 3 by 1.2 s.
		Assert.Equal(1, heard("playerAttacked"));
		stage.Run("wait 1.2");
		Assert.Equal(3, heard("playerAttacked"));
		Assert.Equal(NPC_AI.AiState.Attack, npc.state);

		// At 2.2 s the 2 s limit has passed and the NPC is Idle. The attack count stays fixed from
		// then on.
		stage.Run("wait 1");
		Assert.Equal(NPC_AI.AiState.Idle, npc.state);
		int attacks = heard("playerAttacked");
		stage.Run("wait 2");
		Assert.Equal(attacks, heard("playerAttacked"));
	}

	[Fact]
	public void RunsAwayFromThePlayer()
	{
		open("House0");
		stage.Run("NPC_AI.changeState Run");
		// At speed 4 for 2 s from 5 units, the distance passes 9, reaching up to 13 in a straight
		// line.
		stage.Run("wait 2");
		Assert.Equal(NPC_AI.AiState.Run, npc.state);
		Assert.True(distance > 9f, "distance " + distance);

		// The second run starts more than 9 units away, so 2 s more at speed 4 passes 15 units
		// (compared squared as 225), and the stop check turns the NPC Idle.
		npc.idleStats.stopCheckEnabled = true;
		npc.idleStats.statesWhereCheck.Add(NPC_AI.AiState.Run);
		npc.idleStats.SqrMaxDistance = 15f * 15f;
		stage.Run("NPC_AI.changeState Run");
		stage.Run("wait 2");
		Assert.Equal(NPC_AI.AiState.Idle, npc.state);
	}

	[Fact]
	public void AFlyingNpcChasesAsAWalkingOneDoes()
	{
		open("House0");
		// Flying reaches the player within the same 2 s as walking.
		npc.movementType = NPC_AI.MovementType.Flying;
		stage.Run("NPC_AI.changeState Chase");
		stage.Run("wait 2");
		Assert.Equal(1, heard("playerCaught"));
	}

	[Fact]
	public void FakeTweenWalksItsPathInOrderFromTheNearestPoint()
	{
		open("House0");
		stage.Run("NPC_AI.changeState FakeTween");
		// Seeds the list with the starting point, then records each change, requiring the NPC to
		// be within 1 unit of the point it leaves. The 500 frame cap ends the loop if the path
		// stalls.
		List<int> visited = new List<int> { npc.tweenStats.FakePathPoint };
		for (int frame = 0; frame < 500 && visited.Count < 5; frame++)
		{
			Engine.Step();
			int point = npc.tweenStats.FakePathPoint;
			if (point != visited.Last())
			{
				Assert.True(Vector3.Distance(npc.transform.position, level.fakePath.getPoint(visited.Last())) < 1f);
				visited.Add(point);
			}
		}
		// From point 0 it visits 1, 2 and 3 and then returns to 0, so the four point path loops.
		Assert.Equal(new[] { 0, 1, 2, 3, 0 }, visited);
	}

	[Fact]
	public void FollowWithNoTargetAndFakeTweenWithNoPathFallBackToIdle()
	{
		open("House0");
		// With no player object Follow falls back to Idle, and further on FakeTween does the same
		// with no fakePath.
		npc.setPlayerObject(null);
		stage.Run("NPC_AI.die");
		stage.Run("NPC_AI.changeState Follow");
		Assert.Equal(NPC_AI.AiState.Idle, npc.state);

		npc.tweenStats.fakePath = null;
		stage.Run("NPC_AI.die");
		stage.Run("NPC_AI.changeState FakeTween");
		Assert.Equal(NPC_AI.AiState.Idle, npc.state);
	}

	[Fact]
	public void DyingDropsTheCargo()
	{
		open("House0");
		// The cargo starts as a child of the NPC. Death unparents it, enables it and gives it a
		// Rigidbody.
		Assert.Same(npc.transform, level.cargo.transform.parent);
		stage.Run("NPC_AI.die");
		Assert.Equal(NPC_AI.AiState.Dead, npc.state);
		Assert.Null(level.cargo.transform.parent);
		Assert.True(level.cargo.enabled);
		Assert.NotNull(level.cargo.GetComponent<Rigidbody>());
	}
}
