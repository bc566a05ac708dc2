// Stand-in for the Unity engine (UnityEngine.Component, Transform, Behaviour, MonoBehaviour, coroutines): components on a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	/// <summary>position is the parent's position plus localPosition (no rotation or scale composition).</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform up;

		internal Transform()
		{
		}

		public Transform parent {
			get { return up; }
		}

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (up != null) {
				up.children.Remove(this);
			}
			up = parent;
			if (up != null) {
				up.children.Add(this);
			}
			if (worldPositionStays) {
				position = world;
			}
			Player.Refresh(gameObject);
		}

		/// <summary>A descendant by path "a/b", inactive ones included.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		/// <summary>Switching it runs OnEnable/OnDisable when the object is active in the hierarchy.</summary>
		public bool enabled {
			get { return on; }
			set {
				if (on != value) {
					on = value;
					Player.Refresh(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, isOn, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Runs to the first yield at once; the rest runs in the frames' coroutine step.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.live) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Step();
			if (!c.done) {
				Player.routines.Add(c);
			}
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) {
				c.done = true;
			}
			coroutines.Clear();
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running routine: null resumes next frame, WaitForSeconds after that much game time, a WWW when
	/// it is done, a Coroutine when it ends; a yielded IEnumerator runs nested.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		readonly MonoBehaviour owner;
		internal bool done;
		object wait;
		long frame;
		double until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Ready()
		{
			if (frame >= Player.frames) {
				return false;
			}
			if (wait is WWW) {
				return ((WWW)wait).isDone;
			}
			if (wait is Coroutine) {
				return ((Coroutine)wait).done;
			}
			return Player.now >= until - 1e-6;
		}

		internal void Step()
		{
			while (!done) {
				if (stack.Count == 0) {
					Stop();
					return;
				}
				IEnumerator e = stack.Peek();
				bool more;
				try {
					more = e.MoveNext();
				} catch (Exception x) {
					Debug.LogException(x);
					Stop();
					return;
				}
				if (!more) {
					stack.Pop();
					continue;
				}
				wait = e.Current;
				if (wait is IEnumerator) {
					stack.Push((IEnumerator)wait);
					continue;
				}
				frame = Player.frames;
				until = wait is WaitForSeconds ? Player.now + ((WaitForSeconds)wait).seconds : 0;
				return;
			}
		}

		void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is ignored, unlike Unity, where it places the component in the editor's
		/// Add Component menu.
		/// </summary>
		public AddComponentMenu(string menuName)
		{
		}
	}
}
