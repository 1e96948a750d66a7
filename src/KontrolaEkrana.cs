using UnityEngine;

public class KontrolaEkrana : MonoBehaviour {

	/// <summary>
	/// 0 main menu, 1 settings, 2 blank, 3 shop.
	/// </summary>
	public static int KojiEkran;
	public GameObject[] Ekrani;

	void Start()
	{
		UpaliEkran(KojiEkran.ToString());
	}

	public void UpaliEkran(string ekran)
	{
		KojiEkran = int.Parse(ekran);
		// Hidden first, so a screen that is already open is shown anew (the shop reads its tab).
		for (int i = 0; i < Ekrani.Length; i++)
		{
			Ekrani[i].SetActive(false);
		}
		Ekrani[KojiEkran].SetActive(true);
	}
}
