using System;

/// <summary>
/// What every NPC_AI state's stats share: its movement speeds, whether the body is kinematic and
/// raycasts are used in it, its animation and its audio.
/// </summary>
[Serializable]
public class StateStatsSerializable
{
	public float speed;

	public float turnSpeed;

	public bool isKinematicDefault;

	public bool raycastEnabled = true;

	public NpcStateAnimation animationData;

	public StateAudio audio;

	/// <summary>
	/// A speed or turn speed left at zero takes the NPC's default.
	/// </summary>
	public void correctSpeedIfZero(float defaultSpeed, float defaultTurnSpeed)
	{
		if (speed == 0f)
		{
			speed = defaultSpeed;
		}
		if (turnSpeed == 0f)
		{
			turnSpeed = defaultTurnSpeed;
		}
	}

	/// <summary>
	/// The state's speed over the speed its animation was made for; e.g. 6 over 3 plays it
	/// twice as fast.
	/// </summary>
	public float getAnimationRelativeSpeed()
	{
		return speed / animationData.baseSpeed;
	}
}
