using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
	[Fact]
	public void EscapePausesResumeGoesOnRestartAndHomeLoadTheirLevel()
	{
		G.Play();
		G.Wait(0.3f);
		G.Run("key Escape");
		Vector2 velocity = G.Body.velocity;
		Assert.True(G.Obj("PauzaEkran").activeSelf);
		Assert.Null(G.Obj("HUD"));
		Assert.Equal(0f, Time.timeScale);
		G.Wait(1);
		G.Tap("DugmeResume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Pudla.Mrtav);
		Assert.Equal(velocity.y, G.Body.velocity.y, 3);
		G.Run("background");
		Assert.NotNull(G.Obj("PauzaEkran"));
		Pudla first = G.Poodle;
		G.Tap("DugmeRestart");
		G.Wait(1.1f);
		Assert.NotSame(first, G.Poodle);
		Assert.False(Pudla.Mrtav);
		G.Run("key Escape");
		G.Tap("DugmeHome");
		G.Wait(1.1f);
		Assert.Equal(1, Engine.Level);
	}

	[Theory]
	[InlineData(false, "MissedPlatform", "JumpedInMonster")]
	[InlineData(true, "JumpedInMonster", "MissedPlatform")]
	public void ADeathEndsOnTheEndScreenWithItsStatisticAndRestartGoesToTheMenu(bool monster, string counted, string notCounted)
	{
		G.Play(("TotalGamesPlayed", 3), ("AverageScore", 10f));
		Pudla.PoeniBroj = 30;
		if (monster)
		{
			G.Body.velocity = new Vector2(0, 3);
			G.Generator.MonsteriHolder1.NamestiNaPoziciji(G.Obj("kobeGlavni").transform.position);
			G.Wait(0.04f);
		}
		else G.Die();
		Assert.Equal("300", G.Text("CenaText"));
		G.Tap("DugmeNe");
		Assert.Equal("30", G.Text("PoslednjiRezultat"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalGamesPlayed"));
		Assert.Equal(15f, PlayerPrefs.GetFloat("AverageScore"));
		Assert.Equal(1, PlayerPrefs.GetInt(counted));
		Assert.Equal(0, PlayerPrefs.GetInt(notCounted));
		Assert.True(Komunikacija.Chartboost);
		G.Tap("restart");
		G.Wait(1.1f);
		Assert.Equal(1, Engine.Level);
	}

	[Theory]
	[InlineData(100, 150, "150", true)]
	[InlineData(200, 150, "200", false)]
	public void TheBestIsKeptAndOnlyANewOneGoesToTheLeaderboard(int best, int score, string shown, bool reported)
	{
		G.Play(("PoeniBroj", best));
		Pudla.PoeniBroj = score;
		G.Die();
		G.Tap("DugmeNe");
		Assert.Equal(shown, G.Text("NajboljiRezultat"));
		Assert.Equal(reported ? new long[] { score } : new long[0], G.Cloud.Scores);
		Assert.Equal(score, PlayerPrefs.GetInt("LastScore"));
	}

	[Fact]
	public void APaidReviveTakesTheBonesLaunchesAndRaisesThePrice()
	{
		G.Play(("BrojKoski", 700));
		G.Die();
		G.Tap("DugmeOzivi");
		Assert.Equal(400, G.Bones);
		Assert.False(Pudla.Mrtav);
		Assert.True(G.Body.velocity.y > 35 && G.Poodle.PokupljenStit);
		Assert.Null(G.Obj("SaveYourselfEkran"));
		Assert.Equal(600, SaveYourselfEkran.CenaOzivljavanje);
		G.Wait(2.1f);
		G.Body.velocity = new Vector2(0, 3);
		G.Generator.MonsteriHolder1.NamestiNaPoziciji(G.Obj("kobeGlavni").transform.position);
		G.Wait(0.04f);
		Assert.Equal("600", G.Text("CenaText"));
	}

	[Theory]
	[InlineData(0, "KrajEkran")]
	[InlineData(300, "kobeGlavni")]
	public void WithoutBonesReviveOpensTheShopWhoseBackRevivesOrEnds(int bones, string next)
	{
		G.Play();
		G.Die();
		G.Tap("DugmeOzivi");
		Assert.True(G.Shop.Deca[3].activeSelf);
		PlayerPrefs.SetInt("BrojKoski", bones);
		G.Tap("BackDugme");
		Assert.Null(G.Obj("Shop"));
		Assert.Equal(bones > 0, !Pudla.Mrtav);
		Assert.NotNull(G.Obj(next));
		Assert.Equal(bones > 0 ? 600 : 300, SaveYourselfEkran.CenaOzivljavanje);
	}

	static void EndInSession(int stored, bool rated)
	{
		(string, object)[] prefs = { ("Sesija", stored), ("OtkljucaneTeme", "xxx"), ("OtkljucanePudlice", "xxxx"), ("Rejtovano", "aaa") };
		G.Play(prefs.Take(rated ? 4 : 3).ToArray());
		G.Die();
		G.Tap("DugmeNe");
	}

	[Theory]
	[InlineData(3, false, true)]
	[InlineData(4, false, false)]
	[InlineData(3, true, false)]
	public void TheRateScreenComesInTheFourthSessionIfNeverRated(int stored, bool rated, bool rateScreen)
	{
		EndInSession(stored, rated);
		Assert.Equal(rateScreen, G.Obj("Rate1Ekran") != null);
		Assert.Equal(!rateScreen, G.Obj("KrajEkran") != null);
	}

	[Theory]
	[InlineData("DugmeSad", null, true)]
	[InlineData("DugmeNormal", null, true)]
	[InlineData("DugmeHappy", "NoDugme", true)]
	[InlineData("DugmeHappy", "YesDugme", false)]
	public void EachRateButtonLeadsToTheEndScreenAndOnlyYesOpensTheStoreWithoutAnAd(string first, string second, bool ad)
	{
		EndInSession(3, false);
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		try
		{
			G.Tap(first);
			if (second != null) G.Tap(second);
		}
		finally { Console.SetOut(stdout); }
		Assert.NotNull(G.Obj("KrajEkran"));
		Assert.Equal(ad, Komunikacija.Chartboost);
		Assert.Equal(!ad, log.ToString().Contains("OpenURL market://"));
		Assert.Equal("aaa", PlayerPrefs.GetString("Rejtovano"));
	}
}
