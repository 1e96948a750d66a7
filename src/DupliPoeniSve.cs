using UnityEngine;

public class DupliPoeniSve : MonoBehaviour {

	public DupliPoeniSve()
	{
	}


	/// <summary>
	/// Activates the first inactive child and moves it to Pozicija. If every child is active,
	/// nothing is placed.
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
