using UnityEngine;

public class StitoviSve : MonoBehaviour {

	public StitoviSve()
	{
	}


	/// <summary>
	/// Shield pool. It reuses the first inactive child. A full pool throws.
	/// </summary>
	public void NamestiNaPoziciji(Vector3 Pozicija)
	{
		int i = 0;
		for(; this.transform.GetChild (i).gameObject.activeInHierarchy; i++)
		{	
			
		}
		this.transform.GetChild (i).position = Pozicija;
		this.transform.GetChild (i).gameObject.SetActive (true);
	}
}
