/*
 * Pool: moves the first child not active in the hierarchy to the given point and activates it.
 * Places nothing when every child is active.
 */
using UnityEngine;

public class MagnetiSve : MonoBehaviour {

	public MagnetiSve()
	{
	}


	public void NamestiNaPoziciji(Vector3 Pozicija)
	{
	int i = 0;
	for(; this.transform.GetChild (i).gameObject.activeInHierarchy; i++)
	{	
		if (i == this.transform.childCount - 1) return;
	}
	this.transform.GetChild (i).position = Pozicija;
	this.transform.GetChild (i).gameObject.SetActive (true);
	}
}
