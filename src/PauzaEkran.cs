/*
 * Runs a pause screen. Escape, or a click on a resume or close button, tells "kobeGlavni" to
 * unpause. The home and restart buttons play a camera transition and then load a scene. Each
 * action first plays sound 9.
 */
using UnityEngine;
using System.Collections;

public class PauzaEkran : MonoBehaviour
{

	string rez;
	/// <summary>
	/// Set once a scene load starts, so Escape can no longer unpause during the transition.
	/// </summary>
	bool poceoUcitavanje;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape) && !poceoUcitavanje) {
			PustiZvuk (9);
			GameObject.Find ("kobeGlavni").SendMessage ("Odpauziraj");
		}

		if (Input.GetMouseButtonDown (0)) {
			// Stores the name of the object under the pointer at press time, or an empty string if
			// the ray hits nothing.
			rez = RaycastFunct (Input.mousePosition);
		} else if (Input.GetMouseButtonUp (0) && rez != string.Empty) {
			string rezUp = RaycastFunct (Input.mousePosition);
			// A click counts only if press and release hit the same object, so dragging off a
			// button cancels it.
			if (rez == rezUp) {
				if (rezUp == "DugmeHome") {
					PustiZvuk (9);
					// WaitForSeconds runs on scaled time, so the one-second wait in the coroutine
					// can only elapse once the time scale is nonzero.
					Time.timeScale = 1;
					StartCoroutine ("UcitajPrvi");
				} else if (rezUp == "DugmeRestart") {
					PustiZvuk (9);
					Time.timeScale = 1;
					StartCoroutine ("UcitajDrugi");
				} else if (rezUp == "DugmeResume" || rezUp == "xDugme") {
					PustiZvuk (9);
					GameObject.Find ("kobeGlavni").SendMessage ("Odpauziraj");
				}
			}
		}
	}

	IEnumerator UcitajPrvi()
	{
		poceoUcitavanje = true;
		GameObject.Find ("DrugaKamera").GetComponent<Animator> ().SetTrigger ("UcitajNovi");
		yield return new WaitForSeconds (1);

		Pudla.Mrtav = false;
		Application.LoadLevel (1);
	}

	IEnumerator UcitajDrugi()
	{
		poceoUcitavanje = true;
		GameObject.Find ("DrugaKamera").GetComponent<Animator> ().SetTrigger ("UcitajNovi");
		yield return new WaitForSeconds (1);

		Pudla.Mrtav = false;
		Application.LoadLevel (2);
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit pogodak;
		Ray zrak = Camera.main.ScreenPointToRay (tach +  Vector3.forward * 4.71f);
		
		if (Physics.Raycast (zrak, out pogodak, 30)) {
			return pogodak.transform.name;
		}
		return string.Empty;
	}

	void PustiZvuk(int Zvuk)
	{
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", Zvuk);
	}
}
