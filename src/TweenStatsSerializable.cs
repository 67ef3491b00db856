using System;

[Serializable]
public class TweenStatsSerializable : StateStatsSerializable
{
	/// <summary>
	/// The path FakeTween walks; without one the NPC idles.
	/// </summary>
	public FakePath fakePath;

	[NonSerialized]
	public int FakePathPoint;
}
