// Stand-in for the Unity engine (UnityEngine): objects, components, the hierarchy and messages.
// Only the members that the game's scripts, the host in example/ and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			Engine.Kept.Add(go);
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		internal bool destroyed;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Engine.Sync(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			Engine.Snapshot(typeof(T).Assembly);
			T c = new T { gameObject = this };
			components.Add(c);
			Engine.Sync(this);
			return c;
		}

		public static GameObject Find(string name) =>
			Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName) => Send(methodName, null, false);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true);

		private void Send(string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy) return;
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				found |= Engine.Call(b, methodName, value, hasValue);
			}
			if (!found) throw new UnityException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() where T : class
		{
			if (!gameObject.activeInHierarchy) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 local;
		public Vector3 eulerAngles;

		public Vector3 localPosition { get => local; set => local = value; }

		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				Engine.Sync(gameObject);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		public void Translate(float x, float y, float z) => local += new Vector3(x, y, z);
		public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal bool notifiedActive;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = (IEnumerator)Engine.Invoke(this, methodName, value, value != null);
			return Engine.StartRoutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) =>
			Engine.Routines.Where(c => c.owner == this && c.name == methodName).ToList().ForEach(c => c.done = true);

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.Timers.Add(new Engine.Timer { owner = this, name = methodName, due = Engine.Now + time, repeat = repeatRate, action = () => Engine.Invoke(this, methodName, null, false) });

		public void CancelInvoke(string methodName) => Engine.Timers.RemoveAll(t => t.owner == this && t.name == methodName);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}
}
