using UnityEngine;

/// <summary>
/// Mega-size pool. All children active places nothing.
/// </summary>
public class MegaSizeSve : MonoBehaviour {


	public MegaSizeSve()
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
