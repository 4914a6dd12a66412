/*
 * Treats a left click as a button press. It raycasts on mouse down and again on mouse up, and
 * sends Pauziraj to kobeGlavni only when both hits name PauzaDugme and Pudla.Mrtav is false.
 */
using UnityEngine;

public class HudSkripta : MonoBehaviour {

	string rez = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty) {
				AnimateButton(GameObject.Find(rez),1);
			}
		} else if(Input.GetMouseButtonUp(0) && rez != string.Empty) {
			AnimateButton(GameObject.Find(rez),2);
			// Checking against the hit from mouse down means a press that slides off the button
			// before release does not pause.
			string rez2 = RaycastFunct(Input.mousePosition);
			if(rez ==rez2 && rez2 == "PauzaDugme" && !Pudla.Mrtav){
					GameObject.Find("kobeGlavni").SendMessage("Pauziraj");
			}
		}
	}

	void AnimateButton(GameObject btn, int Onoff) {
	}
	
	
	string RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray,out hit, 30.0f)) {
			return hit.transform.name;}
		return string.Empty;
	}
}
