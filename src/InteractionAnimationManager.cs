using UnityEngine;

/// <summary>
/// Plays a character's focus (roar) and idle clips on its Animation.
/// </summary>
public class InteractionAnimationManager : MonoBehaviour
{
	public string focusAnimationName = "focus";

	public string idleAnimationName = "idle";

	public void playFocusAnimation(float speed)
	{
		animation[focusAnimationName].speed = speed;
		animation.CrossFade(focusAnimationName);
	}

	public void backToIdle()
	{
		animation.CrossFade(idleAnimationName);
	}
}
