/*
 * Walks the menu scenes by taps, drags and keys: the main menu, the shop tabs, the settings, the
 * language choice and the back key. Purchases are checked in the bone balance and in the prefs'
 * unlock strings. Screens are checked by KontrolaEkrana.KojiEkran and GameObject.Find, and
 * scrolling lists by the local y of the shop's slider holders.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void OpenShop(int bones, string tab)
	{
		App.Launch(("BrojKoski", bones));
		App.Tap("PlayDugme");
		App.Tap(tab);
	}

	/// <summary>
	/// Only the two menu buttons carry BoxColliders. Reopening the shop after leaving it from the
	/// bank tab shows the themes tab, and a small drag on Play leaves the screen at 0.
	/// </summary>
	[Fact]
	public void TheMainMenuOpensTheSettingsAndTheShopOnItsThemesTab()
	{
		App.Launch();
		Assert.Equal(new[] { "PlayDugme", "SettingsDugme" }, Engine.FindAll<BoxCollider>().Select(c => c.name));
		App.Tap("SettingsDugme");
		Assert.NotNull(App.Obj("Settings"));
		App.Tap("BackDugme");
		Assert.NotNull(App.Obj("GlavniMeni"));
		App.Tap("PlayDugme");
		App.Tap("BankDugme");
		App.Tap("BackDugme");
		App.Tap("PlayDugme");
		Assert.True(App.Shop.Deca[0].activeSelf);
		Assert.False(App.Shop.Deca[3].activeSelf);
		App.Tap("BackDugme");
		App.Run("drag PlayDugme 0 -1");
		Assert.Equal(0, KontrolaEkrana.KojiEkran);
	}

	/// <summary>
	/// Tema1 costs 600 of the 1000 bones, leaving 400, so Tema2 gives no confirmation and its Get
	/// button opens shop tab 3. Tapping Tema0 once it is already chosen starts the game level with
	/// theme 0 shown.
	/// </summary>
	[Fact]
	public void ThemesAreBoughtSelectedAndTheChosenOneStartsTheGame()
	{
		OpenShop(1000, "ThemesDugme");
		App.Tap("Tema1");
		Assert.Equal("Are you sure you want\nto spend 600 bones?", App.Text("TextCena"));
		App.Tap("DugmeYes");
		Assert.Equal(400, App.Bones);
		Assert.Equal("oxx", PlayerPrefs.GetString("OtkljucaneTeme"));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaTema"));
		App.Tap("Tema2");
		Assert.Null(App.Obj("ConfirmationDialog"));
		App.Tap("DugmeGet");
		Assert.True(App.Shop.Deca[3].activeSelf);
		App.Tap("ThemesDugme");
		App.Tap("Tema0");
		Assert.Equal(0, PlayerPrefs.GetInt("OdabranaTema"));
		App.Tap("Tema0");
		App.Wait(1.1f);
		Assert.Equal(2, Engine.Level);
		Assert.True(App.Poodle.Teme[0].activeSelf);
	}

	/// <summary>
	/// Shield levels cost 200, 400 and 600, 1200 in all, so 1500 bones end at 300. The shield holds
	/// digit 3 of nivoUpgrades, and level n shows n + 1 markers.
	/// </summary>
	[Fact]
	public void UpgradesGoUpOneLevelAtATimeToThree()
	{
		OpenShop(1500, "UpgradesDugme");
		int[] prices = { 200, 400, 600 };
		for (int level = 1; level <= 3; level++)
		{
			App.Tap("3Shield");
			Assert.Contains(" " + prices[level - 1] + " ", App.Text("TextCena").Replace("\n", " "));
			App.Tap("DugmeYes");
			Assert.Equal(level, PlayerPrefs.GetInt("NivoStit"));
			Assert.Equal(level + 1, App.Shop.LeveliStit.Length - System.Array.FindAll(App.Shop.LeveliStit, b => !b.activeSelf).Length);
		}
		Assert.Equal("000300", PlayerPrefs.GetString("nivoUpgrades"));
		Assert.Equal(300, App.Bones);
		Assert.False(App.Shop.KupovinaUpgrades[3].activeSelf);
		App.Tap("3Shield");
		Assert.Null(App.Obj("ConfirmationDialog"));
	}

	/// <summary>
	/// After Poodle1 is bought, Poodle2 is out of reach. The list's y is expected to stay between 0
	/// and 1.7: a drag of 1 gives 1, a further 3 stops at 1.7, and 3 down stops at 0.
	/// </summary>
	[Fact]
	public void PoodlesAreBoughtWithAnAchievementAndTheListScrollsWithinItsLimits()
	{
		OpenShop(1300, "PoodlesDugme");
		App.Tap("Poodle1");
		App.Tap("DugmeYes");
		Assert.Equal("oxxx", PlayerPrefs.GetString("OtkljucanePudlice"));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaPudla"));
		Assert.Contains("UnlockNewPoodle", App.Cloud.Achievements);
		App.Tap("Poodle2");
		Assert.True(App.Obj("DialogGet").activeSelf);
		App.Tap("xDugmeGet");
		App.Run("drag Poodle0 0 1");
		Assert.Equal(1f, App.Shop.HolderSliderPoodles.localPosition.y, 3);
		App.Run("drag PoodlesIza 0 3");
		Assert.Equal(1.7f, App.Shop.HolderSliderPoodles.localPosition.y, 3);
		App.Run("drag PoodlesIza 0 -3");
		Assert.Equal(0f, App.Shop.HolderSliderPoodles.localPosition.y, 3);
	}

	/// <summary>
	/// Free0 pays 300 at once because the ad stub reports the video watched immediately, and it
	/// stays offered. Free1 pays 100 only after two seconds, since 1.9 s is too early, and then
	/// goes away. Free4 pays 100 at once and goes three seconds later.
	/// </summary>
	[Fact]
	public void FreeBonesPayForTheVideoTheLikesAfterTwoSecondsAndTheShares()
	{
		OpenShop(0, "BankDugme");
		App.Tap("Free0");
		Assert.Equal(300, App.Bones);
		App.Tap("ADColonyColl");
		Assert.Null(App.Obj("ADColonyColl"));
		App.Tap("Free1");
		App.Wait(1.9f);
		Assert.Equal(300, App.Bones);
		App.Wait(0.2f);
		Assert.Equal(400, App.Bones);
		Assert.Null(App.Obj("Free1"));
		App.Tap("Free4");
		Assert.Equal(500, App.Bones);
		Assert.True(PlayerPrefs.HasKey("Tvitovao"));
		App.Wait(3);
		Assert.Null(App.Obj("Free4"));
		Assert.NotNull(App.Obj("Free0"));
	}

	/// <summary>
	/// The pointer is pressed on BankIza and moved 8 units up, past every expected limit, so after
	/// release the y is the list's top limit. That limit is 5.1 with nothing claimed, 0.3 with
	/// three options claimed and 0 with all five.
	/// </summary>
	[Theory]
	[InlineData(new string[0], 5.1f)]
	[InlineData(new[] { "LajkovaoFBApp", "SherovaoFB", "FollowaoVK" }, 0.3f)]
	[InlineData(new[] { "LajkovaoFBApp", "lajkovaoFBDev", "SherovaoFB", "Tvitovao", "FollowaoVK" }, 0f)]
	public void TheBankListShrinksAsOptionsAreClaimed(string[] claimed, float limit)
	{
		App.Launch();
		foreach (string key in claimed) PlayerPrefs.SetString(key, "aaa");
		App.Run("tap PlayDugme", "tap BankDugme");
		Input.Press(Camera.main.WorldToScreenPoint(App.Obj("BankIza").transform.position));
		App.Wait(0.02f);
		Input.Move(Camera.main.WorldToScreenPoint(App.Obj("BankIza").transform.position + new Vector3(0, 8, 0)));
		App.Wait(0.6f);
		Input.Release(Input.mousePosition);
		App.Wait(0.02f);
		Assert.Equal(limit, App.Shop.HolderSliderBank.localPosition.y, 3);
	}

	/// <summary>
	/// Each switch stores "bbb" when off and "aaa" when on; Upravljanje is 2 for swipe and 1 for
	/// tilt.
	/// </summary>
	[Fact]
	public void SettingsSwitchMusicSoundAndSteering()
	{
		App.Launch();
		App.Tap("SettingsDugme");
		App.Tap("MusicDugme");
		App.Tap("SoundDugme");
		App.Tap("SwipeDugme");
		Assert.False(ZvuciSkripta.Muzika);
		Assert.False(ZvuciSkripta.Zvuci);
		Assert.Equal(0f, App.Sound.Pozadinske[0].volume);
		Assert.Equal("bbb", PlayerPrefs.GetString("Muzika"));
		Assert.Equal("bbb", PlayerPrefs.GetString("Zvuci"));
		Assert.Equal(2, PlayerPrefs.GetInt("Upravljanje"));
		Assert.True(App.Obj("ZelenoSwipe").activeSelf);
		App.Tap("MusicDugme");
		App.Tap("TiltDugme");
		Assert.Equal(1f, App.Sound.Pozadinske[0].volume);
		Assert.Equal("aaa", PlayerPrefs.GetString("Muzika"));
		Assert.Equal(1, PlayerPrefs.GetInt("Upravljanje"));
	}

	/// <summary>
	/// A relaunch with only the saved Jezik pref must give the same shop text, so the language is
	/// expected to be restored at start.
	/// </summary>
	[Theory]
	[InlineData("tap StrelicaLevoDugme", "Bahasa Melayu", "Malezijski", "Adakah anda pasti mahu\nmembelanjakan 100 tulang?")]
	[InlineData("tap StrelicaDesnoDugme", "Русский", "Ruski", "Ты уверен, что хочешь\nпотратить 100 косточек?")]
	[InlineData("drag Scroll 3 0", "العربية", "Arapski", "هل أنت متأكد أنك تريد\nإنفاق 100 عظمة؟")]
	public void TheLanguageMovesByArrowOrDragAndTheShopSpeaksIt(string command, string name, string saved, string text)
	{
		App.Launch();
		App.Run("tap SettingsDugme", command, "wait 1");
		Assert.Equal(name, App.Text("ImeJezika"));
		Assert.Equal(saved, PlayerPrefs.GetString("Jezik"));
		Assert.Equal(text, ShopCeo.text2);
		App.Launch(("Jezik", saved));
		Assert.Equal(text, ShopCeo.text2);
	}

	/// <summary>
	/// Screens 0, 1 and 3 are the main menu, settings and shop. With an interstitial open, Escape
	/// only closes it and the screen stays; with none, Back or Escape returns to 0.
	/// </summary>
	[Theory]
	[InlineData("Settings", "tap BackDugme", false, 0)]
	[InlineData("Settings", "tap PlusDugme", false, 3)]
	[InlineData("Settings", "key Escape", true, 1)]
	[InlineData("Shop", "key Escape", true, 3)]
	[InlineData("Shop", "key Escape", false, 0)]
	public void BackLeavesTheScreenOnceAnOpenInterstitialIsClosed(string screen, string command, bool adOpen, int shown)
	{
		App.Launch();
		App.Run(screen == "Shop" ? "tap PlayDugme" : "tap SettingsDugme");
		Komunikacija.Chartboost = adOpen;
		App.Run(command);
		Assert.False(Komunikacija.Chartboost);
		Assert.Equal(shown, KontrolaEkrana.KojiEkran);
		if (command == "tap PlusDugme") Assert.True(App.Shop.Deca[3].activeSelf);
	}

	/// <summary>
	/// With 100 bones, Tema1 opens DialogGet instead of a purchase, and the first Escape closes
	/// only that dialog.
	/// </summary>
	[Fact]
	public void EscapeInTheShopClosesTheDialogsFirst()
	{
		OpenShop(100, "ThemesDugme");
		App.Tap("Tema1");
		App.Run("key Escape");
		Assert.NotNull(App.Obj("Shop"));
		Assert.Null(App.Obj("DialogGet"));
		App.Run("key Escape");
		Assert.Null(App.Obj("Shop"));
	}
}
