/*
 * Saves a triple-resolution screenshot to a Screen folder beside the data folder whenever S is
 * released.
 */
using UnityEngine;
using System.IO;

public class ScreenShot : MonoBehaviour {

	void Start()
	{
		DontDestroyOnLoad(gameObject);

		if (!Directory.Exists (Application.dataPath + "/../Screen")) 
		{
			Directory.CreateDirectory(Application.dataPath + "/../Screen");
		}

	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.S))
		{
			// Colons become dashes so the time can be used in a file name.
			string path = Application.dataPath + "/../Screen/Screen" + System.DateTime.Now.ToLongTimeString().Replace(":", "-") + ".png";
			Application.CaptureScreenshot(path, 3);
			Debug.Log(path);
		}
	}
}
