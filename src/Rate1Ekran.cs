/*
 * First rating screen. Start stores a "Rejtovano" marker in PlayerPrefs. Update treats the back
 * key as a way out and reads taps through raycasts. DugmeSad and DugmeNormal open the end screen,
 * DugmeHappy opens the second rating screen, and each choice then hides this screen.
 */
using UnityEngine;

public class Rate1Ekran : MonoBehaviour {
	private string rez;
	public GameObject EkranRate2;
	public GameObject KrajEkran;

	// Use this for initialization
	void  Start () {
		// Written as soon as the screen starts, whichever button is pressed later.
		PlayerPrefs.SetString ("Rejtovano", "aaa");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {		//provera back kao dugme
			KrajEkran.SetActive(true);
			gameObject.SetActive (false);
		}
		if (Input.GetMouseButtonDown(0))					//metod za button
		{
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez), 1);
			}
		}
		else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
		{
			AnimateButton(GameObject.Find(rez), 2);
			string s = RaycastFunct(Input.mousePosition);
			// A tap counts only when the release hits the same object as the press. rez keeps the
			// name from the press between frames, and is empty if the press hit nothing.
			if (rez == s)
			{
				if (s == "DugmeSad")
				{
					KrajEkran.SetActive(true);
					gameObject.SetActive (false);
				}
				if (s == "DugmeNormal")
				{
					KrajEkran.SetActive(true);
					gameObject.SetActive (false);
				}
				if (s == "DugmeHappy")
				{
					EkranRate2.SetActive(true);
					gameObject.SetActive (false);
				}
			}
		}
	}

	private void AnimateButton(GameObject btn, int Onoff)
	{				// for button
	}
	
		private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hitInfo, 30F))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
