/*
 * On Awake, spawns the prefab in obj at the origin unless a GameAnalytics object already exists in
 * the scene.
 */
using UnityEngine;

public class GameAnalyticsSpawner : MonoBehaviour {

	public Object obj;

	private void Awake()
	{
		Debug.Log ("GA.Awake");
		GameAnalyticsSDK.GameAnalytics ga = FindObjectOfType<GameAnalyticsSDK.GameAnalytics> ();

		if (ga == null)
		{
			spawnGAPrefab();
		}
	}


	private void spawnGAPrefab()
	{
		Instantiate(obj, Vector3.zero, Quaternion.identity);
	}
}
