using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the scenes the start knows: builds a scene, runs the frames, sends the
/// presses, and builds the next scene when a handler loads one. A line is one of:
/// <list type="bullet">
/// <item>a button's handler with its arguments (changeItemNext, InApp_3, chooseLevel House 2 0), sent
/// to the scene's scripts as NGUI's button would send it;</item>
/// <item>Type.method args: a public method of a scene object of that type, or a static one
/// (PrefsKeys.setCharacterForceToBuyIndex 1), standing in for the parts of the game outside this code;</item>
/// <item>wait N: N seconds of frames;</item>
/// <item>set FIELD VALUE: a public field of the scene's script, set as the Inspector does.</item>
/// </list>
/// Every line is followed by one frame.
/// </summary>
public class Stage
{
	public ExampleScene scene;

	private int levelRequestsSeen;

	private readonly Dictionary<IList, int> seen = new Dictionary<IList, int>();

	/// <summary>
	/// Outside lists whose new entries the screen shows, by what they are.
	/// </summary>
	private readonly Dictionary<string, IList> records = new Dictionary<string, IList>
	{
		{ "analytics", GameAnalyticsSDK.GameAnalytics.events },
		{ "android", AndroidActivity.calls },
		{ "store", AndroidStore.calls },
		{ "achievements", Social.reported },
		{ "facebook", FB.posts },
		{ "share", NativeShare.shared },
		{ "cloud save", CloudSave.saved },
		{ "photon", ExitGames.Client.Photon.PhotonNetwork.connectRequests },
		{ "log", UnityEngine.Debug.messages },
	};

	public void Open(string sceneName)
	{
		Engine.Clear();
		Application.loadedLevelName = sceneName;
		levelRequestsSeen = Application.levelRequests.Count;
		scene = ExampleScene.Create(sceneName);
		if (scene != null)
		{
			scene.Build();
			Engine.Step();
		}
	}

	public void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string[] args = words.Skip(1).ToArray();
		if (words[0] == "wait")
		{
			Engine.Run(float.Parse(args[0], CultureInfo.InvariantCulture));
		}
		else if (words[0] == "set")
		{
			FieldInfo field = scene.Script.GetType().GetField(args[0]);
			int used = 1;
			field.SetValue(scene.Script, Convert(field.FieldType, args, ref used));
		}
		else if (words[0].Contains("."))
		{
			callTyped(words[0], args);
		}
		else
		{
			Press(words[0], args);
		}
		Engine.Step();
		openRequestedScene();
	}

	/// <summary>
	/// Sends a button's press to the first of the scene's scripts with that handler.
	/// </summary>
	public void Press(string handler, params string[] args)
	{
		if (scene == null)
		{
			throw new ArgumentException("the scene is not part of the start");
		}
		foreach (MonoBehaviour script in scene.Buttons)
		{
			if (invoke(script.GetType(), script, handler, args, BindingFlags.Instance | BindingFlags.Public))
			{
				return;
			}
		}
		throw new ArgumentException("no button calls " + handler + " in " + scene.Name);
	}

	private void callTyped(string name, string[] args)
	{
		string typeName = name.Substring(0, name.LastIndexOf('.'));
		string method = name.Substring(typeName.Length + 1);
		Type type = typeof(CharacterCustomization).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes())
			.FirstOrDefault(t => t.FullName == typeName || t.Name == typeName);
		if (type == null)
		{
			throw new ArgumentException("no type " + typeName);
		}
		if (type == typeof(InAppController) || type == typeof(InAppAndroid) || type == typeof(CallAndroidHelper))
		{
			throw new ArgumentException(typeName + " takes only the store's and the ads' answers");
		}
		if (invoke(type, null, method, args, BindingFlags.Static | BindingFlags.Public))
		{
			return;
		}
		object target = typeof(MonoBehaviour).IsAssignableFrom(type) ? UnityEngine.Object.FindObjectOfType(type) : null;
		if (target == null || !invoke(type, target, method, args, BindingFlags.Instance | BindingFlags.Public))
		{
			throw new ArgumentException("no " + name + " taking " + string.Join(" ", args));
		}
	}

	private static bool invoke(Type type, object target, string name, string[] args, BindingFlags flags)
	{
		foreach (MethodInfo method in type.GetMethods(flags).Where(m => m.Name == name))
		{
			object[] values = new object[method.GetParameters().Length];
			int used = 0;
			try
			{
				for (int i = 0; i < values.Length; i++)
				{
					values[i] = Convert(method.GetParameters()[i].ParameterType, args, ref used);
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				continue;
			}
			if (used != args.Length)
			{
				continue;
			}
			try
			{
				method.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Reads a value of the type from the words, from the one at used on: a number, a
	/// flag, an enum member, a word, or an object built from the words its fullest constructor
	/// takes (a level is "House 2 0").
	/// </summary>
	public static object Convert(Type type, string[] words, ref int used)
	{
		if (type == typeof(string))
		{
			return words[used++];
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, words[used++], true);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			throw new ArgumentException("a scene object is not written on a line");
		}
		if (type.IsPrimitive)
		{
			return System.Convert.ChangeType(words[used++], type, CultureInfo.InvariantCulture);
		}
		ConstructorInfo constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
		object[] values = new object[constructor.GetParameters().Length];
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = Convert(constructor.GetParameters()[i].ParameterType, words, ref used);
		}
		return constructor.Invoke(values);
	}

	private void openRequestedScene()
	{
		while (levelRequestsSeen < Application.levelRequests.Count)
		{
			Open(Application.levelRequests[levelRequestsSeen++]);
		}
	}

	/// <summary>
	/// Whether no panel around it is hidden.
	/// </summary>
	private static bool visible(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			PanelAnimationInfo panel = t.GetComponent<PanelAnimationInfo>();
			if (panel != null && !panel.shown)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// What the screen shows, and what reached the outside services since the last call.
	/// </summary>
	public string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("scene " + Application.loadedLevelName + (scene == null ? " (not part of the start)" : "")
			+ " | gold " + PrefsKeysMain.getGold() + " | gems " + PrefsKeysMain.getGems());
		if (scene != null)
		{
			IEnumerable<UILabel> labels = UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.text.Length > 0 && visible(l.transform));
			screen.AppendLine("labels: " + string.Join(" | ", labels.Select(l => l.name + "=" + l.text)));
			IEnumerable<PanelAnimationInfo> panels = UnityEngine.Object.FindObjectsOfType<PanelAnimationInfo>().Where(p => p.shown);
			screen.AppendLine("shown: " + string.Join(", ", panels.Select(p => p.name)));
			foreach (string line in scene.Screen())
			{
				screen.AppendLine(line);
			}
		}
		foreach (KeyValuePair<string, IList> record in records)
		{
			int from;
			seen.TryGetValue(record.Value, out from);
			for (int i = Math.Min(from, record.Value.Count); i < record.Value.Count; i++)
			{
				object entry = record.Value[i];
				if (record.Key == "log" && entry.ToString().StartsWith("Log: "))
				{
					continue;
				}
				screen.AppendLine(record.Key + ": " + (entry is IDictionary ? string.Join(", ", ((IDictionary<string, object>)entry).Select(p => p.Key + "=" + p.Value)) : entry));
			}
			seen[record.Value] = record.Value.Count;
		}
		return screen.ToString().TrimEnd();
	}
}
