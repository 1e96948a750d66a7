// Stand-in for the Unity engine (UnityEngine): the frame loop, scene loading and the host side
// (Engine.Scenes, LoadLevel, Step, Reset) that Unity itself would drive. No rendering, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>Exceptions that scripts threw during frames; Unity logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static int Level { get; private set; } = -1;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> Routines = new List<Coroutine>();
		internal static readonly List<Timer> Timers = new List<Timer>();
		internal static double Now;
		internal static double Realtime;
		internal static int Frame;
		internal static int? PendingLevel;
		private static bool building;
		private static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		private static readonly Dictionary<FieldInfo, object> launchStatics = new Dictionary<FieldInfo, object>();
		private static readonly HashSet<Assembly> snapshotted = new HashSet<Assembly>();

		internal class Timer
		{
			public Component owner;
			public string name;
			public double due;
			public float repeat;
			public Action action;
		}

		/// <summary>A new launch: no objects, no prefs, time 0, input clear, Random reseeded, the
		/// scripts' static fields back to their launch values.</summary>
		public static void Reset()
		{
			Objects.Clear(); Kept.Clear(); Routines.Clear(); Timers.Clear(); Errors.Clear();
			Now = Realtime = 0; Frame = 0; PendingLevel = null; Level = -1; building = false;
			Time.timeScale = 1f;
			PlayerPrefs.Clear();
			Input.Clear();
			Random.Reseed();
			Physics2D.Clear();
			Social.Active = null;
			RestoreStatics();
		}

		private static void RestoreStatics()
		{
			foreach (KeyValuePair<FieldInfo, object> f in launchStatics) f.Key.SetValue(null, f.Value);
		}

		/// <summary>Keeps the launch values of the scripts' static fields, the first time a script
		/// of that assembly is added (before any of its code has run).</summary>
		internal static void Snapshot(Assembly scripts)
		{
			if (!snapshotted.Add(scripts)) return;
			foreach (Type t in scripts.GetTypes().Where(t => t.IsSubclassOf(typeof(MonoBehaviour))))
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
					launchStatics[f] = f.GetValue(null);
		}

		/// <summary>Loads at once: destroys what was not kept, builds the level, then OnEnable on the
		/// new active behaviours and OnLevelWasLoaded on the kept ones.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject go in Objects.Where(o => !Kept.Contains(Root(o))).ToList()) Destroy(go);
			building = true;
			try { Scenes[level](); }
			finally { building = false; }
			Level = level;
			foreach (GameObject go in Objects.Where(o => o.transform.parent == null).ToList()) Sync(go);
			foreach (MonoBehaviour b in Behaviours().Where(b => Kept.Contains(Root(b.gameObject))))
				Guard(() => Call(b, "OnLevelWasLoaded", level, true));
		}

		/// <summary>One frame of 0.02 s.</summary>
		public static void Step()
		{
			Frame++;
			Now += FrameTime * Time.timeScale;
			Realtime += FrameTime;
			// Only the behaviours active when the frame began: one activated during it waits a frame.
			List<MonoBehaviour> running = Behaviours().Where(b => b.isActiveAndEnabled).ToList();
			foreach (MonoBehaviour b in running.Where(b => !b.started && b.isActiveAndEnabled))
			{
				b.started = true;
				Guard(() => Call(b, "Start", null, false));
			}
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in running.Where(b => b.started && b.isActiveAndEnabled)) Guard(() => Call(b, "FixedUpdate", null, false));
				Physics2D.Step();
			}
			foreach (MonoBehaviour b in running.Where(b => b.started && b.isActiveAndEnabled)) Guard(() => Call(b, "Update", null, false));
			RunRoutines();
			RunTimers();
			Renderer.UpdateVisibility();
			Input.EndFrame();
			if (PendingLevel.HasValue)
			{
				int level = PendingLevel.Value;
				PendingLevel = null;
				LoadLevel(level);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Step();
		}

		/// <summary>The app goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.isActiveAndEnabled)) Guard(() => Call(b, "OnApplicationPause", paused, true));
		}

		public static IEnumerable<T> FindAll<T>() where T : Component =>
			Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		internal static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static GameObject Root(GameObject go)
		{
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		private static void Destroy(GameObject go)
		{
			go.destroyed = true;
			Objects.Remove(go);
			Routines.RemoveAll(c => c.owner.gameObject == go);
			Timers.RemoveAll(t => t.owner.gameObject == go);
		}

		/// <summary>OnEnable or OnDisable on each behaviour below go whose activeInHierarchy changed.</summary>
		internal static void Sync(GameObject go)
		{
			if (building || go.destroyed) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				bool active = b.isActiveAndEnabled;
				if (active == b.notifiedActive) continue;
				b.notifiedActive = active;
				if (!active) Routines.Where(c => c.owner == b).ToList().ForEach(c => c.done = true);
				Guard(() => Call(b, active ? "OnEnable" : "OnDisable", null, false));
			}
			foreach (Transform child in go.transform.children.ToList()) Sync(child.gameObject);
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				Errors.Add(e);
				Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
			}
		}

		private static MethodInfo[] Methods(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(type, name)] = found = list.ToArray();
			}
			return found;
		}

		/// <summary>Calls the method by name if the behaviour has it; tells whether it had.</summary>
		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			if (Methods(b.GetType(), name).Length == 0) return false;
			Invoke(b, name, value, hasValue);
			return true;
		}

		internal static object Invoke(MonoBehaviour b, string name, object value, bool hasValue)
		{
			MethodInfo[] found = Methods(b.GetType(), name);
			if (found.Length == 0) throw new UnityException(b.GetType().Name + " has no method " + name);
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? found[0];
			try { return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			Routines.Add(c);
			Advance(c);
			return c;
		}

		private static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.done = true;
				return;
			}
			c.resumeFrame = Frame + 1;
			c.resumeAt = c.routine.Current is WaitForSeconds w ? Now + w.seconds : 0;
		}

		private static void RunRoutines()
		{
			foreach (Coroutine c in Routines.ToList())
			{
				if (!c.done && Frame >= c.resumeFrame && Now >= c.resumeAt - 1e-4)
					Guard(() => { try { Advance(c); } catch { c.done = true; throw; } });
			}
			Routines.RemoveAll(c => c.done);
		}

		private static void RunTimers()
		{
			foreach (Timer t in Timers.ToList())
			{
				if (Now < t.due - 1e-4 || !Timers.Contains(t)) continue;
				if (t.repeat > 0) t.due += t.repeat;
				else Timers.Remove(t);
				Guard(t.action);
			}
		}
	}
}
