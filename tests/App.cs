using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the program as the host does: the scenes of example/, typed commands, frames.</summary>
static class App
{
	/// <summary>A launch with these prefs already stored by earlier sessions.</summary>
	public static void Launch(params (string key, object value)[] prefs)
	{
		Scenes.Register();
		Engine.Reset();
		KontrolaEkrana.KojiEkran = 0; // as in a new process: the menu opens on its main screen
		foreach ((string key, object value) in prefs)
		{
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else if (value is float f) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetString(key, (string)value);
		}
		Host.Launch();
	}

	/// <summary>The game scene with no starting platforms but the one under the poodle.</summary>
	public static Pudla Play(params (string key, object value)[] prefs)
	{
		Launch(prefs);
		Engine.LoadLevel(2);
		Obj("PocetnePlatforme").SetActive(false);
		Wait(0.02f);
		return Poodle;
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
		Assert.Empty(Engine.Errors);
	}

	public static void Wait(float seconds) => Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

	public static void Tap(string name)
	{
		Assert.NotNull(Obj(name));
		Run("tap " + name);
	}

	public static GameObject Obj(string name) => GameObject.Find(name);
	public static string Text(string name) => Obj(name).GetComponent<TextMesh>().text;
	public static Pudla Poodle => Obj("kobeGlavni").GetComponent<Pudla>();
	public static Rigidbody2D Body => Obj("kobeGlavni").GetComponent<Rigidbody2D>();
	public static PlayGamesPlatform Cloud => PlayGamesPlatform.Instance;
	public static string Slot => System.Text.Encoding.UTF8.GetString(Cloud.Slot(0) ?? new byte[0]);
	public static int Bones => PlayerPrefs.GetInt("BrojKoski");
	public static ShopCeo Shop => Obj("Shop").GetComponent<ShopCeo>();
	public static ZvuciSkripta Sound => Obj("ZvuciSve").GetComponent<ZvuciSkripta>();
	public static GenerishiPomociIMonstere Generator => Obj("GenerishiPomociIMonstere").GetComponent<GenerishiPomociIMonstere>();

	public static Transform[] Children(Transform t) => Enumerable.Range(0, t.childCount).Select(t.GetChild).ToArray();

	/// <summary>Activates the first free unit of the theme-0 platform pool at x, y.</summary>
	public static Transform Unit(int pool, float x, float y)
	{
		Transform p = Poodle.SveKontrole[0].Platforme[pool];
		Transform unit = Children(p).First(c => !c.gameObject.activeSelf);
		unit.position = new Vector3(x, y, 0);
		unit.gameObject.SetActive(true);
		return unit;
	}

	/// <summary>The poodle just above the object, falling onto it, until it bounces or a second passes.</summary>
	public static void FallOnto(Transform target)
	{
		Obj("kobeGlavni").transform.position = target.position + new Vector3(0, 0.7f, 0);
		Body.velocity = new Vector2(0, -1);
		for (int i = 0; i < 50 && Body.velocity.y < 0; i++) Wait(0.02f);
	}

	public static void Die()
	{
		Obj("PlatformaDete").SetActive(false);
		for (int i = 0; i < 200 && !Pudla.Mrtav; i++) Wait(0.02f);
		Assert.True(Obj("SaveYourselfEkran").activeSelf);
	}
}
