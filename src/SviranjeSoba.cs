/*
 * Runs the multi-touch piano. Enabling hides the main buttons and panels and starts the pet
 * animation; disabling restores them. Each frame, new or sliding touches are raycast through the
 * HUD camera, and a hit key plays its note, emits two coloured particles and nudges the animation.
 * Per-finger state lives in 10-slot arrays indexed by fingerId.
 */
using UnityEngine;
using System.Collections;

public class SviranjeSoba : MonoBehaviour {

	public Gradient gradientPar;
	public ParticleSystem parLevo;
	public ParticleSystem parDesno;
	public Transform HolderPiano;

	public GameObject[] NoteNeaktivne;
	public GameObject[] NoteAktivne;
	public GameObject DugmiciGlavni;
	string rez;
	public Camera HudCamera;
	public GameObject Slushanje;
	public GameObject KontrolaMacke;
	public Animator KucheAnim;
	public AudioSource[] Note;
	/// <summary>
	/// The note held by each fingerId, or -1; notes count from 1.
	/// </summary>
	int[] pomNote ;
	int[] pomTouches ;
	float duzineNota;
	/// <summary>
	/// Per fingerId, 11 while that finger is down this frame, else -3.
	/// </summary>
	int[] pomZaPrepisivanje;
 

	void Start () {
		PodesiScale();

		pomNote = new int[10];
		pomTouches = new int[10];
		pomZaPrepisivanje = new int[10];
		for(int i=0; i<10; i++){
			pomNote[i] = -1;
			pomTouches[i] = -2;
			pomZaPrepisivanje[i]=-3;
		}

	}

	/// <summary>
	/// The scale is the aspect ratio over 0.5625 (9:16): 1080x1920 gives 1, and 1440x1920 gives
	/// about 1.33.
	/// </summary>
	void PodesiScale(){
		float sir = Screen.width;
		float vis = Screen.height;
		float odnos = sir/vis;
		float zeljeniOdnos = 0.5625f;
		float scf = odnos/zeljeniOdnos;
		HolderPiano.localScale = new Vector3(scf,scf,1); 
	}

	/// <summary>
	/// nota is 1-based; Stop then Play restarts a note that is already sounding.
	/// </summary>
	public void PustiNotu(int nota){ 
		 
		Note[nota-1].Stop();
		Note[nota-1].Play();
		StopCoroutine("CekajAnim");
		StartCoroutine("CekajAnim"); 
		parLevo.startColor = gradientPar.Evaluate(Random.Range(0f,1f)); 
		parDesno.startColor = gradientPar.Evaluate(Random.Range(0f,1f));
		parLevo.Emit(1);
		parDesno.Emit(1);
	}
		
	/// <summary>
	/// Sets MackaAnimacija to 61, stops playback for 0.2 seconds, then starts it again.
	/// </summary>
	IEnumerator CekajAnim(){
		KucheAnim.SetInteger ("MackaAnimacija", 61);
		KucheAnim.StopPlayback();
		yield return new WaitForSeconds (0.2f);
		KucheAnim.StartPlayback();
		KucheAnim.SetInteger ("MackaAnimacija", 61);
	}

	void OnEnable(){
		Slushanje.SetActive(false);
		KontrolaMacke.SetActive(false);
		DugmiciGlavni.SetActive(false);
		KucheAnim.SetInteger ("MackaAnimacija", 61);
		KucheAnim.StartPlayback ();
		KucheAnim.SetInteger ("MackaAnimacija", 61);
	}
	void OnDisable(){
		KucheAnim.StopPlayback ();
		KucheAnim.enabled = true;
		DugmiciGlavni.SetActive(true);
		KontrolaMacke.SetActive(true);
	}


	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");
		}
		for(int i=0; i< Input.touchCount; i++){
			
			Touch touch = Input.GetTouch(i);
			int id = touch.fingerId;
			pomTouches[i]=id;
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota"))
				{
					// A name like Nota7 yields 7 from the text after the first four characters.
					int brojNote = System.Int32.Parse(rez.Substring(4));
					// fingerId indexes the 10-slot arrays, so it must be 0 to 9.
					pomNote[id] = brojNote;
					PustiNotu(brojNote); 
				}else if(rez =="CloseSviranjeDuggme")
				{
					Debug.Log("klik na close");
					GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");
				}
			}else if (Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				rez = RaycastFunct(Input.GetTouch(i).position);
				if(rez.Contains("Nota")){
					int brojNote = System.Int32.Parse(rez.Substring(4));
					// A sliding finger plays only on entering a different key, not while staying
					// on one.
					if(pomNote[id]!=brojNote){
						pomNote[id] = brojNote;
						PustiNotu(brojNote); 
					}
				}
			}
		}
		if(Input.touchCount ==0){
			for(int i=0;i<10;i++){
				pomNote[i] = -1;
				pomTouches[i] = -2;
				pomZaPrepisivanje[i]=-3;
			}
		}
		// Each key shows as pressed if any finger holds its note.
		for(int redNote=1; redNote<NoteAktivne.Length+1;redNote++){
			bool AktivnaNota = false;
			for(int i=0;i<10;i++){
				if(pomNote[i]==redNote){
					AktivnaNota = true;
				}
			}
			if(AktivnaNota){
				NoteAktivne[redNote-1].SetActive(true);
				NoteNeaktivne[redNote-1].SetActive(false);
			}else{
				NoteAktivne[redNote-1].SetActive(false);
				NoteNeaktivne[redNote-1].SetActive(true);
			}
		}

		for(int i=Input.touchCount;i<10;i++){
			pomTouches[i]=-2;
		}
		for(int i=0;i<10;i++){
			pomZaPrepisivanje[i]=-3;
		}
		// Marks the fingers still down; notes of unmarked fingers are released below, so their
		// keys go dark on the next frame.
		for(int i =0;i<Input.touchCount;i++){
			pomZaPrepisivanje[pomTouches[i]]=11;
		}
		for(int i=0;i<10;i++){
			if(pomZaPrepisivanje[i]<0){
				pomNote[i]=-1;
			}
		}
		if(Input.GetKeyUp(KeyCode.A)){
			Debug.Log("pomTouches:");
			for(int i=0;i<10;i++){
				Debug.Log(pomTouches[i]);
			}
			Debug.Log("pomPrepisivanje:");
			for(int i=0;i<10;i++){
				Debug.Log(pomZaPrepisivanje[i]);
			}
			Debug.Log("pomNote:");
			for(int i=0;i<10;i++){
				Debug.Log(pomNote[i]);
			}
		}
	}
	/// <summary>
	/// Returns the name of the object hit within 30 units along the HUD camera ray, or an empty
	/// string.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hitinfo;
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward* 4.71f);
		if(Physics.Raycast (ray, out hitinfo,30)){
			return hitinfo.transform.name;
		}
		return string.Empty;
	}
	void AnimateButton(GameObject btn,int Onoff){
		if(Onoff==1){
			if(btn.name.Contains("Duggme")){
				btn.GetComponent<Animation>()["click_Button"].speed = 2f;
				btn.GetComponent<Animation>().Play("click_Button");
			}
		}else {
			if(btn.name.Contains("Duggme")){
			}
		}
	}
}
