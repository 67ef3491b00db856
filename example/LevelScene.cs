using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// A level: the player's dog at the origin, tagged Player; an NPC five units away that can chase,
/// catch and bite it, run from it, walk its path, follow it and die dropping what it carries; the
/// NPC's path; the level code that hears the NPC's messages; and the gameflow controller. The
/// player's input, outside these scripts, is stood in for by PlayerInput.
/// </summary>
public class LevelScene : ExampleScene
{
	private readonly string name;

	public GameflowControllersBase gameflow;

	public PlayerInput playerInput;

	public Transform player;

	public NPC_AI npc;

	public NpcListener listener;

	public FakePath fakePath;

	public Collider cargo;

	public LevelScene(string name)
	{
		this.name = name;
	}

	public override string Name { get { return name; } }

	public override MonoBehaviour Script { get { return npc; } }

	public override IEnumerable<MonoBehaviour> Buttons { get { return new MonoBehaviour[] { gameflow, playerInput }; } }

	public override void Build()
	{
		GameObject scene = root(Name);
		gameflow = add<GameflowControllersBase>(scene.transform, "GameflowController");

		GameObject dog = child(scene.transform, "Player");
		dog.tag = "Player";
		dog.AddComponent<BoxCollider>();
		playerInput = dog.AddComponent<PlayerInput>();
		player = dog.transform;

		listener = add<NpcListener>(scene.transform, "LevelEvents");

		fakePath = add<FakePath>(scene.transform, "Path");
		fakePath.points = new[]
		{
			child(fakePath.transform, "P0", new Vector3(2f, 0f, 5f)).transform,
			child(fakePath.transform, "P1", new Vector3(2f, 0f, 9f)).transform,
			child(fakePath.transform, "P2", new Vector3(-3f, 0f, 9f)).transform,
			child(fakePath.transform, "P3", new Vector3(-3f, 0f, 5f)).transform
		};

		GameObject body = child(scene.transform, "Npc", new Vector3(0f, 0f, 5f));
		body.transform.forward = -Vector3.forward;
		body.AddComponent<Rigidbody>();
		body.AddComponent<BoxCollider>();
		body.AddComponent<AudioSource>();
		Animation animation = body.AddComponent<Animation>();
		animation.AddClip(clip("idle", 1f), "idle");
		animation.AddClip(clip("walk", 1f), "walk");
		animation.AddClip(clip("run", 0.6f), "run");
		animation.AddClip(clip("attack", 0.8f), "attack");
		animation.AddClip(clip("die", 1.5f), "die");
		cargo = add<BoxCollider>(body.transform, "Cargo");
		cargo.transform.localPosition = new Vector3(0f, 1f, 0f);
		cargo.enabled = false;

		npc = body.AddComponent<NPC_AI>();
		npc.state = NPC_AI.AiState.Idle;
		npc.cargo = cargo;
		npc.audioSource = body.GetComponent<AudioSource>();
		npc.animation_ = animation;
		standing(npc.idleStats, "idle");
		standing(npc.normalStats, "idle");
		standing(npc.attackStats, "attack");
		standing(npc.deadStats, "die");
		moving(npc.chasingStats, "run", 3f, 6f);
		moving(npc.runningStats, "run", 4f, 6f);
		moving(npc.randomrunStats, "run", 4f, 6f);
		moving(npc.followStats, "walk", 3f, 2f);
		moving(npc.freeroamStats, "walk", 2f, 2f);
		moving(npc.tweenStats, "walk", 2f, 2f);
		npc.tweenStats.turnSpeed = 6f;
		npc.tweenStats.fakePath = fakePath;

		npc.chasingStats.catchReceiver = listener.gameObject;
		npc.chasingStats.catchFunctionName = "playerCaught";
		npc.chasingStats.requiredSqrDistanceToCatchTarget = 1f;
		npc.chasingStats.stateToChangeAfterCatch = NPC_AI.AiState.Attack;

		npc.attackStats.attackReceiver = listener.gameObject;
		npc.attackStats.attackFunctionName = "playerAttacked";
		npc.attackStats.performAttackRecursively = true;
		npc.attackStats.timeBetweenAttacks = 0.5f;
		npc.attackStats.isAttackTimeLimited = true;
		npc.attackStats.attackMaxTime = 2f;
		npc.attackStats.stateToChangeAfterTime = NPC_AI.AiState.Idle;
		npc.attackStats.shouldFaceWhenAttacking = true;
		activate(scene);
	}

	/// <summary>
	/// A state that stands still: its body is kinematic, so nothing carries it on.
	/// </summary>
	private static void standing(StateStatsSerializable stats, string animationName)
	{
		stats.speed = 1f;
		stats.isKinematicDefault = true;
		stats.animationData.STATE_ANIMATION_NAME = animationName;
	}

	private static void moving(StateStatsSerializable stats, string animationName, float speed, float baseSpeed)
	{
		stats.speed = speed;
		stats.isKinematicDefault = false;
		stats.animationData.STATE_ANIMATION_NAME = animationName;
		stats.animationData.baseSpeed = baseSpeed;
	}

	private static string number(float value)
	{
		return value.ToString("F1", CultureInfo.InvariantCulture);
	}

	public override IEnumerable<string> Screen()
	{
		string heading = npc.state == NPC_AI.AiState.FakeTween ? ", heading for P" + npc.tweenStats.FakePathPoint : "";
		yield return "npc: " + npc.state + " at " + npc.transform.position + heading + ", playing " + npc.animation_.playingClip;
		yield return "player: " + player.position + ", distance " + number(Vector3.Distance(player.position, npc.transform.position));
		yield return "heard: " + (listener.received.Count == 0 ? "nothing" : string.Join(", ", runs(listener.received)));
		yield return "cargo: " + (cargo.transform.parent == npc.transform ? "carried" : "dropped at " + cargo.transform.position);
		if (Levels.Instance.timeChallenge)
		{
			yield return "started as a time challenge";
		}
	}

	/// <summary>
	/// The messages in order, a run of the same one counted: "playerAttacked x3".
	/// </summary>
	private static IEnumerable<string> runs(List<string> messages)
	{
		for (int i = 0; i < messages.Count;)
		{
			int count = messages.Skip(i).TakeWhile(m => m == messages[i]).Count();
			yield return messages[i] + (count > 1 ? " x" + count : "");
			i += count;
		}
	}
}

/// <summary>
/// Stands in for the player's input, which is outside these scripts.
/// </summary>
public class PlayerInput : MonoBehaviour
{
	public void movePlayer(float x, float y, float z)
	{
		transform.position = new Vector3(x, y, z);
	}
}

/// <summary>
/// Stands in for the level code that an NPC's catch and attack messages go to: keeps each
/// message it gets, in order.
/// </summary>
public class NpcListener : MonoBehaviour
{
	public readonly List<string> received = new List<string>();

	public void playerCaught(GameObject npc)
	{
		received.Add("playerCaught");
	}

	public void playerAttacked(GameObject npc)
	{
		received.Add("playerAttacked");
	}
}
