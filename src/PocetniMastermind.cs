/*
 * Runs a mini-game start menu whose buttons open the game, the tutorial or a leaderboard, or
 * return to build index 1. On entry it may skip the menu entirely.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PocetniMastermind : MonoBehaviour {

	string rez = string.Empty;
	public GameObject Tutorijal;
	public GameObject Master;
	
	public GameObject loaderGame;
	public static bool IzMastermind = false;
	/// <summary>
	/// On the very first run, MasterPrvi is stored and the tutorial is shown. After that, because
	/// the static IzMastermind survives scene loads, only the first entry in a session shows this
	/// menu, and later entries go straight to Master.
	/// </summary>
	void Start () {
		if (!PlayerPrefs.HasKey("MasterPrvi")){
			PlayerPrefs.SetString("MasterPrvi","aa");
			Tutorijal.SetActive(true);
			this.gameObject.SetActive(false);
		} else if (IzMastermind){
			Master.SetActive(true);
			this.gameObject.SetActive(false);
		}
		IzMastermind = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			// While Komunikacija.Chartboost is set, Escape goes to Komunikacija instead of
			// leaving.
			if (!Komunikacija.Chartboost){
				kontrolaEkrana.izIgrica = true;
				loaderGame.SetActive(true);
				SceneManager.LoadScene(1);
			} else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			
		}
		
		
		if (Input.GetMouseButtonDown(0)){
			rez = RaycastFunct(Input.mousePosition);
		} else if (Input.GetMouseButtonUp(0)){
			// A button acts only if the pressed name contains Dugme and the release hits that same
			// object.
			if (rez.Contains("Dugme")){
				string rez2 = RaycastFunct(Input.mousePosition);
				if (rez==rez2){
					if (rez2 == "PlayDugme"){
						
						KontrolaMacke.PoceoDaIgraMiniIgricu = true;
						GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
						
						Master.SetActive(true);
						this.gameObject.SetActive(false);
					} else if (rez2 == "HowToDugme"){
						GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
						Tutorijal.SetActive(true);
						this.gameObject.SetActive(false);
					} else if (rez2 == "LeaderboardDugme"){
						
						GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(5);
						GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
					} else if (rez2== "ExitDugme"){
						GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
						kontrolaEkrana.izIgrica = true;
						SceneManager.LoadScene(1);
					} 
				}
			} 
		}
		
	}
	
	string RaycastFunct(Vector3 tach){
		Ray ray2;
		ray2 = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		RaycastHit hit;
		
		
		if (Physics.Raycast(ray2, out hit, 30f)) {
			
			
			return hit.transform.name;
			
		}
		
		return string.Empty;
	}

}
