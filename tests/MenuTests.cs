using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static void OpenShop(int bones, string tab)
	{
		G.Launch(("BrojKoski", bones));
		G.Tap("PlayDugme");
		G.Tap(tab);
	}

	[Fact]
	public void TheMainMenuOpensTheSettingsAndTheShopOnItsThemesTab()
	{
		G.Launch();
		Assert.Equal(new[] { "PlayDugme", "SettingsDugme" }, Engine.FindAll<BoxCollider>().Select(c => c.name));
		G.Tap("SettingsDugme");
		Assert.NotNull(G.Obj("Settings"));
		G.Tap("BackDugme");
		Assert.NotNull(G.Obj("GlavniMeni"));
		G.Tap("PlayDugme");
		G.Tap("BankDugme");
		G.Tap("BackDugme");
		G.Tap("PlayDugme");
		Assert.True(G.Shop.Deca[0].activeSelf);
		Assert.False(G.Shop.Deca[3].activeSelf);
		G.Tap("BackDugme");
		G.Run("drag PlayDugme 0 -1");
		Assert.Equal(0, KontrolaEkrana.KojiEkran);
	}

	[Fact]
	public void ThemesAreBoughtSelectedAndTheChosenOneStartsTheGame()
	{
		OpenShop(1000, "ThemesDugme");
		G.Tap("Tema1");
		Assert.Equal("Are you sure you want\nto spend 600 bones?", G.Text("TextCena"));
		G.Tap("DugmeYes");
		Assert.Equal(400, G.Bones);
		Assert.Equal("oxx", PlayerPrefs.GetString("OtkljucaneTeme"));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaTema"));
		G.Tap("Tema2");
		Assert.Null(G.Obj("ConfirmationDialog"));
		G.Tap("DugmeGet");
		Assert.True(G.Shop.Deca[3].activeSelf);
		G.Tap("ThemesDugme");
		G.Tap("Tema0");
		Assert.Equal(0, PlayerPrefs.GetInt("OdabranaTema"));
		G.Tap("Tema0");
		G.Wait(1.1f);
		Assert.Equal(2, Engine.Level);
		Assert.True(G.Poodle.Teme[0].activeSelf);
	}

	[Fact]
	public void UpgradesGoUpOneLevelAtATimeToThree()
	{
		OpenShop(1500, "UpgradesDugme");
		int[] prices = { 200, 400, 600 };
		for (int level = 1; level <= 3; level++)
		{
			G.Tap("3Shield");
			Assert.Contains(" " + prices[level - 1] + " ", G.Text("TextCena").Replace("\n", " "));
			G.Tap("DugmeYes");
			Assert.Equal(level, PlayerPrefs.GetInt("NivoStit"));
			Assert.Equal(level + 1, G.Shop.LeveliStit.Length - System.Array.FindAll(G.Shop.LeveliStit, b => !b.activeSelf).Length);
		}
		Assert.Equal("000300", PlayerPrefs.GetString("nivoUpgrades"));
		Assert.Equal(300, G.Bones);
		Assert.False(G.Shop.KupovinaUpgrades[3].activeSelf);
		G.Tap("3Shield");
		Assert.Null(G.Obj("ConfirmationDialog"));
	}

	[Fact]
	public void PoodlesAreBoughtWithAnAchievementAndTheListScrollsWithinItsLimits()
	{
		OpenShop(1300, "PoodlesDugme");
		G.Tap("Poodle1");
		G.Tap("DugmeYes");
		Assert.Equal("oxxx", PlayerPrefs.GetString("OtkljucanePudlice"));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaPudla"));
		Assert.Contains("UnlockNewPoodle", G.Cloud.Achievements);
		G.Tap("Poodle2");
		Assert.True(G.Obj("DialogGet").activeSelf);
		G.Tap("xDugmeGet");
		G.Run("drag Poodle0 0 1");
		Assert.Equal(1f, G.Shop.HolderSliderPoodles.localPosition.y, 3);
		G.Run("drag PoodlesIza 0 3");
		Assert.Equal(1.7f, G.Shop.HolderSliderPoodles.localPosition.y, 3);
		G.Run("drag PoodlesIza 0 -3");
		Assert.Equal(0f, G.Shop.HolderSliderPoodles.localPosition.y, 3);
	}

	[Fact]
	public void FreeBonesPayForTheVideoTheLikesAfterTwoSecondsAndTheShares()
	{
		OpenShop(0, "BankDugme");
		G.Tap("Free0");
		Assert.Equal(300, G.Bones);
		G.Tap("ADColonyColl");
		Assert.Null(G.Obj("ADColonyColl"));
		G.Tap("Free1");
		G.Wait(1.9f);
		Assert.Equal(300, G.Bones);
		G.Wait(0.2f);
		Assert.Equal(400, G.Bones);
		Assert.Null(G.Obj("Free1"));
		G.Tap("Free4");
		Assert.Equal(500, G.Bones);
		Assert.True(PlayerPrefs.HasKey("Tvitovao"));
		G.Wait(3);
		Assert.Null(G.Obj("Free4"));
		Assert.NotNull(G.Obj("Free0"));
	}

	[Theory]
	[InlineData(new string[0], 5.1f)]
	[InlineData(new[] { "LajkovaoFBApp", "SherovaoFB", "FollowaoVK" }, 0.3f)]
	[InlineData(new[] { "LajkovaoFBApp", "lajkovaoFBDev", "SherovaoFB", "Tvitovao", "FollowaoVK" }, 0f)]
	public void TheBankListShrinksAsOptionsAreClaimed(string[] claimed, float limit)
	{
		G.Launch();
		foreach (string key in claimed) PlayerPrefs.SetString(key, "aaa");
		G.Run("tap PlayDugme", "tap BankDugme");
		Input.Press(Camera.main.WorldToScreenPoint(G.Obj("BankIza").transform.position));
		G.Wait(0.02f);
		Input.Move(Camera.main.WorldToScreenPoint(G.Obj("BankIza").transform.position + new Vector3(0, 8, 0)));
		G.Wait(0.6f);
		Input.Release(Input.mousePosition);
		G.Wait(0.02f);
		Assert.Equal(limit, G.Shop.HolderSliderBank.localPosition.y, 3);
	}

	[Fact]
	public void SettingsSwitchMusicSoundAndSteering()
	{
		G.Launch();
		G.Tap("SettingsDugme");
		G.Tap("MusicDugme");
		G.Tap("SoundDugme");
		G.Tap("SwipeDugme");
		Assert.False(ZvuciSkripta.Muzika);
		Assert.False(ZvuciSkripta.Zvuci);
		Assert.Equal(0f, G.Sound.Pozadinske[0].volume);
		Assert.Equal("bbb", PlayerPrefs.GetString("Muzika"));
		Assert.Equal("bbb", PlayerPrefs.GetString("Zvuci"));
		Assert.Equal(2, PlayerPrefs.GetInt("Upravljanje"));
		Assert.True(G.Obj("ZelenoSwipe").activeSelf);
		G.Tap("MusicDugme");
		G.Tap("TiltDugme");
		Assert.Equal(1f, G.Sound.Pozadinske[0].volume);
		Assert.Equal("aaa", PlayerPrefs.GetString("Muzika"));
		Assert.Equal(1, PlayerPrefs.GetInt("Upravljanje"));
	}

	[Theory]
	[InlineData("tap StrelicaLevoDugme", "Bahasa Melayu", "Malezijski", "Adakah anda pasti mahu\nmembelanjakan 100 tulang?")]
	[InlineData("tap StrelicaDesnoDugme", "Русский", "Ruski", "Ты уверен, что хочешь\nпотратить 100 косточек?")]
	[InlineData("drag Scroll 3 0", "العربية", "Arapski", "هل أنت متأكد أنك تريد\nإنفاق 100 عظمة؟")]
	public void TheLanguageMovesByArrowOrDragAndTheShopSpeaksIt(string command, string name, string saved, string text)
	{
		G.Launch();
		G.Run("tap SettingsDugme", command, "wait 1");
		Assert.Equal(name, G.Text("ImeJezika"));
		Assert.Equal(saved, PlayerPrefs.GetString("Jezik"));
		Assert.Equal(text, ShopCeo.text2);
		G.Launch(("Jezik", saved));
		Assert.Equal(text, ShopCeo.text2);
	}

	[Theory]
	[InlineData("Settings", "tap BackDugme", false, 0)]
	[InlineData("Settings", "tap PlusDugme", false, 3)]
	[InlineData("Settings", "key Escape", true, 1)]
	[InlineData("Shop", "key Escape", true, 3)]
	[InlineData("Shop", "key Escape", false, 0)]
	public void BackLeavesTheScreenOnceAnOpenInterstitialIsClosed(string screen, string command, bool adOpen, int shown)
	{
		G.Launch();
		G.Run(screen == "Shop" ? "tap PlayDugme" : "tap SettingsDugme");
		Komunikacija.Chartboost = adOpen;
		G.Run(command);
		Assert.False(Komunikacija.Chartboost);
		Assert.Equal(shown, KontrolaEkrana.KojiEkran);
		if (command == "tap PlusDugme") Assert.True(G.Shop.Deca[3].activeSelf);
	}

	[Fact]
	public void EscapeInTheShopClosesTheDialogsFirst()
	{
		OpenShop(100, "ThemesDugme");
		G.Tap("Tema1");
		G.Run("key Escape");
		Assert.NotNull(G.Obj("Shop"));
		Assert.Null(G.Obj("DialogGet"));
		G.Run("key Escape");
		Assert.Null(G.Obj("Shop"));
	}
}
