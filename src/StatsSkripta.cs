/*
 * Statistics screen: when enabled, it asks the Start object to display statistics. A button counts
 * only if the object hit on mouse press is the same one hit on release. The close button or Escape
 * switches back to screen "1", and the two reset buttons ask Start to clear one or the other set
 * of statistics.
 */
using UnityEngine;

public class StatsSkripta : MonoBehaviour {

	private string rez;	

	void OnEnable () {
			
		GameObject.Find ("Start").SendMessage ("PrikaziStatistiku");
	}	
	
	void Update () {
		
		if (Input.GetKeyUp (KeyCode.Escape)){
			GameObject.Find ("GLAVNI").SendMessage("UkljuciEkran","1");
		}


		if (Input.GetMouseButtonDown (0)) {
			
			rez = RaycastFunct (Input.mousePosition);
			
		}
		
		// An empty rez means the press hit nothing, so the release is ignored.
		if (Input.GetMouseButtonUp (0) && rez != string.Empty){
			
			string rez2 = RaycastFunct(Input.mousePosition);
			
			if (rez == rez2){
				if (rez2 == "CloseStats") {
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","1");
				}
				if (rez2 == "DugmeReset1Play"){
					GameObject.Find("Start").SendMessage("ResetujStatistiku1");
				}
				if (rez2 =="DugmeReset2Play"){
					GameObject.Find("Start").SendMessage("ResetujStatistiku2");
				}
			}
			
		}
	}
	
	private string RaycastFunct(Vector3 tach){
		
		Ray ray;
		RaycastHit hit;
		
		// The screen point is pushed 4.71 forward before the ray is built, and only hits within 30
		// units count.
		ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			
			return hit.transform.name;
			
		}
		
		return string.Empty;
		
	}
}
