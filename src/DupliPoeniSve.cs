using UnityEngine;

public class DupliPoeniSve : MonoBehaviour {

	public DupliPoeniSve()
	{
	}


	/// <summary>
	/// Activates the first inactive child and moves it to Pozicija. If every child is active,
	/// GetChild runs past the last index and throws, so the pool needs enough children.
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
