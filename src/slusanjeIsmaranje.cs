/*
 * Drives the cat's reaction to sound. Enabling asks MikrofonSkripta to check for sound, and its
 * answer comes back through ProverioSlushanje. That answer either starts recording or runs
 * PustiSmaranje, a timed reaction chosen from KontrolaMacke's static flags. Pushtam then plays for
 * a given time while Update turns the listener spectrum into the PricanjeFloat mouth value. Every
 * path ends by deactivating the object, and OnDisable sets the idle animation.
 */
using UnityEngine;
using System.Collections;

public class slusanjeIsmaranje : MonoBehaviour {
	
	public GameObject SpavanjeZ;
	public GameObject Muve;
	public GameObject OblacicGladnaMacka;
	public GameObject Udaranje;

	public Animator MackaAnimator;
	
	bool PocniSnimanje;
	bool Slushaj = false;
	float VremePoceo;
	float VremeSnimanja;
	
	bool Prica = false;
	
	[RangeAttribute(0f,10f)]
	public float OtvaranjeUsta = 10f;
	/// <summary>
	/// Holds 1024 bins, but Update reads only the first 510 (2+4+...+256) into eight bands.
	/// </summary>
	private float[] samples = new float[1024];
	float pom;
	float drugipom;
	float reff = 0.1f;
		private float[] curValues = new float[8];
	private float rms = 0f, db = 0f;
	public MicControlC MikrofonSkripta;
	
	/// <summary>
	/// This runs on both pause and resume, so any pause change deactivates the object and triggers
	/// OnDisable.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		this.gameObject.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
	
		if (Prica){
			int count = 0;
			AudioListener.GetSpectrumData(samples,0, FFTWindow.BlackmanHarris);
			
			// Band i covers 2^(i+1) bins, each weighted by its index, and is divided by the
			// running total of bins read so far. For example, band 0 is bins 0–1 divided by 2, and
			// band 1 is bins 2–5 divided by 6.
			for(int i = 0; i<curValues.Length; i++){
				float sum = 0;
				for (int j = 0; j < (int) Mathf.Pow(2, i) * 2; j++) {
					sum += samples[count] * (count+1);
					count++;
				}
				sum /=count;
				curValues[i] = sum*10;
			}
			pom = 0f;
			
			for(int i=0; i<3; i++){
				pom+= curValues[i];
			}
			// Only the three lowest bands drive the mouth. Both Lerp branches give the midpoint,
			// so drugipom moves halfway toward pom each frame (0.2 toward 0.6 gives 0.4) and is
			// then capped at 0.8.
			pom = pom*OtvaranjeUsta;
			if (drugipom<pom){
				drugipom = Mathf.Lerp(drugipom, pom, 0.5f);
			} else{
				drugipom = Mathf.Lerp(pom, drugipom, 0.5f);
			}
			
				drugipom = Mathf.Clamp(drugipom, 0, 0.8f);
				MackaAnimator.SetFloat("PricanjeFloat", drugipom);
		
		}
		
			
	
	}
	
	public void PrekiniSlushanje(){
		this.gameObject.SetActive(false);
	}
	
	void Start () {
		
	}
	
	public void Pushtam(float time){
		StartCoroutine(CekajGovor(time));
	}
	
	public static bool snima = false;
	IEnumerator CekajGovor(float time){
		
		// Update animates the mouth only while Prica is set. PricanjeFloat is reset to 0
		// afterwards so the mouth closes before the object is deactivated.
		Prica = true;
		MackaAnimator.SetInteger("MackaAnimacija",35);
		
		yield return new WaitForSeconds (time);
		this.Prica = false;
		MackaAnimator.SetFloat("PricanjeFloat",0f);
		
		this.gameObject.SetActive(false);
			
	}
	
	
	public void ProverioSlushanje (bool cuo){
		if (cuo){
			MikrofonSkripta.Snimaj();
			snima = true;
			MackaAnimator.SetInteger("MackaAnimacija",2);
			
			
		} 
		else {
			StartCoroutine("PustiSmaranje");
		}
	}
	
	IEnumerator SlushaAnim(){
		yield return new WaitForSeconds(0.3f);
		MackaAnimator.SetInteger("MackaAnimacija",3);
	}

	void OnEnable(){
		snima = false;
		MikrofonSkripta.ProveriSlushanje();
		
	}
	
	void OnDisable(){
		
		Prica = false;
		MackaAnimator.SetFloat("PricanjeFloat",0f);
		// Uses the same priority as PustiSmaranje. Udaranje is told that recording ended, if it
		// has a receiver.
		if (KontrolaMacke.TraziDaSeKupa){
			MackaAnimator.SetInteger("MackaAnimacija",15);
		} else if(KontrolaMacke.GladnaMacka){
			MackaAnimator.SetInteger("MackaAnimacija",1);
		} else if(KontrolaMacke.SpavaJojSe){
			MackaAnimator.SetInteger("MackaAnimacija",6);
		} else {
			MackaAnimator.SetInteger("MackaAnimacija",1);
		}
		Udaranje.SendMessage ("UgashenoSnimanje", SendMessageOptions.DontRequireReceiver);
		
	}
	
	private int pomSmaranje;
	IEnumerator PustiSmaranje(){
		
		// The flags are tested in priority order, and the counter matters only when none of the
		// first five is set. With no flags, every sixth call (the 6th, the 12th) plays the
		// mini-game prompt or animation 5 instead of 1.
		pomSmaranje ++;
		if (KontrolaMacke.TraziDaSeKupa){
			Debug.Log ("smara se prljava ");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",16);
			GameObject.Find("ZvuciSve").SendMessage ("PustiLoop", 14);
			
			MackaAnimator.SetInteger("MackaAnimacija",15);
			
			Muve.SetActive(true);
			
			
			yield return new WaitForSeconds(3f);
			
		} else if(KontrolaMacke.GladnaMacka){
			
			Debug.Log("smaranje gladna");
			
			MackaAnimator.SetInteger("MackaAnimacija",14);
			if (PlayerPrefs.HasKey("tutorijal")){
				OblacicGladnaMacka.SetActive(true);
			}
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",15);
			
			yield return new WaitForSeconds(2f);
			OblacicGladnaMacka.SetActive(false);
			
			
		} else if (KontrolaMacke.SpavaJojSe){

			Debug.Log("smaranje spavanje");
			
			MackaAnimator.SetInteger("MackaAnimacija",6);
			
			yield return new WaitForSeconds(4f);
			
		
		} else if (KontrolaMacke.hoceDaseIgra){
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",29);
			MackaAnimator.SetInteger("MackaAnimacija",5);
			
			yield return new WaitForSeconds(2f);
			
		} else if(KontrolaMacke.HoceDaSePreslvlaci){
			
			MackaAnimator.SetInteger("MackaAnimacija",18);
			
			yield return new WaitForSeconds(2.5f);
			
		}else if(pomSmaranje%6==0 && KontrolaMacke.DaliHoceDaSeIgra){
			Debug.Log("smaranje 8 i hoce da se igra");

			// Without MoreGamesDugme in the scene there is no wait, and the object deactivates at
			// once.
			if (GameObject.Find("MoreGamesDugme")!=null){
				
				GameObject.Find("Glavni").SendMessage("HoceDaIgraMiniIgrice");
				yield return new WaitForSeconds(2f);
			}
			
		} else if (pomSmaranje %6 ==0){
			
			Debug.Log ("smara se 5");
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",29);
			MackaAnimator.SetInteger("MackaAnimacija",5);
			
			yield return new WaitForSeconds(2f);
		} else {
			MackaAnimator.SetInteger("MackaAnimacija",1);
			
		}
		
		this.gameObject.SetActive(false);
		SpavanjeZ.SetActive(false);
	}
	
	
}
