/*
 * Counts static jumps, unsteady jumps and broken platforms, and unlocks achievements through
 * Otkljucaj when a count hits its threshold or when a death's height and bones pass theirs.
 * Otkljucaj sends each id to Social.ReportProgress, skipping ids already stored under an "Ach"
 * key.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {

	private int SkokoviStatic;
	private int SkokoviUnsteady;
	private int PolomljenePlatforme;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Called at each game start: the counts are per game.
	/// </summary>
	public void UcitajPodatke()
	{
		SkokoviStatic = 0;
		SkokoviUnsteady = 0;
		PolomljenePlatforme = 0;
	}

	public void SkocioStatic()
	{
		SkokoviStatic++;
		// The test is == rather than >=, so the unlock is tried only on the 50th jump of a game;
		// the same holds for 25 and 10 below.
		if (SkokoviStatic == 50)
		{
			Otkljucaj("Jump50Static");
		}
	}

	public void SkocioUnsteady()
	{
		SkokoviUnsteady++;
		if (SkokoviUnsteady == 25)
		{
			Otkljucaj("Jump25Unsteady");
		}
	}

	public void PolomioPlatformu()
	{
		PolomljenePlatforme++;
		if (PolomljenePlatforme == 10)
		{
			Otkljucaj("Break10Platforms");
		}
	}

	public void Jump3SpringsRow() { Otkljucaj("Jump3SpringsRow"); }
	public void Jump5SpringsRow() { Otkljucaj("Jump5SpringsRow"); }
	public void Avoid5MonstersOG() { Otkljucaj("Avoid5Monsters"); }
	public void Avoid15MonstersOG() { Otkljucaj("Avoid15Monsters"); }
	public void UnlockNewPoodle() { Otkljucaj("UnlockNewPoodle"); }
	public void PokupioJetPack() { Otkljucaj("JetPack"); }
	public void PokupioProppelerHat() { Otkljucaj("PropellerHat"); }

	/// <summary>
	/// Each threshold is tested on its own, so a death at 600 m tries both Reach100m and Reach500m,
	/// and Otkljucaj skips any already stored.
	/// </summary>
	public void Poginuo(int visina, int koske)
	{
		if (visina >= 100)
		{
			Otkljucaj("Reach100m");
		}
		if (visina >= 500)
		{
			Otkljucaj("Reach500m");
		}
		if (visina >= 1000)
		{
			Otkljucaj("Reach1000m");
		}
		if (koske >= 100)
		{
			Otkljucaj("Collect100Bones");
		}
	}

	/// <summary>
	/// Reported once: the pref is written only when the report succeeds.
	/// </summary>
	private void Otkljucaj(string id)
	{
		// Keys are "Ach" plus the id, for example AchJump50Static.
		if (PlayerPrefs.HasKey("Ach" + id))
		{
			return;
		}
		Social.ReportProgress(id, 100, (bool uspeh) => {
			if (uspeh)
			{
				PlayerPrefs.SetString("Ach" + id, "aaa");
			}
		});
	}
}
