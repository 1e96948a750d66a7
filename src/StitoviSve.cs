using UnityEngine;

public class StitoviSve : MonoBehaviour {

	public StitoviSve()
	{
	}


	/// <summary>
	/// Shield pool. It reuses the first inactive child. A full pool places nothing.
	/// </summary>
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
