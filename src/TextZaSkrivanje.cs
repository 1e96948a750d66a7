/*
 * Puts this object's renderer on the TextIza sorting layer at order 0.
 */
using UnityEngine;

public class TextZaSkrivanje : MonoBehaviour {

	void Start () {

		renderer.sortingLayerName = "TextIza";
		renderer.sortingOrder = 0;
	}
}
