/*
 * Places each child at one of six random, evenly spaced x slots across the screen, keeping its y
 * and z.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	private float[] PozicijeX;
	private float LevoM;
	private float Levo;

	void Start () {

		LevoM = Camera.main.ScreenToWorldPoint (new Vector3 (0f, 0f, 0f)).x;

		// For example, a left edge of -3 gives slots from -2.5 to 2.5, one unit apart.
		Levo = LevoM + (-LevoM / 6f);
	
		PozicijeX = new float[6];

		for (int i = 0; i < 6; i++) 
		{
			PozicijeX[i] = Levo + (i * (-LevoM/3f));
		}

		for (int i = 0; i < transform.childCount; i++) 
		{
			Transform child = transform.GetChild(i);
			int c = Random.Range(0, 6);

			child.position = new Vector3(PozicijeX[c], child.position.y, child.position.z);
		}
	}
}
