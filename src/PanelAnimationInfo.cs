using UnityEngine;

/// <summary>
/// Shows and hides a GUI panel; shown tells which it is. enableCollider switches the colliders of
/// the panel's buttons, so a panel can stay on screen without taking presses.
/// </summary>
public class PanelAnimationInfo : MonoBehaviour
{
	public bool shown;

	public void Animate(bool show)
	{
		Animate(show, false);
	}

	/// <summary>
	/// instant skips the panel's show or hide tween.
	/// </summary>
	public void Animate(bool show, bool instant)
	{
		shown = show;
	}

	public void enableCollider(bool enable)
	{
		foreach (Collider c in GetComponentsInChildren<Collider>(true))
		{
			c.enabled = enable;
		}
	}
}
