/*
 * Checks cloud slot 0, a text of fourteen fields joined by "#@#" that App.Slot decodes. It is
 * written after a purchase, loaded into the prefs and the open shop on sign-in, and merged with
 * local prefs when the server holds other data; a sign-out is expected to hold across starts.
 * WriteFromOtherDevice puts server data in place before the game reads it.
 */
using System.Linq;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class CloudTests
{
	static readonly (string, object)[] Installed = { ("Sesija", 1), ("OtkljucaneTeme", "xxx"), ("OtkljucanePudlice", "xxxx") };

	/// <summary>
	/// From 500 bones the propeller's first level costs 200, leaving 300 in the second field. The
	/// thirteenth field gets a 1 at digit 2, the propeller's place, and the last field holds the
	/// chosen poodle 4.
	/// </summary>
	[Fact]
	public void APurchaseSavesTheFourteenFields()
	{
		App.Launch(("BrojKoski", 500), ("Sesija", 1), ("OtkljucaneTeme", "xox"), ("OtkljucanePudlice", "xxxo"), ("OdabranaPudla", 4));
		App.Run("tap PlayDugme", "tap UpgradesDugme", "tap 2PropellerHat", "tap DugmeYes");
		Assert.Equal("0#@#300#@#0#@#0#@#0#@#0#@#0#@#0#@#0#@#0#@#xxxo#@#xox#@#001000#@#4", App.Slot);
	}

	[Fact]
	public void SigningInLoadsTheSlotIntoThePrefsAndTheOpenShop()
	{
		App.Launch(("Google", "bbb"), ("Sesija", 1), ("OtkljucaneTeme", "xxx"), ("OtkljucanePudlice", "xxxx"));
		App.Cloud.WriteFromOtherDevice(0, Encoding.UTF8.GetBytes("900#@#2500#@#7#@#30.5#@#3#@#100#@#10#@#450#@#4#@#800#@#oxxo#@#xox#@#302010#@#1"));
		App.Run("tap PlayDugme", "tap PoodlesDugme");
		Assert.True(App.Shop.KupovinaPudla[0].activeSelf);
		App.Obj("GooglePlay").SendMessage("ToggleGoogle");
		Assert.Equal(2500, App.Bones);
		Assert.Equal(30.5f, PlayerPrefs.GetFloat("LongestPlayTime"));
		// The digits 302010 go, in this order, to the six Nivo keys.
		Assert.Equal(new[] { 3, 0, 2, 0, 1, 0 }, new[] { "NivoMagnet", "NivoDupli", "NivoElisa", "NivoStit", "NivoRaketa", "NivoMega" }.Select(PlayerPrefs.GetInt));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaPudla"));
		Assert.False(App.Shop.KupovinaPudla[0].activeSelf);
		Assert.False(App.Shop.KupovinaPudla[3].activeSelf);
		Assert.True(App.Shop.OkvirObeleziPudla[1].activeSelf);
	}

	/// <summary>
	/// Each count keeps the larger number, so 95 against 120 gives 120. An 'o' on either side wins
	/// its place, so oxxo and xoxx give ooxo. Each upgrade digit keeps the larger value, so 301210
	/// and 120301 give 321311. The server's poodle 1 replaces the local 2.
	/// </summary>
	[Fact]
	public void AConflictKeepsTheLargerNumbersBothUnlocksEveryUpgradeDigitAndTheServersPoodle()
	{
		App.Launch(("Sesija", 1), ("PoeniBroj", 120), ("BrojKoski", 10), ("TotalGamesPlayed", 5), ("LongestPlayTime", 2f),
			("JumpedInMonster", 1), ("TotalPlayTime", 50.5f), ("LastPlayTime", 3f), ("AverageScore", 40f), ("MissedPlatform", 9),
			("LastScore", 7), ("OtkljucanePudlice", "oxxo"), ("OtkljucaneTeme", "xxo"), ("nivoUpgrades", "301210"), ("OdabranaPudla", 2));
		App.Cloud.WriteFromOtherDevice(0, Encoding.UTF8.GetBytes("95#@#10#@#6#@#2.0#@#4#@#20#@#3#@#45.5#@#2#@#8#@#xoxx#@#oxx#@#120301#@#1"));
		App.Obj("GooglePlay").SendMessage("SacuvajStanje");
		Assert.Equal("120#@#10#@#6#@#2.0#@#4#@#50.5#@#3#@#45.5#@#9#@#8#@#ooxo#@#oxo#@#321311#@#1", App.Slot);
		Assert.Equal("321311", PlayerPrefs.GetString("nivoUpgrades"));
		Assert.Equal(1, PlayerPrefs.GetInt("NivoElisa"));
		Assert.Equal(1, PlayerPrefs.GetInt("OdabranaPudla"));
	}

	[Fact]
	public void SigningOutStopsSavingAndIsKeptAcrossAStart()
	{
		string file = Path.GetTempFileName();
		try
		{
			KontrolaEkrana.KojiEkran = 0; // each start is a new process
			Host.Start(file);
			App.Tap("SettingsDugme");
			App.Tap("GoogleDugme");
			Assert.Equal("Sign in", App.Text("GoogleTekst"));
			string saved = App.Slot;
			PlayerPrefs.SetInt("BrojKoski", 77);
			App.Obj("GooglePlay").SendMessage("SacuvajStanje");
			Assert.Equal(saved, App.Slot);
			PlayerPrefs.Save();
			KontrolaEkrana.KojiEkran = 0;
			Host.Start(file);
			App.Tap("SettingsDugme");
			Assert.Equal("Sign in", App.Text("GoogleTekst"));
			App.Tap("GoogleDugme");
			Assert.Equal("Sign out", App.Text("GoogleTekst"));
			Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		}
		finally { File.Delete(file); }
	}
}
