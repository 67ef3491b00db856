/*
 * Passes a message unchanged to Unity's console log.
 */
using UnityEngine;

public static class StaticHelpers
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
