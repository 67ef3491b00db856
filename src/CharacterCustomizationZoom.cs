using UnityEngine;

/// <summary>
/// Moves the camera on this object between a fixed start pose and an animated zoom. Start records
/// the start position and rotation. zoom(true) replays the attached animation from its beginning,
/// and zoom(false) disables it and snaps back to the recorded pose.
/// </summary>
public class CharacterCustomizationZoom : MonoBehaviour
{
	private Camera _camera;

	private Animation _animation;

	private Vector3 startPosition;

	private Quaternion startRotation;

	private bool zoomIn;

	private float rectX;

	private float rectY;

	private float rectW;

	private float rectH;

	private void Start()
	{
		_camera = camera;
		_animation = animation;
		startPosition = transform.position;
		startRotation = transform.rotation;
	}

	public void zoom(bool zoomIn)
	{
		// Repeated calls with the same state do nothing, so the animation does not restart on
		// every call.
		if (zoomIn == this.zoomIn)
		{
			return;
		}
		this.zoomIn = zoomIn;
		_animation.enabled = zoomIn;
		if (zoomIn)
		{
			animation.Rewind();
			animation.Play();
			return;
		}
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
