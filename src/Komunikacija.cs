using UnityEngine;

/// <summary>
/// Ads, leaderboard, rating and the social pages. There is no ad network here: the interstitial is
/// only the flag Chartboost, true while its view is open.
/// </summary>
public class Komunikacija : MonoBehaviour {

	public static bool Chartboost;
	public static int Sesija;

	public string AdresaProdavnice = "market://details?id=com.example.pudla";
	public string AdresaStranica = "https://example.com/pudla/";

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		Sesija = PlayerPrefs.GetInt("Sesija") + 1;
		PlayerPrefs.SetInt("Sesija", Sesija);
		if (Sesija == 1)
		{
			// One character per theme and per poodle past the first; 'o' marks a bought one.
			PlayerPrefs.SetString("OtkljucaneTeme", "xxx");
			PlayerPrefs.SetString("OtkljucanePudlice", "xxxx");
		}
		PlayerPrefs.Save();
	}

	public void PrikaziReklame()
	{
		Chartboost = true;
		Debug.Log("Chartboost: interstitial");
	}

	public void SkloniChartboost()
	{
		Chartboost = false;
	}

	public void PrekiniReklame()
	{
		Chartboost = false;
	}

	public void GoogleLeaderboard(int poeni)
	{
		Social.ReportScore(poeni, "Poeni", (bool uspeh) => Debug.Log("Leaderboard: " + uspeh));
	}

	public void Rate()
	{
		Application.OpenURL(AdresaProdavnice);
	}

	/// <summary>
	/// Opens the page of the option. The shares are left to this class by ShopCeo: their claim is
	/// stored here and paid with 100 bones.
	/// </summary>
	public void FreeStuff(string sta)
	{
		Application.OpenURL(AdresaStranica + sta);
		string kljuc = sta == "SherujFB" ? "SherovaoFB" : sta == "Tweet" ? "Tvitovao" : sta == "SherujVK" ? "SherovaoVK" : null;
		if (kljuc != null)
		{
			PlayerPrefs.SetString(kljuc, "aaa");
			GameObject.Find("BrojKoskiKontroler").SendMessage("DodajKoske", 100);
		}
	}
}
