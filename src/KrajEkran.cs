using UnityEngine;

public class KrajEkran : MonoBehaviour {

	/// <summary>
	/// Rate2Ekran turns the ad off before this screen is shown.
	/// </summary>
	public static bool PrikaziReklame = true;
	public TextMesh PoeniText;
	public TextMesh NajboljiText;

	void OnEnable()
	{
		GameObject.Find("kobeGlavni").SendMessage("PoginuoSiSkroz");
		PoeniText.text = PlayerPrefs.GetInt("LastScore").ToString();
		NajboljiText.text = PlayerPrefs.GetInt("PoeniBroj").ToString();
		if (PrikaziReklame)
		{
			GameObject.Find("Komunikacija").SendMessage("PrikaziReklame");
		}
	}
}
