// Stand-in for the Unity engine (the player loop): frames, lifecycle messages, coroutines, destroys, scene loads, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The host's handle on the engine: it runs frames, presses the back key and resets for tests.</summary>
	public static class Player
	{
		const double Step = 0.02;
		static string folder;
		internal static double now;
		internal static long frames, serial;
		internal static int building, assetMode;
		internal static bool backDown, backPending;
		internal static string pendingScene;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<MonoBehaviour> starts = new List<MonoBehaviour>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		public static bool hasQuit { get; internal set; }

		/// <summary>The folder holding Assets/: found by walking up from the current directory, then from the program's.</summary>
		public static string projectFolder {
			get { return folder ?? (folder = FindProject()); }
			set { folder = value; }
		}

		static string FindProject()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory }) {
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent) {
					if (Directory.Exists(Path.Combine(d.FullName, "Assets"))) {
						return d.FullName;
					}
				}
			}
			return Directory.GetCurrentDirectory();
		}

		/// <summary>One frame of 0.02 s: pending Starts, FixedUpdate, Update, coroutines, destroys, a pending scene load.</summary>
		public static void Frame()
		{
			frames++;
			now += Step * Time.timeScale;
			Time.deltaTime = (float)(Step * Time.timeScale);
			backDown = backPending;
			backPending = false;
			RunStarts();
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.done && c.Ready()) {
					c.Step();
				}
			}
			routines.RemoveAll(c => c.done);
			DestroyQueued();
			if (pendingScene != null) {
				// A new scene's Starts and destroys run before anything else can look at it, as before Unity's first frame of it.
				LoadScene();
				RunStarts();
				DestroyQueued();
			}
			backDown = false;
		}

		static void DestroyRoots()
		{
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null) {
					DestroyNow(go);
				}
			}
		}

		static void DestroyQueued()
		{
			while (doomed.Count > 0) {
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list) {
					DestroyNow(o);
				}
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in starts.ToArray()) {
				starts.Remove(mb);
				if (mb.isOn && !mb.started) {
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}

		/// <summary>Runs frames until that much game time has passed (or the game quits).</summary>
		public static void Wait(float seconds)
		{
			long n = (long)Math.Ceiling(seconds / Step - 1e-6);
			for (long i = 0; i < n && !hasQuit; i++) {
				Frame();
			}
		}

		/// <summary>The device's back key: Input.GetKeyDown(KeyCode.Escape) is true during the next frame.</summary>
		public static void PressBack()
		{
			backPending = true;
		}

		/// <summary>For tests: destroys every object, drops coroutines, resets time, input and the quit flag, and
		/// forgets the PlayerPrefs cache. Registered scenes and prefabs stay.</summary>
		public static void Reset()
		{
			DestroyRoots();
			objects.Clear();
			routines.Clear();
			starts.Clear();
			doomed.Clear();
			pendingScene = null;
			now = 0;
			frames = 0;
			Time.timeScale = 1;
			Time.deltaTime = (float)Step;
			backDown = backPending = hasQuit = false;
			SceneManager.active = string.Empty;
			PlayerPrefs.Forget();
		}

		static void Broadcast(string message)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour && ((MonoBehaviour)c).isOn && Method(c.GetType(), message) != null) {
						list.Add((MonoBehaviour)c);
					}
				}
			}
			foreach (MonoBehaviour mb in list) {
				if (mb.isOn && mb.started) {
					Call(mb, message);
				}
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			Dictionary<string, MethodInfo> byName;
			if (!methods.TryGetValue(type, out byName)) {
				methods[type] = byName = new Dictionary<string, MethodInfo>();
			}
			MethodInfo m;
			if (!byName.TryGetValue(name, out m)) {
				BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
					m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
				}
				byName[name] = m;
			}
			return m;
		}

		/// <summary>Sends a message found by name at any access level; an exception is printed and play goes on.</summary>
		internal static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = Method(mb.GetType(), message);
			if (m == null) {
				return;
			}
			try {
				IEnumerator routine = m.Invoke(mb, null) as IEnumerator;
				if (routine != null) {
					mb.StartCoroutine(routine);
				}
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				Refresh(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				Refresh(child.gameObject);
			}
		}

		/// <summary>Brings a behaviour's messages in line with its state: Awake the first time it is live, then
		/// OnEnable/OnDisable as it becomes live and enabled or stops being so; coroutines stop when it stops being live.</summary>
		internal static void Refresh(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || building > 0 || mb.destroyed) {
				return;
			}
			bool live = mb.gameObject.live && !mb.dying;
			if (live && !mb.awoken) {
				mb.awoken = true;
				Call(mb, "Awake");
				live = mb.gameObject.live && !mb.dying;
			}
			if (live && mb.enabled && !mb.isOn) {
				mb.isOn = true;
				Call(mb, "OnEnable");
				if (!mb.started && !starts.Contains(mb)) {
					starts.Add(mb);
				}
			} else if (!(live && mb.enabled) && mb.isOn) {
				mb.isOn = false;
				Call(mb, "OnDisable");
			}
			if (!live || !mb.enabled) {
				mb.StopAllCoroutines();
			}
		}

		/// <summary>Runs a builder with lifecycle deferred, then Awake/OnEnable for what it made, in creation order.</summary>
		internal static void Build(Action build)
		{
			long first = serial;
			building++;
			try {
				build();
			} finally {
				building--;
			}
			if (building == 0) {
				foreach (GameObject go in objects.ToArray()) {
					if (go.serial >= first) {
						foreach (Component c in go.components.ToArray()) {
							Refresh(c);
						}
					}
				}
			}
		}

		internal static void QueueDestroy(Object o)
		{
			if (o) {
				doomed.Add(o);
			}
		}

		static void DestroyNow(Object o)
		{
			if (!o) {
				return;
			}
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null) {
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree) {
					g.dying = true;
				}
				Refresh(go);
				if (go.transform.up != null) {
					go.transform.up.children.Remove(go.transform);
					go.transform.up = null;
				}
				foreach (GameObject g in tree) {
					g.destroyed = true;
					foreach (Component c in g.components) {
						c.destroyed = true;
					}
				}
				objects.RemoveAll(g => g.destroyed);
			} else if (comp != null) {
				if (comp is Transform) {
					Debug.LogError("Destroying the transform component is not permitted.");
					return;
				}
				comp.dying = true;
				Refresh(comp);
				comp.destroyed = true;
				comp.gameObject.components.Remove(comp);
			} else {
				o.destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children) {
				Collect(child.gameObject, tree);
			}
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the new scene.</summary>
		static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.keep) {
					DestroyNow(go);
				}
			}
			SceneManager.active = name;
			Build(SceneManager.builders[name]);
		}

		/// <summary>Copies an object with its children and components (field values; references into the copied
		/// hierarchy point at the copies; lists and arrays are new), then wakes the copy.</summary>
		internal static Object Clone(Object original)
		{
			if (!original) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : original as GameObject;
			if (source == null) {
				throw new ArgumentException("Instantiate copies GameObjects and components only: " + original);
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() => {
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map) {
					if (pair.Key is Component && !(pair.Key is Transform)) {
						CopyFields((Component)pair.Key, (Component)pair.Value, map);
					}
				}
			});
			return comp != null ? map[comp] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.active = source.active;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.up = parent;
			if (parent != null) {
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					map[c] = go.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in source.transform.children) {
				CopyTree(child.gameObject, go.transform, map);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(flags)) {
					if (!typeof(UnityEvent).IsAssignableFrom(f.FieldType)) {
						f.SetValue(to, Remap(f.GetValue(from), map, true));
					}
				}
			}
			if (from is Behaviour) {
				((Behaviour)to).on = ((Behaviour)from).on;
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map, bool lists)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped)) {
				return mapped;
			}
			IList list = value as IList;
			if (!lists || list == null || !(value is Array || value.GetType().IsGenericType)) {
				return value;
			}
			Array array = value as Array;
			IList copy = array != null ? Array.CreateInstance(array.GetType().GetElementType(), array.Length) : (IList)Activator.CreateInstance(value.GetType());
			for (int i = 0; i < list.Count; i++) {
				if (array != null) {
					copy[i] = Remap(list[i], map, false);
				} else {
					copy.Add(Remap(list[i], map, false));
				}
			}
			return copy;
		}

		/// <summary>OnApplicationQuit to every live behaviour, then every object is destroyed (OnDisable), then the quit flag.</summary>
		internal static void Quit()
		{
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component c in go.components.ToArray()) {
					if (c is MonoBehaviour && go.live) {
						Call((MonoBehaviour)c, "OnApplicationQuit");
					}
				}
			}
			DestroyRoots();
			hasQuit = true;
		}
	}
}
