using UnityEngine;

/// <summary>
/// The points a FakeTween NPC walks in order, starting from the nearest and going back to
/// the first after the last.
/// </summary>
public class FakePath : MonoBehaviour
{
	public Transform[] points;

	public int getNearestPoint(Vector3 position)
	{
		int nearest = 0;
		for (int i = 1; i < points.Length; i++)
		{
			if ((points[i].position - position).sqrMagnitude < (points[nearest].position - position).sqrMagnitude)
			{
				nearest = i;
			}
		}
		return nearest;
	}

	public int getNextPoint(int point)
	{
		return (point + 1) % points.Length;
	}

	public Vector3 getPoint(int point)
	{
		return points[point].position;
	}
}
