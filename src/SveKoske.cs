/*
 * Bone pool that also keeps the shared bone count, shows it in a TextMesh and forwards each pickup
 * to BrojKoskiKontroler.
 */
using UnityEngine;

public class SveKoske : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it. Start sets it back to 0.
	/// </summary>
	public static int BrojKoske = 0;
	public TextMesh BrojKoskeText;
	
	public SveKoske()
	{
	}
	
	void  Start (){
		BrojKoske = 0;
	}
	
	public void PovecajBrojKoski()
	{
		BrojKoske = BrojKoske + 1;
		BrojKoskeText.text = BrojKoske.ToString();
		GameObject.Find ("BrojKoskiKontroler").SendMessage ("DodajKoske2",1);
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
