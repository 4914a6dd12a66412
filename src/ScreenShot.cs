/*
 * Keeps one persistent instance that saves a screenshot at three times screen resolution into a
 * Screen folder beside the data path whenever S is released.
 */
using UnityEngine;
using System.IO;
using System;

public class ScreenShot : MonoBehaviour {
	
	public static ScreenShot scrsh;

	void Awake () {
		// The first instance survives scene loads; any later copy destroys itself.
		if (scrsh == null) {
			DontDestroyOnLoad(gameObject);
			scrsh = this;
		}
		else if (scrsh != this) {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		if(!Directory.Exists(Application.dataPath + "/../Screen")){
			Directory.CreateDirectory(Application.dataPath + "/../Screen");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.S)){
			Application.CaptureScreenshot(Application.dataPath + "/../Screen/"+"Screen"+DateTime.Now.ToLongTimeString()+".png",3);
			Debug.Log(Application.dataPath+"/../Screen/"+"Screen"+DateTime.Now.ToLongTimeString()+".png");
		}
	}
}
