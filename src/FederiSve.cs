using UnityEngine;

public class FederiSve : MonoBehaviour {

	public FederiSve()
	{
	}


	/// <summary>
	/// Pool lookup: the first inactive child is reused. Having no free child places nothing.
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
