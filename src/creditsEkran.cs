/*
 * Runs the credits screen. While it is enabled it keeps KontrolaMacke.aktivnidodatniekrani set.
 * Releasing Escape, or finishing a click on CreditsDuugmmeClose, sends UpaliEkran 7 to
 * KontrolaEkrana.
 */
using UnityEngine;

public class creditsEkran : MonoBehaviour {
	
	public Camera HudCamera;
	private string rez = string.Empty;
	
	void OnEnable(){
		KontrolaMacke.aktivnidodatniekrani = true;	
	}
	void OnDisable(){
		KontrolaMacke.aktivnidodatniekrani = false;
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			// nazad do pocetnog
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran",7);
		}
		// A press that hits anything plays sound 0. The close action needs the release to hit the
		// same object the press did.
		if(Input.GetMouseButtonDown(0)){		
			rez = RaycastFunct(Input.mousePosition);
			if(rez != string.Empty){
				int broj = 0;
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",broj);
			}
		} else if(Input.GetMouseButtonUp(0)){
			if(rez != string.Empty){
				string rez2 = RaycastFunct(Input.mousePosition);
				if(rez == rez2 && rez2 == "CreditsDuugmmeClose")
				{
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran",7);
				}
			}
		}		
	}
	
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
