using System;

/// <summary>
/// Whether and how often a state plays its audio, in seconds.
/// </summary>
[Serializable]
public class StateAudio
{
	public bool playAudio;

	public bool playRepeatedly;

	public bool playInRandomFrequency;

	public float defaultFrequency = 1f;

	public float minFrequency = 1f;

	public float maxFrequency = 2f;
}
