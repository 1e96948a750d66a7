using UnityEngine;

/// <summary>
/// Has no logic. Start and Update are empty.
/// </summary>
public class MegaSize : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
