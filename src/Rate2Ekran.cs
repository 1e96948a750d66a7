/*
 * Second rating screen with the same tap handling as the first. The back key and NoDugme just show
 * the end screen. YesDugme also turns off KrajEkran.PrikaziReklame and sends "Rate" to the object
 * named Komunikacija. Each choice then hides this screen.
 */
using UnityEngine;

public class Rate2Ekran : MonoBehaviour {
	public static bool Rate = false;
	private string rez;
	public GameObject KrajEkrangame;

	// Use this for initialization
	void  Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {		//provera back kao dugme
			KrajEkrangame.SetActive(true);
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
			if (rez == s)
			{
				if (s == "NoDugme")
				{
					KrajEkrangame.SetActive(true);
					gameObject.SetActive (false);
				}
				if (s == "YesDugme")
				{
					// Static flag on the KrajEkran class, which is a different thing from the
					// KrajEkrangame field. It is cleared before the end screen is shown.
					KrajEkran.PrikaziReklame = false;
					KrajEkrangame.SetActive(true);
					GameObject.Find ("Komunikacija").SendMessage ("Rate");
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
		// Returns the name of the first collider hit within 30 units, or an empty string if
		// nothing is hit.
		if (Physics.Raycast(ray, out hitInfo, 30F))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}
