/*
 * Runs a pause menu. Escape or Resume sets Time.timeScale back to 1, shows the HUD and sends
 * Odpauziraj to kobeGlavni. Restart reloads the active scene, and Quit sets
 * kontrolaEkrana.izIgrica and loads build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class PauzaJump : MonoBehaviour {


	
	string rez = string.Empty;
	// Use this for initialization
	void Start () {
	}
	public GameObject HUD;
	// Update is called once per frame
	void Update () {
		
		
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			Time.timeScale = 1f;
			HUD.SetActive(true);
			GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
	
		}
		
		// The pressed name is kept so that a button acts only when the release hits the same
		// object.
		if (Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
			if (rez!=string.Empty){
				AnimateButton(GameObject.Find(rez),1);
			}
		} else if (Input.GetMouseButtonUp(0)){
			if (rez!=string.Empty){
				AnimateButton(GameObject.Find(rez),2);
			}
			
			string rez2 = RaycastFunct(Input.mousePosition);
			if (rez==rez2){
				if (rez2 == "Restart"){
					// Time scale is reset before loading because it carries over into the next
					// scene.
					Time.timeScale = 1f;
					StartCoroutine("UcitajPrvi");
					
				} else if (rez2 == "Quit"){
					kontrolaEkrana.izIgrica = true;
					Time.timeScale = 1f;
					StartCoroutine("UcitajDrugi");
				}else if (rez2=="Resume") {
					Time.timeScale = 1f;
					HUD.SetActive(true);
					GameObject.Find("kobeGlavni").SendMessage("Odpauziraj");
				}
			}
		}
	}
	 
	private bool poceoUcitavanje;
	public GameObject loaderGame;
	
	/// <summary>
	/// Shows the loader and waits one frame so it is drawn before the load, and resets Pudla.Mrtav
	/// to false for the new scene.
	/// </summary>
	IEnumerator UcitajPrvi(){
		loaderGame.SetActive(true);
		poceoUcitavanje = true;
		
		yield return null;
		
		Pudla.Mrtav = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	IEnumerator UcitajDrugi(){
		loaderGame.SetActive(true);
		poceoUcitavanje = true;
		yield return null;
		Pudla.Mrtav = false;
		SceneManager.LoadScene(1);
	}	
	void AnimateButton(GameObject btn, int Onoff){
	}
	
	string RaycastFunct(Vector3 tach){
		Ray ray;
		ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		RaycastHit hit;
		
		
		if (Physics.Raycast(ray, out hit, 30f)) {
			
			
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}
	
	
	
}
