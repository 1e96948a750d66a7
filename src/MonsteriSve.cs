/*
 * Monster pool that places the first inactive child on request and counts avoided monsters to send
 * achievement messages.
 */
using UnityEngine;

public class MonsteriSve : MonoBehaviour {

	public MonsteriSve()
	{
	}


	private int izbegnuti;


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



	public void SklonjenMonster()
	{
		Debug.Log ("zaobisao monstera");
		izbegnuti++;		
		// The count belongs to this pool instance and never resets, so each message is sent only
		// once, at exactly 5 and at exactly 15.
		if (izbegnuti == 5) {
			GameObject.Find ("Achievements").SendMessage ("Avoid5MonstersOG");
		} else if (izbegnuti == 15) {
			GameObject.Find ("Achievements").SendMessage ("Avoid15MonstersOG");
		}
	}
}
