/*
 * Runs the new-room dialog. Enabling sets the static OtvorenLevel and
 * KontrolaMacke.DaLiJeUDressUPSoba flags and plays a timed sound sequence. Escape or a tap on
 * CloseBtn plays the close trigger, then clears both flags and deactivates the dialog.
 */
using UnityEngine;
using System.Collections;

public class NoviLevel : MonoBehaviour {
	
	public Animator DijalogAnim;
	public static bool OtvorenLevel = false;
	void OnEnable(){
		
		OtvorenLevel = true;
		KontrolaMacke.DaLiJeUDressUPSoba = true;
		
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 40);
		StartCoroutine("Zvuci");
		
	}
	
	IEnumerator Zvuci(){
		yield return new WaitForSeconds(1.3f);
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 42);
		yield return new WaitForSeconds(0.3f);
		GameObject.Find ("ZvuciSve").SendMessage ("PustiZvuk", 42);
	}
	
	public Camera HudCamera;
	string rez;
	
	void Update(){
		
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			
			// While Komunikacija.Chartboost is set, Escape goes to Komunikacija instead of closing
			// the dialog.
			if (!Komunikacija.Chartboost){
				StartCoroutine("Zatvori");	
			} else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			
		}
		if (Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			if (rez.Contains("Duggme")){
				AnimateButton(GameObject.Find (rez),1);
			} 
		} else if (Input.GetMouseButtonUp(0)){
			string rez2 = RaycastFunct(Input.mousePosition);
			// A close counts only when the press and the release hit the same object name.
			if (rez==rez2){
				if (rez2 == "CloseBtn"){
					StartCoroutine("Zatvori");
				} 
			}
		}
		
	}
	
	IEnumerator Zatvori(){
			DijalogAnim.SetTrigger("ZatvoriDijalog");
			yield return new WaitForSeconds(0.75f); 
			KontrolaMacke.DaLiJeUDressUPSoba = false;
			
			GameObject.Find("Komunikacija").SendMessage("Reklame","NewLevelClosed");
			OtvorenLevel = false;
		
			this.gameObject.SetActive(false);
		
	}
	
	
	/// <summary>
	/// Returns the name of the first collider hit within 30 units along the HUD camera ray, or an
	/// empty string if nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		Ray ray2;
		ray2 = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);
		RaycastHit hit;
		
		if (Physics.Raycast(ray2, out hit, 30f)) {
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
	void AnimateButton(GameObject btn, int Onoff){
	}
	
}
