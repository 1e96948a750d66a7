/*
 * Pool that moves its first inactive child to the given point and switches it on. Places nothing
 * when every child is active.
 */
using UnityEngine;

public class RaketeSve : MonoBehaviour {

	public RaketeSve()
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
