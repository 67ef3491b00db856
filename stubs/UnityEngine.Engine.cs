// Stand-in for Unity's player loop and its static services (UnityEngine): Time, Application,
// Debug, PlayerPrefs (kept in memory), QualitySettings and the attributes the scripts use. Engine is
// this stand-in's own handle on the loop: the start and the tests step frames through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// The frame loop: Start once, FixedUpdate and the rigidbodies' motion, Update, the
	/// Invoke timers, then the objects destroyed during the frame.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();

		internal static readonly List<Object> pendingDestroy = new List<Object>();

		internal static readonly List<Timer> timers = new List<Timer>();

		/// <summary>
		/// While true, new GameObjects are assets (prefabs): outside the scene, never
		/// awoken or updated; Instantiate makes scene objects from them.
		/// </summary>
		public static bool buildingPrefabs;

		internal class Timer
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public float due;
			public readonly float rate;

			public Timer(MonoBehaviour target, string method, float due, float rate)
			{
				this.target = target;
				this.method = method;
				this.due = due;
				this.rate = rate;
			}
		}

		public static void Step(float dt = FrameTime)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> unstarted;
			while ((unstarted = live().Where(mb => !mb.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour mb in unstarted)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in live())
			{
				Call(mb, "FixedUpdate");
			}
			foreach (Rigidbody body in sceneObjects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Rigidbody>()))
			{
				if (!body.isKinematic)
				{
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			foreach (MonoBehaviour mb in live())
			{
				Call(mb, "Update");
			}
			foreach (Timer timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToArray())
			{
				if (!timers.Contains(timer))
				{
					continue;
				}
				if (timer.rate > 0f)
				{
					timer.due += timer.rate;
				}
				else
				{
					timers.Remove(timer);
				}
				if (timer.target)
				{
					MethodInfo method = FindMethod(timer.target.GetType(), timer.method, null);
					if (method == null)
					{
						Debug.LogError("Trying to Invoke method: " + timer.target.GetType().Name + "." + timer.method + " couldn't be called.");
						continue;
					}
					invoke(method, timer.target, null);
				}
			}
			foreach (Object obj in pendingDestroy.ToArray())
			{
				Object.DestroyImmediate(obj);
			}
			pendingDestroy.Clear();
		}

		/// <summary>
		/// Runs frames for the given seconds of game time.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		/// <summary>
		/// Ends the current scene: every scene object and timer goes. Saved prefs stay.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject go in sceneObjects.ToArray())
			{
				Object.DestroyImmediate(go);
			}
			timers.Clear();
			pendingDestroy.Clear();
		}

		private static IEnumerable<MonoBehaviour> live()
		{
			return sceneObjects.ToArray()
				.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<MonoBehaviour>().ToArray())
				.Where(mb => mb.enabled && mb.awoken && !mb.destroyed);
		}

		internal static MethodInfo FindMethod(Type type, string name, object argument)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name).ToArray();
				MethodInfo withArgument = candidates.FirstOrDefault(m => m.GetParameters().Length == 1
					&& (argument == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(argument)));
				MethodInfo plain = candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
				MethodInfo found = argument != null ? (withArgument ?? plain) : (plain ?? withArgument);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		internal static void Call(MonoBehaviour target, string name)
		{
			MethodInfo method = FindMethod(target.GetType(), name, null);
			if (method != null && method.GetParameters().Length == 0)
			{
				invoke(method, target, null);
			}
		}

		private static void invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		public static float time;

		public static float deltaTime = Engine.FrameTime;

		public static float timeScale = 1f;
	}

	public static class Application
	{
		/// <summary>
		/// The scene last loaded or asked for through LoadLevel.
		/// </summary>
		public static string loadedLevelName = "";

		/// <summary>
		/// Every scene asked for, in order.
		/// </summary>
		public static readonly List<string> levelRequests = new List<string>();

		/// <summary>
		/// The stand-in device is online.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel(string name)
		{
			Debug.Log("Application.LoadLevel " + name);
			loadedLevelName = name;
			levelRequests.Add(name);
		}
	}

	public static class Debug
	{
		/// <summary>
		/// Every line logged, with its kind: "Log: ", "Warning: " or "Error: ".
		/// </summary>
		public static readonly List<string> messages = new List<string>();

		public static void Log(object message) { messages.Add("Log: " + message); }

		public static void LogWarning(object message) { messages.Add("Warning: " + message); }

		public static void LogError(object message) { messages.Add("Error: " + message); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>
	/// Saved values, kept in memory for the length of the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class QualitySettings
	{
		private static int level = 2;

		public static int GetQualityLevel() { return level; }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type requiredType;

		public RequireComponent(Type requiredType) { this.requiredType = requiredType; }
	}
}
