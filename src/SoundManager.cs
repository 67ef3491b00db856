using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
	public float volumeSFX = 1f;

	public float pitchSFX = 1f;

	public AudioSource music;

	public AudioSource sfx;

	public static SoundManager Instance
	{
		get { return instance; }
	}

	private void Awake()
	{
		if (sfx == null)
		{
			sfx = gameObject.AddComponent<AudioSource>();
		}
	}

	public static void StopMusic()
	{
		if (Instance.music != null)
		{
			Instance.music.Stop();
		}
	}

	/// <summary>
	/// Plays a sound effect; cappedID names the group of sounds it belongs to.
	/// </summary>
	public static void PlayCappedSFX(AudioClip clip, string cappedID, float volume, float pitch, Vector3 position)
	{
		Instance.sfx.pitch = pitch;
		Instance.sfx.PlayOneShot(clip, volume);
	}
}
