/*
 * Signs in to Google Play Games at start unless the stored flag marks a sign-out, and keeps the
 * settings text in step with the sign-in state. SacuvajStanje packs fourteen PlayerPrefs values
 * into one UTF-8 string for CloudSave. UcitajStanje unpacks that string back into the prefs,
 * splits the upgrade digits into the per-upgrade level keys and tells an active shop to reload.
 */
using System;
using System.Text;
using GooglePlayGames;
using UnityEngine;

public class GooglePlay : MonoBehaviour {

	private CloudSave Oblak = new CloudSave();

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		// Activate comes before any Social call, so Social.localUser below goes through the Play
		// Games platform.
		PlayGamesPlatform.Activate();
		// "bbb" is stored when the player signs out, as ZvuciSkripta stores its flags.
		if (PlayerPrefs.GetString("Google") != "bbb")
		{
			Prijavi();
		}
	}

	private void Prijavi()
	{
		// The flag becomes "aaa" and cloud state is loaded only on success; the text is updated
		// either way.
		Social.localUser.Authenticate((bool uspeh) => {
			if (uspeh)
			{
				PlayerPrefs.SetString("Google", "aaa");
				Oblak.LoadState();
			}
			PromeniTekstove();
		});
	}

	public void ToggleGoogle()
	{
		if (Social.localUser.authenticated)
		{
			PlayGamesPlatform.Instance.SignOut();
			PlayerPrefs.SetString("Google", "bbb");
			PromeniTekstove();
		}
		else
		{
			Prijavi();
		}
	}

	public void PromeniTekstove()
	{
		GameObject tekst = GameObject.Find("GoogleTekst");
		if (tekst != null)
		{
			// GameObject.Find returns only active objects, so the text changes only while the
			// settings screen is open.
			tekst.GetComponent<TextMesh>().text = Social.localUser.authenticated ? "Sign out" : "Sign in";
		}
	}

	/// <summary>
	/// The 14 fields that CloudSave.OnStateConflict merges, joined by #@#.
	/// </summary>
	public void SacuvajStanje()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}
		// Index order here is the order UcitajStanje reads back. Index 12 falls back to six zeros
		// when unset, one digit per upgrade.
		string[] polja = {
			PlayerPrefs.GetInt("PoeniBroj").ToString(), PlayerPrefs.GetInt("BrojKoski").ToString(),
			PlayerPrefs.GetInt("TotalGamesPlayed").ToString(), PlayerPrefs.GetFloat("LongestPlayTime").ToString(),
			PlayerPrefs.GetInt("JumpedInMonster").ToString(), PlayerPrefs.GetFloat("TotalPlayTime").ToString(),
			PlayerPrefs.GetFloat("LastPlayTime").ToString(), PlayerPrefs.GetFloat("AverageScore").ToString(),
			PlayerPrefs.GetInt("MissedPlatform").ToString(), PlayerPrefs.GetInt("LastScore").ToString(),
			PlayerPrefs.GetString("OtkljucanePudlice"), PlayerPrefs.GetString("OtkljucaneTeme"),
			PlayerPrefs.GetString("nivoUpgrades", "000000"), PlayerPrefs.GetInt("OdabranaPudla").ToString()
		};
		Oblak.SaveState(Encoding.UTF8.GetBytes(string.Join("#@#", polja)));
	}

	public void UcitajStanje(byte[] podaci)
	{
		// At least 14 fields are needed; a bad number throws in Parse, and the prefs before it are
		// already written.
		string[] polja = Encoding.UTF8.GetString(podaci).Split(new[] { "#@#" }, StringSplitOptions.None);
		PlayerPrefs.SetInt("PoeniBroj", int.Parse(polja[0]));
		PlayerPrefs.SetInt("BrojKoski", int.Parse(polja[1]));
		PlayerPrefs.SetInt("TotalGamesPlayed", int.Parse(polja[2]));
		PlayerPrefs.SetFloat("LongestPlayTime", float.Parse(polja[3]));
		PlayerPrefs.SetInt("JumpedInMonster", int.Parse(polja[4]));
		PlayerPrefs.SetFloat("TotalPlayTime", float.Parse(polja[5]));
		PlayerPrefs.SetFloat("LastPlayTime", float.Parse(polja[6]));
		PlayerPrefs.SetFloat("AverageScore", float.Parse(polja[7]));
		PlayerPrefs.SetInt("MissedPlatform", int.Parse(polja[8]));
		PlayerPrefs.SetInt("LastScore", int.Parse(polja[9]));
		PlayerPrefs.SetString("OtkljucanePudlice", polja[10]);
		PlayerPrefs.SetString("OtkljucaneTeme", polja[11]);
		PlayerPrefs.SetString("nivoUpgrades", polja[12]);
		// In the order of ShopCeo.SacuvajUpgrades.
		string[] nivoi = { "NivoMagnet", "NivoDupli", "NivoElisa", "NivoStit", "NivoRaketa", "NivoMega" };
		for (int i = 0; i < nivoi.Length; i++)
		{
			// Each character minus '0' is that upgrade's level: "310200" sets NivoMagnet 3,
			// NivoDupli 1, NivoElisa 0, NivoStit 2 and the last two 0.
			PlayerPrefs.SetInt(nivoi[i], polja[12][i] - '0');
		}
		PlayerPrefs.SetInt("OdabranaPudla", int.Parse(polja[13]));
		// Found only while active; SendMessage then calls UcitajSvePonovo on its components.
		GameObject shop = GameObject.Find("Shop");
		if (shop != null)
		{
			shop.SendMessage("UcitajSvePonovo");
		}
	}
}
