/*
 * Three-page tutorial shown in place of the first menu. The back and forward buttons switch which
 * page is active. Back on page one, forward on page three, or Escape on page one reopens
 * HolderPrviMeni and disables this object; otherwise Escape acts like back. Enabling the object
 * hides the first menu.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	public GameObject Tutorial1;
	public GameObject Tutorial2;
	public GameObject Tutorial3;
	public GameObject DugmeBack;
	public GameObject DugmeForw;
	public GameObject HolderZaTekstove;
	public GameObject HolderPrviMeni;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		HolderPrviMeni.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0)){

			Ray ray;
			RaycastHit hit;
			
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				
				// Back from page one leaves the tutorial; from pages two and three it steps one
				// page down.
				if (hit.transform == DugmeBack.transform){

					if (Tutorial1.activeSelf){
						HolderPrviMeni.SetActive(true);
						gameObject.SetActive(false);
					} else {

						if (Tutorial2.activeSelf){
							Tutorial2.SetActive(false);
							Tutorial1.SetActive(true);
						} else if (Tutorial3.activeSelf){
							Tutorial2.SetActive(true);
							Tutorial3.SetActive(false);

						}

					}
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);
				}

				if (hit.transform == DugmeForw.transform){
					
					if (Tutorial1.activeSelf){
						Tutorial2.SetActive(true);
						Tutorial1.SetActive(false);
					} else {
						
						if (Tutorial2.activeSelf){
							Tutorial2.SetActive(false);
							Tutorial3.SetActive(true);
						} else if (Tutorial3.activeSelf){
							// Page one is reactivated before leaving, so the tutorial starts from
							// its first page when it is enabled again.
							Tutorial1.SetActive(true);
							Tutorial3.SetActive(false);
							HolderPrviMeni.SetActive(true);
							gameObject.SetActive(false);
						
						}
						
					}
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);
				}

			}
		
		}


		if (Input.GetKeyUp (KeyCode.Escape)) {
						if (Tutorial1.activeSelf) {
								HolderPrviMeni.SetActive (true);
								gameObject.SetActive (false);
						} else {
				
								if (Tutorial2.activeSelf) {
										Tutorial2.SetActive (false);
										Tutorial1.SetActive (true);
								} else if (Tutorial3.activeSelf) {
										Tutorial2.SetActive (true);
										Tutorial3.SetActive (false);
					
								}
				
						}
				}


	}
}
