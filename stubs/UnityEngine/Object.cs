// Stand-in for the Unity engine (UnityEngine.Object, GameObject): named objects, destroyed-is-null, the object tree and its searches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool dying, destroyed;

		public virtual string name { get; set; }

		public HideFlags hideFlags { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = !x, yNull = !y;
			if (xNull || yNull) {
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			// Unity's Equals compares like ==, so a destroyed object equals null there, but this
			// stub compares references only, so destroyed.Equals(null) is false.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return destroyed ? "null" : name + " (" + GetType().FullName + ")";
		}

		/// <summary>Takes effect at the end of the frame; a GameObject takes its children with it.</summary>
		public static void Destroy(Object obj)
		{
			Player.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go == null) {
				return;
			}
			if (go.transform.parent != null) {
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			// Unity can also copy other kinds of Object, such as a ScriptableObject, but
			// Player.Clone here throws ArgumentException for anything that is not a GameObject or
			// a Component.
			return Player.Clone(original);
		}

		/// <summary>Components on objects active in the hierarchy; the array's runtime type is type[].</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are gathered, so asking for GameObject gives an empty array here,
			// while Unity returns the active GameObjects.
			List<Object> found = new List<Object>();
			foreach (GameObject go in Player.objects) {
				if (go.live) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType(c)) {
							found.Add(c);
						}
					}
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) {
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, isAsset;
		internal long serial;

		public Transform transform { get; private set; }

		public string tag { get; set; } = "Untagged";

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			isAsset = Player.assetMode > 0;
			serial = Player.serial++;
			transform = new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			if (!isAsset) {
				Player.objects.Add(this);
			}
			foreach (Type t in components) {
				AddComponent(t);
			}
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>In a scene, not being destroyed, and active in the hierarchy: its behaviours get messages.</summary>
		internal bool live {
			get { return !isAsset && !dying && !destroyed && activeInHierarchy; }
		}

		public void SetActive(bool value)
		{
			if (active != value) {
				active = value;
				Player.Refresh(this);
			}
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			Player.Refresh(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) {
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		/// <summary>This object always, then children whose own active flag is on, depth first.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) {
				if (child.gameObject.active) {
					Collect(child.gameObject, found);
				}
			}
		}

		/// <summary>An active object by name, or by a path "root/child/..." from a root object.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Player.objects) {
				if (!go.live || go.name != parts[0]) {
					continue;
				}
				if (parts.Length == 1) {
					return go;
				}
				Transform t = go.transform.parent == null ? go.transform.Find(parts[1]) : null;
				if (t != null && t.gameObject.live) {
					return t.gameObject;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Unity throws for a tag that is not defined, here and in the tag setter, but this
			// stub accepts any string and gives an empty array for an unknown tag.
			return Player.objects.FindAll(go => go.live && go.tag == tag).ToArray();
		}
	}
}
