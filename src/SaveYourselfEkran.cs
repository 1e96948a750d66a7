using UnityEngine;

public class SaveYourselfEkran : MonoBehaviour {

	/// <summary>
	/// Raised by 300 after each revive, for the rest of the session.
	/// </summary>
	public static int CenaOzivljavanje = 300;
	public TextMesh CenaText;
	public KontrolaKoski KoskeControll;
	public GameObject Shop;
	public GameObject KrajEkran;
	public GameObject Rate1Ekran;
	private string rez;

	void OnEnable()
	{
		CenaText.text = CenaOzivljavanje.ToString();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Odustani();
		}
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
		{
			string s = RaycastFunct(Input.mousePosition);
			if (rez == s)
			{
				if (s == "DugmeOzivi")
				{
					if (KoskeControll.ImaDovoljanBrojKoski(CenaOzivljavanje))
					{
						KoskeControll.PotroshiKoske(CenaOzivljavanje);
						GameObject.Find("kobeGlavni").SendMessage("Ozivi");
						CenaOzivljavanje += 300;
					}
					else
					{
						Shop.SetActive(true);
					}
					gameObject.SetActive(false);
				}
				else if (s == "DugmeNe")
				{
					Odustani();
				}
			}
		}
	}

	/// <summary>
	/// The same rule as the shop's: the rate screen only in session 4, never rated.
	/// </summary>
	private void Odustani()
	{
		if (PlayerPrefs.HasKey("Rejtovano") || Komunikacija.Sesija != 4)
		{
			KrajEkran.SetActive(true);
		}
		else
		{
			Rate1Ekran.SetActive(true);
		}
		gameObject.SetActive(false);
	}

	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit pogodak;
		Ray zrak = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(zrak, out pogodak, 30))
		{
			return pogodak.transform.name;
		}
		return string.Empty;
	}
}
