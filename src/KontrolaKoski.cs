using UnityEngine;

/// <summary>
/// The bone balance, kept in the pref BrojKoski.
/// </summary>
public class KontrolaKoski : MonoBehaviour {

	void Update()
	{
		GetComponent<TextMesh>().text = PlayerPrefs.GetInt("BrojKoski").ToString();
	}

	public bool ImaDovoljanBrojKoski(int cena)
	{
		return PlayerPrefs.GetInt("BrojKoski") >= cena;
	}

	public void PotroshiKoske(int broj)
	{
		PlayerPrefs.SetInt("BrojKoski", PlayerPrefs.GetInt("BrojKoski") - broj);
		GameObject.Find("GooglePlay").SendMessage("SacuvajStanje");
	}

	public void DodajKoske(int broj)
	{
		PlayerPrefs.SetInt("BrojKoski", PlayerPrefs.GetInt("BrojKoski") + broj);
		GameObject.Find("GooglePlay").SendMessage("SacuvajStanje");
	}

	/// <summary>
	/// One bone at a time during a game; the cloud is saved when the game ends.
	/// </summary>
	public void DodajKoske2(int broj)
	{
		PlayerPrefs.SetInt("BrojKoski", PlayerPrefs.GetInt("BrojKoski") + broj);
	}
}
