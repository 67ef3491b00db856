/*
 * Turns a character's raw speed, jump and attack values into three bar fill amounts between 0.05
 * and 1.
 */
using UnityEngine;

public class CharacterStatsController : MonoBehaviour
{
	public UISprite PowerStats;

	public UISprite JumpStats;

	public UISprite SpeedStats;

	public void setStatsFromCharacter(CharacterData charData)
	{
		WalkingStatsSerializable stats = charData.stats;
		// For example, RUN_SPEED 4.6 gives 3.0 and then 0.3. Values below 1.6 become 0.1, then
		// 0.01, and setStats raises that to 0.05.
		float speed = stats.RUN_SPEED - 1.6f;
		if (speed < 0f)
		{
			speed = 0.1f;
		}
		speed /= 10f;
		float jump = stats.JUMP_SPEED - 4f;
		// Values above 0.4 are compressed to a quarter slope: JUMP_SPEED 5.2 gives 1.2, then 0.4 +
		// 0.8/4 = 0.6, then 0.8 after the division.
		if (jump > 0.4f)
		{
			jump = 0.4f + (jump - 0.4f) / 4f;
		}
		jump /= 0.75f;
		// For example, a product of 10000 gives sqrt 100, then 75, then 0.1875. A product of zero
		// or less skips the square root and ends at 0.
		float power = charData.attackStats.force * charData.mass;
		if (power > 0f)
		{
			power = Mathf.Sqrt(power);
		}
		power -= 25f;
		power /= 400f;
		if (power < 0f)
		{
			power = 0f;
		}
		setStats(power, jump, speed);
	}

	public void setStats(float power, float jump, float speed)
	{
		if (power > 1f)
		{
			power = 1f;
		}
		else if (power < 0.05f)
		{
			power = 0.05f;
		}
		if (jump > 1f)
		{
			jump = 1f;
		}
		else if (jump < 0.05f)
		{
			jump = 0.05f;
		}
		if (speed > 1f)
		{
			speed = 1f;
		}
		else if (speed < 0.05f)
		{
			speed = 0.05f;
		}
		PowerStats.fillAmount = power;
		JumpStats.fillAmount = jump;
		SpeedStats.fillAmount = speed;
	}
}
