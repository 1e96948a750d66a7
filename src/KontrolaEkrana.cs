using UnityEngine;

public class KontrolaEkrana : MonoBehaviour {

	/// <summary>
	/// 0 main menu, 1 settings, 2 blank, 3 shop. On the main menu PlayDugme opens the shop on its
	/// themes tab, where a game is started, and SettingsDugme opens the settings.
	/// </summary>
	public static int KojiEkran;
	public GameObject[] Ekrani;
	private string rez;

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

	void Update()
	{
		// The other screens handle their own taps.
		if(KojiEkran!=0) {
			rez=string.Empty;
			return;
		}
		if(Input.GetMouseButtonDown(0)) {
			rez=RaycastFunct(Input.mousePosition);
		} else if(Input.GetMouseButtonUp(0)) {
			// A button acts only when press and release land on the same object.
			string rez2=RaycastFunct(Input.mousePosition);
			if(rez==rez2) {
				if(rez2=="PlayDugme") {
					// The shop reads its KojiEkran, so it is set before the screen switches.
					ShopCeo.KojiEkran=0;
					UpaliEkran("3");
				} else if(rez2=="SettingsDugme") {
					UpaliEkran("1");
				}
			}
		}
	}

	private string RaycastFunct(Vector3 tach) {
		RaycastHit objectHit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out objectHit,50f)) {
			return objectHit.transform.name;
		}
		return string.Empty;
	}
}
