/*
 * Lets the player drag a moving platform sideways. A press whose raycast hits an object with
 * PomeranjePlatforma takes hold of it and hides its arrows; while the button is held its x follows
 * the pointer; release, or a landing reported through PrekiniDrzanje, lets go.
 */
using UnityEngine;

public class KliktanjeNaPlatforme : MonoBehaviour {

	private Transform Drzi;
	private float PocetnaMis;
	private float PocetnaPlatforma;

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Transform pogodjen = RaycastFunct(Input.mousePosition);
			if (pogodjen != null && pogodjen.GetComponent<PomeranjePlatforma>() != null)
			{
				Drzi = pogodjen;
				PocetnaMis = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
				PocetnaPlatforma = Drzi.position.x;
				Drzi.SendMessage("UgasiStrelice");
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (Drzi != null)
			{
				// The platform follows the pointer from where the press began, within the screen.
				float levo = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f)).x;
				float desno = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x;
				// Worked case: platform at 0.5, press at world x 1.0, pointer now at 1.8 gives 0.5
				// + 1.8 - 1.0 = 1.3, then clamped between the screen's left and right world edges.
				float x = PocetnaPlatforma + Camera.main.ScreenToWorldPoint(Input.mousePosition).x - PocetnaMis;
				Drzi.position = new Vector3(Mathf.Clamp(x, levo, desno), Drzi.position.y, Drzi.position.z);
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Drzi = null;
		}
	}

	/// <summary>
	/// A landing on the held platform ends the drag.
	/// </summary>
	public void PrekiniDrzanje(Transform platforma)
	{
		if (Drzi == platforma)
		{
			Drzi = null;
		}
	}

	private Transform RaycastFunct(Vector3 tach)
	{
		RaycastHit Pogodjen;
		Ray Zrak = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(Zrak, out Pogodjen, 30))
		{
			return Pogodjen.transform;
		}
		return null;
	}
}
