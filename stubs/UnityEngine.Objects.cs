// Stand-in for Unity's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Unity is not rebuilt; this keeps just enough of its behaviour for the
// game's scripts to run: components on objects, a transform hierarchy, Awake on AddComponent, the
// serializer's filling of [Serializable] fields, Instantiate, Destroy, Find, SendMessage and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		private static bool isNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			if (isNull(a) || isNull(b))
			{
				return isNull(a) && isNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !isNull(o); }

		/// <summary>
		/// This compares references only, so a destroyed object's Equals(null) is false here,
		/// unlike Unity, where Equals follows the null rules of ==.
		/// </summary>
		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = Cloner.CloneTree(source, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.name = source.name + "(Clone)";
			Cloner.AwakeTree(copy);
			return (Object)map[original];
		}

		/// <summary>
		/// Removes the object at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!isNull(obj))
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		/// <summary>
		/// No OnDisable or OnDestroy is called on the removed scripts in this stub, unlike Unity,
		/// which calls both.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			if (isNull(obj))
			{
				return;
			}
			Component component = obj as Component;
			// A Transform is removed like any other component here, whereas Unity refuses to
			// destroy a Transform and tells you to destroy its GameObject instead.
			if (component != null)
			{
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray())
			{
				DestroyImmediate(child.gameObject);
			}
			go.transform.SetParent(null, false);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			go.destroyed = true;
			Engine.sceneObjects.Remove(go);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.sceneObjects.ToArray().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<T>()).ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.sceneObjects.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					return go;
				}
				Component c = go.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool isAsset;

		private bool active = true;

		private readonly Transform ownTransform;

		public string tag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			isAsset = Engine.buildingPrefabs;
			ownTransform = new Transform();
			ownTransform.attach(this);
			components.Add(ownTransform);
			if (!isAsset)
			{
				Engine.sceneObjects.Add(this);
			}
		}

		public GameObject(string name, params Type[] componentTypes) : this(name)
		{
			foreach (Type t in componentTypes)
			{
				AddComponent(t);
			}
		}

		public Transform transform { get { return ownTransform; } }

		internal void SetActiveSilently(bool value) { active = value; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = ownTransform.parent;
				return active && !isAsset && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// No OnEnable or OnDisable is called in this stub, unlike Unity. Only Awake reaches
		/// scripts that have not yet been woken.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
			{
				Cloner.AwakeTree(this);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the component (after any component its RequireComponent asks for), fills its
		/// null [Serializable] fields as the serializer would, and calls Awake when the object is
		/// active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.requiredType) == null)
				{
					AddComponent(required.requiredType);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.attach(this);
			components.Add(c);
			Serializer.Fill(c);
			if (activeInHierarchy)
			{
				Cloner.Awake(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Searches this object, then its children depth first; inactive objects are skipped
		/// unless includeInactive.
		/// </summary>
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] found = GetComponentsInChildren<T>(includeInactive);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> result = new List<T>();
			collect(this, includeInactive, result);
			return result.ToArray();
		}

		private static void collect<T>(GameObject go, bool includeInactive, List<T> result)
		{
			if (!includeInactive && !go.activeSelf)
			{
				return;
			}
			result.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children)
			{
				collect(child.gameObject, includeInactive, result);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		/// <summary>
		/// Calls the named method, public or not, on every MonoBehaviour of this object. A
		/// method with one parameter gets the value; one with none is called without it.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = Engine.FindMethod(mb.GetType(), methodName, value);
				if (method != null)
				{
					received = true;
					method.Invoke(mb, method.GetParameters().Length == 1 ? new object[] { value } : null);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.sceneObjects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		public static GameObject Find(string name)
		{
			return Engine.sceneObjects.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}
	}

	public class Component : Object
	{
		private GameObject owner;

		internal void attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it on the component
		/// and leaves its GameObject's name as it was. In Unity, setting a component's name renames
		/// its GameObject.
		/// </summary>
		public override string name
		{
			get { return owner.name; }
		}

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so turning it on or off calls nothing, unlike Unity, whose setter
		/// calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		/// <summary>
		/// Calls the named method, public or private, after the given seconds of game time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.timers.Add(new Engine.Timer(this, methodName, Time.time + time, -1f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke()
		{
			Engine.timers.RemoveAll(t => t.target == this);
		}

		public void CancelInvoke(string methodName)
		{
			Engine.timers.RemoveAll(t => t.target == this && t.method == methodName);
		}

	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// These are public fields here, unlike Unity's properties, so code such as
		/// transform.localPosition.x = 1 compiles and changes the transform in this stub, while
		/// Unity rejects it at compile time.
		/// </summary>
		public Vector3 localPosition = Vector3.zero;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		/// <summary>
		/// Moves this transform under another; with worldPositionStays it keeps its place,
		/// turn and size in the world.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(divide(worldScale.x, parentScale.x), divide(worldScale.y, parentScale.y), divide(worldScale.z, parentScale.z));
			}
		}

		private static float divide(float a, float b) { return b == 0f ? 0f : a / b; }

		public Vector3 position
		{
			get
			{
				return parentTransform == null ? localPosition
					: parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(divide(v.x, s.x), divide(v.y, s.y), divide(v.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Finds a direct child by name, or a descendant by a path such as "a/b".
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.FirstOrDefault(c => c.name == part);
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		/// <summary>
		/// Enumerates a copy of the children, so they may be moved while enumerating.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			// Unity's own enumerator walks the live child list by index, so a child moved or
			// destroyed during the loop can make it skip siblings there but not here.
			return children.ToArray().GetEnumerator();
		}
	}

	/// <summary>
	/// What Unity's serializer and Instantiate do with a component's fields.
	/// </summary>
	internal static class Serializer
	{
		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		}

		internal static bool IsSerializableClass(Type t)
		{
			return t.IsClass && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		internal static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return f;
				}
			}
		}

		/// <summary>
		/// Fills null serialized fields of [Serializable] class types with new objects, and
		/// null serialized lists and arrays with empty ones, down through nested classes.
		/// </summary>
		internal static void Fill(object target, int depth = 0)
		{
			if (depth > 8)
			{
				return;
			}
			foreach (FieldInfo f in Fields(target.GetType()).Where(IsSerialized))
			{
				object value = f.GetValue(target);
				if (value == null)
				{
					if (f.FieldType.IsArray)
					{
						value = Array.CreateInstance(f.FieldType.GetElementType(), 0);
					}
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					{
						value = Activator.CreateInstance(f.FieldType);
					}
					else if (IsSerializableClass(f.FieldType))
					{
						value = Activator.CreateInstance(f.FieldType, true);
					}
					f.SetValue(target, value);
				}
				if (value != null && IsSerializableClass(f.FieldType))
				{
					Fill(value, depth + 1);
				}
			}
		}
	}

	/// <summary>
	/// Instantiate's copy of an object tree, and the Awake calls that follow it.
	/// </summary>
	internal static class Cloner
	{
		internal static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			bool building = Engine.buildingPrefabs;
			Engine.buildingPrefabs = false;
			GameObject copy = copyObjects(source, map);
			Engine.buildingPrefabs = building;
			foreach (KeyValuePair<object, object> pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					copyFields(pair.Key, pair.Value, map, pair.Key.GetType().Assembly == typeof(Object).Assembly);
				}
			}
			return copy;
		}

		private static GameObject copyObjects(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveSilently(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = copyObjects(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		/// <summary>
		/// The engine's own components keep all their state; a script keeps its serialized
		/// fields and starts the rest afresh, as Unity does.
		/// </summary>
		private static void copyFields(object from, object to, Dictionary<object, object> map, bool allFields)
		{
			foreach (FieldInfo f in Serializer.Fields(from.GetType()))
			{
				if (f.DeclaringType.Assembly == typeof(Object).Assembly && !allFields)
				{
					if (f.DeclaringType != typeof(Behaviour))
					{
						continue;
					}
				}
				if (f.Name == "owner" || f.Name == "awoken" || f.Name == "started" || f.Name == "destroyed")
				{
					continue;
				}
				if (!allFields && !Serializer.IsSerialized(f))
				{
					continue;
				}
				f.SetValue(to, copyValue(f.GetValue(from), map, allFields));
			}
		}

		private static object copyValue(object value, Dictionary<object, object> map, bool allFields)
		{
			if (value == null)
			{
				return null;
			}
			object mapped;
			if (map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			Type t = value.GetType();
			if (value is Object || t.IsValueType || value is string || value is Delegate)
			{
				return value;
			}
			if (t.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(copyValue(source.GetValue(i), map, allFields), i);
				}
				return copy;
			}
			if (value is IList && t.IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					copy.Add(copyValue(item, map, allFields));
				}
				return copy;
			}
			if (Serializer.IsSerializableClass(t))
			{
				object copy = Activator.CreateInstance(t, true);
				copyFields(value, copy, map, allFields);
				return copy;
			}
			return value;
		}

		internal static void AwakeTree(GameObject root)
		{
			if (!root.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in root.components.ToArray())
			{
				Awake(c);
			}
			foreach (Transform child in root.transform.children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.awoken && !mb.destroyed)
			{
				mb.awoken = true;
				Engine.Call(mb, "Awake");
			}
		}
	}
}
