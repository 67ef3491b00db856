// Stand-in for the GameAnalytics SDK: no service is reached; every event is kept, in order and
// with its fields, in GameAnalytics.events, and logged.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType
	{
		Source,
		Sink
	}

	public enum GAProgressionStatus
	{
		Start,
		Complete,
		Fail
	}

	public class GameAnalytics : MonoBehaviour
	{
		/// <summary>
		/// Every event sent, as "Kind field field …".
		/// </summary>
		public static readonly List<string> events = new List<string>();

		/// <summary>
		/// No field is checked here and every event is kept, unlike GameAnalytics, which drops and
		/// logs an event whose fields fail its checks.
		/// </summary>
		private static void send(params object[] fields)
		{
			string line = string.Join(" ", fields);
			events.Add(line);
			Debug.Log("GA " + line);
		}

		public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
		{
			send("Business", currency, amount, itemType, itemId, cartType, receipt, signature);
		}

		public static void NewDesignEvent(string eventName)
		{
			send("Design", eventName);
		}

		public static void NewDesignEvent(string eventName, float eventValue)
		{
			send("Design", eventName, eventValue);
		}

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			send("Resource", flowType, currency, amount, itemType, itemId);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02)
		{
			send("Progression", progressionStatus, progression01, progression02);
		}

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score)
		{
			send("Progression", progressionStatus, progression01, progression02, score);
		}

		public static void SetCustomDimension01(string dimension) { send("Dimension01", dimension); }

		public static void SetCustomDimension02(string dimension) { send("Dimension02", dimension); }

		public static void SetCustomDimension03(string dimension) { send("Dimension03", dimension); }
	}
}
