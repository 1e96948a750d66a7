/*
 * Keeps one persistent audio object with background tracks, sound effects and loops, plus static
 * music and sound switches saved to PlayerPrefs as "aaa" for on and "bbb" for off. Start reads the
 * saved switches and the chosen theme index, then plays that theme's track, muted if music is off.
 * Each method that changes the background track or its volume saves both switches afterwards.
 */
using UnityEngine;
using System.Collections;

public class ZvuciSkripta : MonoBehaviour {

	public AudioSource[] ZvuciSve;
	public AudioSource[] LoopsSve;

	public AudioSource[] Pozadinske;
	private AudioSource Pozadinska;

	public static bool Muzika = true;
	public static bool Zvuci = true;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.HasKey("Muzika"))
		{
			// Once a Muzika key exists, any value other than "aaa" turns the switch off, and Zvuci
			// is read the same way within this block.
			if(PlayerPrefs.GetString("Muzika") != "aaa")
			{
				Muzika = false;
			}

			if(PlayerPrefs.GetString("Zvuci") != "aaa")
			{
				Zvuci = false;
			}
		}

		DontDestroyOnLoad(this.gameObject);

		int tema = PlayerPrefs.GetInt ("OdabranaTema");

		Pozadinska = Pozadinske[tema];

		if(Muzika == false)
		{
			Pozadinska.volume = 0;
		}

		Pozadinska.Play ();
	}

	//NA SVAKI PREDJEN NIVO
	void OnLevelWasLoaded(int level) 
	{
		ZaustaviSveLoopove ();
	}


	public void PromenioZvuk()
	{
		if(Muzika == true)
		{
			PlayerPrefs.SetString("Muzika", "aaa");
		}
		else
		{
			PlayerPrefs.SetString("Muzika", "bbb");
		}

		if(Zvuci == true)
		{
			PlayerPrefs.SetString("Zvuci", "aaa");
		}
		else
		{
			PlayerPrefs.SetString("Zvuci", "bbb");
		}
	}

	public void PromeniPozadinsku(int poz)
	{
		Pozadinska.Stop ();

		// The new track takes over the current volume, so a muted track stays muted.
		Pozadinske[poz].volume = Pozadinska.volume;

		Pozadinska = Pozadinske[poz];

		Pozadinska.Play ();
		
		PromenioZvuk ();
	}

	public void IskljuciPozadinsku()
	{
		Pozadinska.volume = 0;
		
		PromenioZvuk ();
	}

	public void UkljuciPozadinsku()
	{
		Pozadinska.volume = 1;
		
		PromenioZvuk ();
	}

	public void PustiZvuk(int Zvuk)
	{
		if(Zvuci == true)
		{	
			ZvuciSve[Zvuk].Play();

			// Effect 5 also starts Resurection, which lowers the music for a while.
			if(Zvuk == 5)
			{
				StartCoroutine(Resurection());
			}
		}
	}

	IEnumerator Resurection() 
	{
		// Lowers audible music to 0.3 for two seconds, then restores it to 1 unless the music was
		// turned off meanwhile.
		if(Pozadinska.volume > 0 && Zvuci == true)
		{
			Pozadinska.volume = 0.3f;
			yield return new WaitForSeconds(2.0f);
			
			if(Muzika == true)
			{
				Pozadinska.volume = 1;
			}
		}
		
		yield return null;

	}
	public void PustiLoop(int loop)
	{
		if(Zvuci == true)
		{
			LoopsSve[loop].Play();
		}
	}

	public void ZaustaviLoop(int loop)
	{
		LoopsSve[loop].Stop();
	}

	public void ZaustaviSveLoopove()
	{
		// Only the first three loops are stopped.
		for(int i=0; i<3; i++)
		{
			LoopsSve[i].Stop();
		}
	}
}
