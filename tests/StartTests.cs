/*
 * Tests drive the game through App.Launch, which takes PlayerPrefs key/value pairs, and through
 * Engine.LoadLevel, App.Wait and App.Run. They check the loaded level, which objects survive a
 * level load, session counting, sound and music switches, music ducking, screenshots and where the
 * starting platforms stand. Each test launches first, so its state comes only from the pairs it
 * passes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartLoadsTheMenuAndKeepsThePersistentObjects()
	{
		// With OdabranaTema set to 2, background track 2 is expected to play and track 0 to stay
		// silent.
		App.Launch(("Sesija", 1), ("OdabranaTema", 2), ("OtkljucaneTeme", "oox"), ("OtkljucanePudlice", "xxxx"));
		Assert.Equal(1, Engine.Level);
		Assert.True(App.Sound.Pozadinske[2].isPlaying);
		Assert.False(App.Sound.Pozadinske[0].isPlaying);
		// The same instances must still be found by name after loading level 2, while
		// KontrolaEkrana must be gone.
		GameObject[] kept = new[] { "ZvuciSve", "Komunikacija", "GooglePlay", "Achievements", "XMLParser", "ScreenShot" }.Select(App.Obj).ToArray();
		Assert.DoesNotContain(null, kept);
		Engine.LoadLevel(2);
		Assert.Equal(kept, kept.Select(o => App.Obj(o.name)));
		Assert.Null(App.Obj("KontrolaEkrana"));
	}

	[Theory]
	[InlineData(0, "xxx", 1, "xxx")]
	[InlineData(3, "oxx", 4, "oxx")]
	public void SessionsAreCountedAndTheFirstSetsTheUnlockStrings(int stored, string themes, int session, string expected)
	{
		// A stored value of 0 means launching with no prefs at all. The session then becomes 1 and
		// the theme string "xxx". A stored 3 becomes 4 and leaves "oxx" unchanged.
		if (stored == 0) App.Launch();
		else App.Launch(("Sesija", stored), ("OtkljucaneTeme", themes), ("OtkljucanePudlice", "xxxx"));
		Assert.Equal(session, Komunikacija.Sesija);
		Assert.Equal(session, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(expected, PlayerPrefs.GetString("OtkljucaneTeme"));
	}

	[Fact]
	public void EffectsPlayOnlyWhileSoundIsOnAndLoopsStopOnEachLoad()
	{
		App.Launch();
		ZvuciSkripta z = App.Sound;
		App.Obj("ZvuciSve").SendMessage("PustiZvuk", 3);
		App.Obj("ZvuciSve").SendMessage("PustiLoop", 1);
		// One PustiZvuk gives exactly one play. After Zvuci is switched off, neither message
		// plays, so the count stays 1.
		Assert.Equal(1, z.ZvuciSve[3].PlayCount);
		Assert.True(z.LoopsSve[1].isPlaying);
		// Reloading even the current level stops running loops.
		Engine.LoadLevel(1);
		Assert.False(z.LoopsSve[1].isPlaying);
		ZvuciSkripta.Zvuci = false;
		App.Obj("ZvuciSve").SendMessage("PustiZvuk", 3);
		App.Obj("ZvuciSve").SendMessage("PustiLoop", 1);
		Assert.Equal(1, z.ZvuciSve[3].PlayCount);
		Assert.False(z.LoopsSve[1].isPlaying);
	}

	[Fact]
	public void ReviveSoundLowersTheMusicForTwoSeconds()
	{
		App.Launch();
		App.Obj("ZvuciSve").SendMessage("PustiZvuk", 5);
		// Index 5 drops the music to 0.3. It is still 0.3 after 1.9 s and back to 1 after 2.1 s.
		Assert.Equal(0.3f, App.Sound.Pozadinske[0].volume);
		App.Wait(1.9f);
		Assert.Equal(0.3f, App.Sound.Pozadinske[0].volume);
		App.Wait(0.2f);
		Assert.Equal(1f, App.Sound.Pozadinske[0].volume);
	}

	[Theory]
	[InlineData("bbb", "aaa", false, true)]
	[InlineData("aaa", null, true, false)]
	public void MutedChoicesAreReadBackAtStart(string music, string sound, bool musicOn, bool soundOn)
	{
		// Going by these rows, "bbb" reads as off, "aaa" as on, and a missing Zvuci key as off.
		if (sound == null) App.Launch(("Muzika", music));
		else App.Launch(("Muzika", music), ("Zvuci", sound));
		Assert.Equal(musicOn, ZvuciSkripta.Muzika);
		Assert.Equal(soundOn, ZvuciSkripta.Zvuci);
		Assert.Equal(musicOn ? 1f : 0f, App.Sound.Pozadinske[0].volume);
	}

	[Fact]
	public void KeySWritesAScreenshot()
	{
		App.Launch();
		// Going back one second lets a file written within the same second still count.
		DateTime before = DateTime.UtcNow.AddSeconds(-1);
		App.Run("key S");
		string folder = Path.Combine(Directory.GetCurrentDirectory(), "Screen");
		Assert.Contains(Directory.GetFiles(folder, "*.png"), f => File.GetLastWriteTimeUtc(f) >= before);
	}

	[Fact]
	public void StartingPlatformsStandOnTheSixLaneCentres()
	{
		App.Launch();
		Engine.LoadLevel(2);
		App.Wait(0.02f);
		Transform lanes = App.Obj("PocetnePlatforme").transform;
		float[] centres = { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
		for (int i = 0; i < lanes.childCount; i++)
			Assert.Contains(centres, c => Math.Abs(c - lanes.GetChild(i).position.x) < 1e-4);
		Assert.True(Enumerable.Range(0, lanes.childCount).Select(i => lanes.GetChild(i).position.x).Distinct().Count() > 1);
	}
}
