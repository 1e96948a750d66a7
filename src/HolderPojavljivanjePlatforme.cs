using UnityEngine;

public class HolderPojavljivanjePlatforme : MonoBehaviour {

	/// <summary>
	/// Each activation starts over with only the first platform shown.
	/// </summary>
	void OnEnable()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == 0);
		}
		transform.GetChild(0).SendMessage("PostaviIndex", 0);
	}

	/// <summary>
	/// A landing on platform index shows the next one, if the group has it.
	/// </summary>
	public void SkocioNa(int index)
	{
		if (index + 1 < transform.childCount)
		{
			transform.GetChild(index + 1).gameObject.SetActive(true);
			transform.GetChild(index + 1).SendMessage("PostaviIndex", index + 1);
		}
	}
}
