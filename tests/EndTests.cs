/*
 * Plays whole games through App.Play and App.Die to check pausing, the end screen and its
 * statistics, paid and shop-funded revives, the leaderboard report and the session in which the
 * rate screen appears. Screens are checked by whether GameObject.Find returns them, and the
 * interstitial by the Komunikacija.Chartboost flag.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests
{
	/// <summary>
	/// While paused the time scale is 0, so after the one-second wait and a resume the body's
	/// vertical velocity is unchanged to three decimals. A new Pudla after restart shows that the
	/// level was reloaded.
	/// </summary>
	[Fact]
	public void EscapePausesResumeGoesOnRestartAndHomeLoadTheirLevel()
	{
		App.Play();
		App.Wait(0.3f);
		App.Run("key Escape");
		Vector2 velocity = App.Body.velocity;
		Assert.True(App.Obj("PauzaEkran").activeSelf);
		Assert.Null(App.Obj("HUD"));
		Assert.Equal(0f, Time.timeScale);
		App.Wait(1);
		App.Tap("DugmeResume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Pudla.Mrtav);
		Assert.Equal(velocity.y, App.Body.velocity.y, 3);
		App.Run("background");
		Assert.NotNull(App.Obj("PauzaEkran"));
		Pudla first = App.Poodle;
		App.Tap("DugmeRestart");
		App.Wait(1.1f);
		Assert.NotSame(first, App.Poodle);
		Assert.False(Pudla.Mrtav);
		App.Run("key Escape");
		App.Tap("DugmeHome");
		App.Wait(1.1f);
		Assert.Equal(1, Engine.Level);
	}

	/// <summary>
	/// With 3 games averaging 10 and a score of 30, the end expects 4 games and an average of (3 ×
	/// 10 + 30) / 4 = 15. In the monster case the poodle rises at 3 into the monster instead of
	/// falling onto it.
	/// </summary>
	[Theory]
	[InlineData(false, "MissedPlatform", "JumpedInMonster")]
	[InlineData(true, "JumpedInMonster", "MissedPlatform")]
	public void ADeathEndsOnTheEndScreenWithItsStatisticAndRestartGoesToTheMenu(bool monster, string counted, string notCounted)
	{
		App.Play(("TotalGamesPlayed", 3), ("AverageScore", 10f));
		Pudla.PoeniBroj = 30;
		if (monster)
		{
			App.Body.velocity = new Vector2(0, 3);
			App.Generator.MonsteriHolder1.NamestiNaPoziciji(App.Obj("kobeGlavni").transform.position);
			App.Wait(0.04f);
		}
		else App.Die();
		Assert.Equal("300", App.Text("CenaText"));
		App.Tap("DugmeNe");
		Assert.Equal("30", App.Text("PoslednjiRezultat"));
		Assert.Equal(4, PlayerPrefs.GetInt("TotalGamesPlayed"));
		Assert.Equal(15f, PlayerPrefs.GetFloat("AverageScore"));
		Assert.Equal(1, PlayerPrefs.GetInt(counted));
		Assert.Equal(0, PlayerPrefs.GetInt(notCounted));
		Assert.True(Komunikacija.Chartboost);
		App.Tap("restart");
		App.Wait(1.1f);
		Assert.Equal(1, Engine.Level);
	}

	[Theory]
	[InlineData(100, 150, "150", true)]
	[InlineData(200, 150, "200", false)]
	public void TheBestIsKeptAndOnlyANewOneGoesToTheLeaderboard(int best, int score, string shown, bool reported)
	{
		App.Play(("PoeniBroj", best));
		Pudla.PoeniBroj = score;
		App.Die();
		App.Tap("DugmeNe");
		Assert.Equal(shown, App.Text("NajboljiRezultat"));
		Assert.Equal(reported ? new long[] { score } : new long[0], App.Cloud.Scores);
		Assert.Equal(score, PlayerPrefs.GetInt("LastScore"));
	}

	/// <summary>
	/// From 700 bones the revive costs 300, leaving 400. The next price is 600, which the second
	/// death's screen shows.
	/// </summary>
	[Fact]
	public void APaidReviveTakesTheBonesLaunchesAndRaisesThePrice()
	{
		App.Play(("BrojKoski", 700));
		App.Die();
		App.Tap("DugmeOzivi");
		Assert.Equal(400, App.Bones);
		Assert.False(Pudla.Mrtav);
		Assert.True(App.Body.velocity.y > 35 && App.Poodle.PokupljenStit);
		Assert.Null(App.Obj("SaveYourselfEkran"));
		Assert.Equal(600, SaveYourselfEkran.CenaOzivljavanje);
		App.Wait(2.1f);
		App.Body.velocity = new Vector2(0, 3);
		App.Generator.MonsteriHolder1.NamestiNaPoziciji(App.Obj("kobeGlavni").transform.position);
		App.Wait(0.04f);
		Assert.Equal("600", App.Text("CenaText"));
	}

	/// <summary>
	/// The bones are set while the shop is open. With 300, Back revives and the price rises to 600;
	/// with 0, Back leads to the end screen and the price stays 300.
	/// </summary>
	[Theory]
	[InlineData(0, "KrajEkran")]
	[InlineData(300, "kobeGlavni")]
	public void WithoutBonesReviveOpensTheShopWhoseBackRevivesOrEnds(int bones, string next)
	{
		App.Play();
		App.Die();
		App.Tap("DugmeOzivi");
		Assert.True(App.Shop.Deca[3].activeSelf);
		PlayerPrefs.SetInt("BrojKoski", bones);
		App.Tap("BackDugme");
		Assert.Null(App.Obj("Shop"));
		Assert.Equal(bones > 0, !Pudla.Mrtav);
		Assert.NotNull(App.Obj(next));
		Assert.Equal(bones > 0 ? 600 : 300, SaveYourselfEkran.CenaOzivljavanje);
	}

	/// <summary>
	/// Rejtovano, the fourth pref, is stored only when rated is true.
	/// </summary>
	static void EndInSession(int stored, bool rated)
	{
		(string, object)[] prefs = { ("Sesija", stored), ("OtkljucaneTeme", "xxx"), ("OtkljucanePudlice", "xxxx"), ("Rejtovano", "aaa") };
		App.Play(prefs.Take(rated ? 4 : 3).ToArray());
		App.Die();
		App.Tap("DugmeNe");
	}

	/// <summary>
	/// The launch counts a new session, so a stored 3 makes this run the fourth session.
	/// </summary>
	[Theory]
	[InlineData(3, false, true)]
	[InlineData(4, false, false)]
	[InlineData(3, true, false)]
	public void TheRateScreenComesInTheFourthSessionIfNeverRated(int stored, bool rated, bool rateScreen)
	{
		EndInSession(stored, rated);
		Assert.Equal(rateScreen, App.Obj("Rate1Ekran") != null);
		Assert.Equal(!rateScreen, App.Obj("KrajEkran") != null);
	}

	/// <summary>
	/// Console output is captured around the taps to see whether the store URL was opened.
	/// Rejtovano is expected to be set on every path.
	/// </summary>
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
			App.Tap(first);
			if (second != null) App.Tap(second);
		}
		finally { Console.SetOut(stdout); }
		Assert.NotNull(App.Obj("KrajEkran"));
		Assert.Equal(ad, Komunikacija.Chartboost);
		Assert.Equal(!ad, log.ToString().Contains("OpenURL market://"));
		Assert.Equal("aaa", PlayerPrefs.GetString("Rejtovano"));
	}
}
