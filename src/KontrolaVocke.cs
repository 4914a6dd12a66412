/*
 * Runs a falling-fruit round. Baci reschedules itself with Invoke, each time activating a random
 * child of the good or spoiled holder (spoiled 30% of the time) and moving it under a second
 * holder. The interval between throws shrinks as time passes. Holding the mouse drags Majmun to
 * the cursor, unless the pause button is hit; the button, Escape and app pause all freeze time and
 * show the pause menu.
 */
using UnityEngine;

public class KontrolaVocke : MonoBehaviour {

	public GameObject KrajEkranGame;
	public GameObject Hud;
	public GameObject PauseMeni;

	public Transform Majmun;
	public Transform OkVockeHolder;
	public Transform PokvareneVockeHolder;

	public Transform OkVockeHolder2;
	public Transform PokvareneVockeHolder2;

	float PocetnoVreme;

	// Use this for initialization
	void Start () {
		GameObject.Find("AchCounter").SendMessage("PovecajFood");
		Application.targetFrameRate = 300;
		PocetnoVreme = Time.time;
		Invoke("Baci", 1.0f);
	}

	void Baci()
	{
		if (!gameObject.activeInHierarchy) return; // kraj igre: Kontrola je ugasena, Invoke bi inace nastavio da baca
		if (Random.Range(0, 100) < 30) {
			BaciPokvarenu();
		}else
			BaciOk();

		// The interval depends on time since Start: 15 s in gives 0.8 s and 150 s gives 0.375 s,
		// and past 200 s it stays at 0.35 s.
		if (Time.time - PocetnoVreme < 10) {
			Invoke("Baci", 1.5f);
		}else if (Time.time - PocetnoVreme < 20) {
			Invoke("Baci", 0.8f);
		}else if (Time.time - PocetnoVreme < 40) {
			Invoke("Baci", 0.6f);
		}else if (Time.time - PocetnoVreme < 70) {
			Invoke("Baci", 0.5f);
		}else if (Time.time - PocetnoVreme < 100) {
			Invoke("Baci", 0.4f);
		}else if (Time.time - PocetnoVreme < 200) {
			Invoke("Baci", 0.375f);
		}else
			Invoke("Baci", 0.35f);


	}

	void OnApplicationPause(bool paused )
	{
		if (paused) {
		
			if (!PauseMeni.activeInHierarchy && !KrajEkranGame.activeInHierarchy) {
				// timeScale 0 also halts the pending Invoke, so throwing stops while paused.
				Time.timeScale = 0;
				Hud.SetActive(false);
				PauseMeni.SetActive(true);
			}
		}

	}

	// Update is called once per frame
	void Update () {


		if (Input.GetKeyUp(KeyCode.Escape)) {

			if (!PauseMeni.activeInHierarchy && !KrajEkranGame.activeInHierarchy) {
				// When Komunikacija.Chartboost is set, Escape sends SkloniChartboost instead of
				// pausing.
				if (!Komunikacija.Chartboost){
					Time.timeScale = 0;
					Hud.SetActive(false);
					PauseMeni.SetActive(true);
				}else GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}

		if (Input.GetMouseButton(0)) {
			string rez = RaycastFunct(Input.mousePosition);
			if (rez == "PauzaDugme") {
				Time.timeScale = 0;
				Hud.SetActive(false);
				PauseMeni.SetActive(true);
			}else {
				// Only the x of Majmun follows the cursor; its y and z stay fixed.
				if (!PauseMeni.activeInHierarchy)
					Majmun.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Majmun.position.y, Majmun.position.z);
			}
		}
		
	}

	void BaciObjekat()
	{
		if (Random.Range(0, 100) < 30) {
			BaciPokvarenu();
		}else
			BaciOk();
	}

	void BaciOk()
	{
		// Reparenting removes the chosen child from this pool. The pool must still hold a child,
		// because GetChild(0) on an empty holder throws.
		int koja = Random.Range(0, OkVockeHolder.childCount);
		Transform objekat = OkVockeHolder.GetChild(koja);
		objekat.parent = OkVockeHolder2;
		objekat.gameObject.SetActive(true);
	}

	void BaciPokvarenu()
	{
		int koja = Random.Range(0, PokvareneVockeHolder.childCount);
		Transform objekat = PokvareneVockeHolder.GetChild(koja);
		objekat.parent = PokvareneVockeHolder2;
		objekat.gameObject.SetActive(true);
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit myRayHit;
		Ray myRay = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if (Physics.Raycast(myRay, out myRayHit, 30)){
			return myRayHit.transform.name;
		}else return "";
	}
}
