// The host's part of input: a person's typed commands, turned into what the engine's Input reads.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Start(string prefsFile = null)
	{
		Scenes.Register();
		Engine.Reset();
		if (prefsFile != null) PlayerPrefs.Load(prefsFile);
		Launch();
	}

	/// <summary>Level 0, a frame, then the menu and a frame.</summary>
	public static void Launch()
	{
		Engine.LoadLevel(0);
		Engine.Step();
		Engine.LoadLevel(1);
		Engine.Step();
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
				case "tap" when words.Length == 2: Tap(words[1]); break;
				case "drag" when words.Length == 4: Drag(words[1], Number(words[2]), Number(words[3])); break;
				case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
					Input.ReleaseKey(key);
					Engine.Step();
					break;
				case "tilt" when words.Length == 2: Input.Tilt(Number(words[1])); break;
				case "wait" when words.Length == 2: Engine.Run(Number(words[1])); break;
				case "background":
					Engine.ApplicationPause(true);
					Engine.ApplicationPause(false);
					Engine.Step();
					break;
				case "show": Show(); break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
		}
	}

	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object named " + name);
		return go;
	}

	static Vector3 Screen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

	/// <summary>Press on the object's screen point, a frame, release, a frame.</summary>
	public static void Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null) return;
		Input.Press(Screen(go.transform.position));
		Engine.Step();
		Input.Release(Screen(go.transform.position));
		Engine.Step();
	}

	/// <summary>Press on the object, move the pointer by dx, dy world units over 10 frames, release.</summary>
	public static void Drag(string name, float dx, float dy)
	{
		GameObject go = Find(name);
		if (go == null) return;
		Vector3 start = go.transform.position;
		Input.Press(Screen(start));
		Engine.Step();
		for (int i = 1; i <= 10; i++)
		{
			Input.Move(Screen(start + new Vector3(dx, dy, 0) * (i / 10f)));
			Engine.Step();
		}
		Input.Release(Screen(start + new Vector3(dx, dy, 0)));
		Engine.Step();
	}

	/// <summary>The level, each active text as "name: text", and the names of the active buttons.</summary>
	public static void Show()
	{
		Console.WriteLine("level " + Engine.Level);
		foreach (TextMesh t in Engine.FindAll<TextMesh>()) Console.WriteLine(t.name + ": " + t.text.Replace("\n", " "));
		Console.WriteLine("buttons: " + string.Join(" ", Engine.FindAll<BoxCollider>().Where(c => c.enabled).Select(c => c.name)));
	}
}
