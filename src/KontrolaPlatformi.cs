using UnityEngine;

public class KontrolaPlatformi : MonoBehaviour {

	/// <summary>
	/// Pools of one kind of platform each, easiest first; Platforme[0] holds the plain ones.
	/// </summary>
	public Transform[] Platforme;
	public GenerishiPomociIMonstere Generator;

	/// <summary>
	/// Fills the band from Pozicija+10 to Pozicija+15, above the top of the screen, with three units
	/// at even heights. One more kind of platform is allowed every 50 units of height.
	/// </summary>
	public void Presao5Metra(float Pozicija)
	{
		int vrste = Mathf.Min(Platforme.Length, 1 + (int)(Pozicija / 50f));
		for (int i = 0; i < 3; i++)
		{
			int koja = Random.Range(0, vrste);
			Transform jedinica = PrvaSlobodna(Platforme[koja]);
			jedinica.position = new Vector3(Random.Range(-2.5f, 2.5f), Pozicija + 10f + i * 5f / 3f, 0f);
			jedinica.gameObject.SetActive(true);
			if (koja == 0)
			{
				Generator.PostaviNesto(jedinica.position);
			}
			NestajanjeSprite nestajanje = jedinica.GetComponentInChildren<NestajanjeSprite>();
			if (nestajanje != null)
			{
				nestajanje.PotvrdiGashenje();
			}
		}
		// Halfway between the second and the third unit, so nothing stands there.
		Generator.PostaviTacno(Random.Range(0, 10), new Vector3(Random.Range(-2.5f, 2.5f), Pozicija + 12.5f, 0f));
	}

	private Transform PrvaSlobodna(Transform pool)
	{
		int i = 0;
		for (; pool.GetChild(i).gameObject.activeInHierarchy; i++)
		{
		}
		return pool.GetChild(i);
	}
}
