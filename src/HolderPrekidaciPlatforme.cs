using UnityEngine;

public class HolderPrekidaciPlatforme : MonoBehaviour {

	/// <summary>
	/// Shared by every switch platform: the index into their Pozicije.
	/// </summary>
	public static int StanjePrekidaci = 0;

	void Start()
	{
		StanjePrekidaci = 0;
	}

	public void PromeniStanje()
	{
		StanjePrekidaci = (StanjePrekidaci + 1) % 3;
	}
}
