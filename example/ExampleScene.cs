using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A scene of the game as its scene file would hold it: the objects, their scripts and the
/// references the Inspector sets. Art is blank placeholders.
/// </summary>
public abstract class ExampleScene
{
	/// <summary>
	/// The scenes the start knows, by name; null for any other.
	/// </summary>
	public static ExampleScene Create(string name)
	{
		if (name == SceneManager.catCustomization)
		{
			return new CatCustomizationScene();
		}
		if (name == SceneManager.chooseLevel)
		{
			return new ChooseLevelScene();
		}
		if (Levels.Instance.levels.Any(l => l.sceneName == name))
		{
			return new LevelScene(name);
		}
		return null;
	}

	public abstract string Name { get; }

	/// <summary>
	/// The scene's main script, whose public fields `set` changes.
	/// </summary>
	public abstract MonoBehaviour Script { get; }

	/// <summary>
	/// The scripts the scene's buttons call, in the order a handler is looked for.
	/// </summary>
	public abstract IEnumerable<MonoBehaviour> Buttons { get; }

	public abstract void Build();

	/// <summary>
	/// What the screen shows beyond its labels and shown panels.
	/// </summary>
	public virtual IEnumerable<string> Screen()
	{
		return Enumerable.Empty<string>();
	}

	/// <summary>
	/// A root for the scene's objects, inactive until activate, so that every reference is
	/// set before any Awake runs, as when a scene loads.
	/// </summary>
	protected static GameObject root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static void activate(GameObject root)
	{
		root.SetActive(true);
	}

	protected static GameObject child(Transform parent, string name, Vector3 localPosition = default(Vector3))
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		return go;
	}

	protected static T add<T>(Transform parent, string name) where T : Component
	{
		return child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// Gives each empty reference of a script (and of the [Serializable] groups in it) an
	/// object of its own under the script's object, named after the field; a script made so is wired
	/// in turn. References already set stay.
	/// </summary>
	protected static void wire(Component script)
	{
		wireFields(script, script.transform);
	}

	private static void wireFields(object target, Transform parent)
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
		{
			object value = field.GetValue(target);
			Type type = field.FieldType;
			if (value == null && type == typeof(GameObject))
			{
				field.SetValue(target, child(parent, field.Name));
			}
			else if (value == null && type == typeof(Transform))
			{
				field.SetValue(target, child(parent, field.Name).transform);
			}
			else if (value == null && typeof(Component).IsAssignableFrom(type))
			{
				Component made = child(parent, field.Name).AddComponent(type);
				field.SetValue(target, made);
				if (type.Assembly == typeof(CharacterCustomization).Assembly)
				{
					wire(made);
				}
			}
			else if (value != null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly == typeof(CharacterCustomization).Assembly)
			{
				wireFields(value, parent);
			}
		}
	}

	protected static AnimationClip clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	/// <summary>
	/// The shop popup both menu scenes hold: the seven packs of InAppController, with its
	/// Gems and Gold labels.
	/// </summary>
	protected static InAppGUIController shop(Transform parent)
	{
		InAppGUIController popup = add<InAppGUIController>(parent, "ShopPopup");
		InAppController controller = popup.gameObject.AddComponent<InAppController>();
		wire(controller);
		foreach (InAppValues.InAppType type in Enum.GetValues(typeof(InAppValues.InAppType)))
		{
			InAppData pack = add<InAppData>(popup.transform, type.ToString().Replace("_", ""));
			pack.Type = type;
			pack.InAppGUI.GemContainer = child(pack.transform, "GemContainer").transform;
			add<UILabel>(pack.InAppGUI.GemContainer, "GemsLabel");
			pack.InAppGUI.GoldContainer = child(pack.transform, "GoldContainer", new Vector3(40f, 0f, 0f)).transform;
			add<UILabel>(pack.InAppGUI.GoldContainer, "GoldLabel");
			pack.InAppGUI.Title = add<UILabel>(pack.transform, "Title");
			pack.InAppGUI.Cost = add<UILabel>(pack.transform, "Cost");
		}
		return popup;
	}

	/// <summary>
	/// The scene's message box for purchases.
	/// </summary>
	protected static InfoFeedback feedback(Transform parent)
	{
		InfoFeedback info = add<InfoFeedback>(parent, "InfoFeedback");
		info.feedbackPanel = add<PanelAnimationInfo>(info.transform, "FeedbackPanel");
		info.feedbackText = add<UILabel>(info.feedbackPanel.transform, "FeedbackText");
		info.goldLabel = add<UILabel>(info.feedbackPanel.transform, "FeedbackGold");
		info.gemsLabel = add<UILabel>(info.feedbackPanel.transform, "FeedbackGems");
		wire(info);
		return info;
	}

	protected static string path(Transform t)
	{
		return t.parent == null ? t.name : path(t.parent) + "/" + t.name;
	}
}
