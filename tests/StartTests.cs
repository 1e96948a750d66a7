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
		G.Launch(("Sesija", 1), ("OdabranaTema", 2), ("OtkljucaneTeme", "oox"), ("OtkljucanePudlice", "xxxx"));
		Assert.Equal(1, Engine.Level);
		Assert.True(G.Sound.Pozadinske[2].isPlaying);
		Assert.False(G.Sound.Pozadinske[0].isPlaying);
		GameObject[] kept = new[] { "ZvuciSve", "Komunikacija", "GooglePlay", "Achievements", "XMLParser", "ScreenShot" }.Select(G.Obj).ToArray();
		Assert.DoesNotContain(null, kept);
		Engine.LoadLevel(2);
		Assert.Equal(kept, kept.Select(o => G.Obj(o.name)));
		Assert.Null(G.Obj("KontrolaEkrana"));
	}

	[Theory]
	[InlineData(0, "xxx", 1, "xxx")]
	[InlineData(3, "oxx", 4, "oxx")]
	public void SessionsAreCountedAndTheFirstSetsTheUnlockStrings(int stored, string themes, int session, string expected)
	{
		if (stored == 0) G.Launch();
		else G.Launch(("Sesija", stored), ("OtkljucaneTeme", themes), ("OtkljucanePudlice", "xxxx"));
		Assert.Equal(session, Komunikacija.Sesija);
		Assert.Equal(session, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(expected, PlayerPrefs.GetString("OtkljucaneTeme"));
	}

	[Fact]
	public void EffectsPlayOnlyWhileSoundIsOnAndLoopsStopOnEachLoad()
	{
		G.Launch();
		ZvuciSkripta z = G.Sound;
		G.Obj("ZvuciSve").SendMessage("PustiZvuk", 3);
		G.Obj("ZvuciSve").SendMessage("PustiLoop", 1);
		Assert.Equal(1, z.ZvuciSve[3].PlayCount);
		Assert.True(z.LoopsSve[1].isPlaying);
		Engine.LoadLevel(1);
		Assert.False(z.LoopsSve[1].isPlaying);
		ZvuciSkripta.Zvuci = false;
		G.Obj("ZvuciSve").SendMessage("PustiZvuk", 3);
		G.Obj("ZvuciSve").SendMessage("PustiLoop", 1);
		Assert.Equal(1, z.ZvuciSve[3].PlayCount);
		Assert.False(z.LoopsSve[1].isPlaying);
	}

	[Fact]
	public void ReviveSoundLowersTheMusicForTwoSeconds()
	{
		G.Launch();
		G.Obj("ZvuciSve").SendMessage("PustiZvuk", 5);
		Assert.Equal(0.3f, G.Sound.Pozadinske[0].volume);
		G.Wait(1.9f);
		Assert.Equal(0.3f, G.Sound.Pozadinske[0].volume);
		G.Wait(0.2f);
		Assert.Equal(1f, G.Sound.Pozadinske[0].volume);
	}

	[Theory]
	[InlineData("bbb", "aaa", false, true)]
	[InlineData("aaa", null, true, false)]
	public void MutedChoicesAreReadBackAtStart(string music, string sound, bool musicOn, bool soundOn)
	{
		if (sound == null) G.Launch(("Muzika", music));
		else G.Launch(("Muzika", music), ("Zvuci", sound));
		Assert.Equal(musicOn, ZvuciSkripta.Muzika);
		Assert.Equal(soundOn, ZvuciSkripta.Zvuci);
		Assert.Equal(musicOn ? 1f : 0f, G.Sound.Pozadinske[0].volume);
	}

	[Fact]
	public void KeySWritesAScreenshot()
	{
		G.Launch();
		DateTime before = DateTime.UtcNow.AddSeconds(-1);
		G.Run("key S");
		string folder = Path.Combine(Directory.GetCurrentDirectory(), "Screen");
		Assert.Contains(Directory.GetFiles(folder, "*.png"), f => File.GetLastWriteTimeUtc(f) >= before);
	}

	[Fact]
	public void StartingPlatformsStandOnTheSixLaneCentres()
	{
		G.Launch();
		Engine.LoadLevel(2);
		G.Wait(0.02f);
		Transform lanes = G.Obj("PocetnePlatforme").transform;
		float[] centres = { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
		for (int i = 0; i < lanes.childCount; i++)
			Assert.Contains(centres, c => Math.Abs(c - lanes.GetChild(i).position.x) < 1e-4);
		Assert.True(Enumerable.Range(0, lanes.childCount).Select(i => lanes.GetChild(i).position.x).Distinct().Count() > 1);
	}
}
