using UnityEngine;

public class EliseSve : MonoBehaviour {

	public EliseSve()
	{
	}


	/// <summary>
	/// Takes the first child that is not active in the hierarchy, places it at Pozicija and
	/// switches it on. If all children are active, nothing is placed.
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
