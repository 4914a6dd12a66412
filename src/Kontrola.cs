/*
 * Runs a tap-to-rise game around the Ptica rigidbody: the first tap or A key starts its physics,
 * and later taps push it upward. CollTrigger calls PovecajBroj through SendMessage to count each
 * pass and, from the fourth pass on, to recycle the next of ten Bandere ahead. Impact calls
 * KrajIgre, which runs once, saves the best score to PlayerPrefs, reports it to Komunikacija and
 * shows the end screen. Escape, an application pause or a tap on PauzaDugme freezes time and opens
 * the pause menu.
 */
using UnityEngine;
using System.Collections;

public class Kontrola : MonoBehaviour
{
	public GameObject voda;
	
	public AudioSource KlikZvuk;
	public AudioSource GameOverZvuk;
	public AudioSource BonusZvuk;
	
	public Transform KameraSve;
	
	public Animator Pozadina;
	public Animator Pozadina2;
	
	public GameObject MajmunSlika;
	
	bool Umro=false;
	
	string rez;
	
	public Collider MajmunCol;
	
	public GameObject KrajEkran;
	
	public GameObject[] Bandere;
	public GameObject[] Bombone;
	
	float MaxSpeed=6;
	
	bool PoceoIgru=false;
	
	public GameObject Ptica;
	
	int Predjeni=0;
	public TextMesh Broj;
	
	int KojaBandera=0;
	
	int High=0;
	
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	
	public GameObject PauzaMeni;
	public GameObject HUD;
	
	bool Kraj=false;
	
	public GameObject Objashnjenje;
	
	void Start()
	{
		// A global physics setting rather than a per-object one, so every rigidbody in the scene
		// falls under a pull of 20 on y.
		Physics.gravity=new Vector3 (0,-20,0);
		
		if (PlayerPrefs.HasKey("HighScoreFlappy"))
		{
			High=PlayerPrefs.GetInt("HighScoreFlappy");
		}
		else
		{
			High=0;
			
		}
		
		Screen.orientation=ScreenOrientation.Portrait;
		
		PoredjajBandere();
		KontrolaMacke.UsaoUMiniIgricu=true;
	}
	
	public void KrajIgre()
	{
		// This guard means a second Impact hit cannot replay the sound or rewrite the score.
		if (Kraj==false)
		{
			Kraj=true;
			GameOverZvuk.Play();
			MajmunSlika.SetActive(false);
			Umro=true;
			
			StopCoroutine("PrvoCekanje");
			StopCoroutine("Cekanje");
			
			MajmunCol.enabled=false;
			
			if (Predjeni>High)
			{
				High=Predjeni;
				
				PlayerPrefs.SetInt("HighScoreFlappy",Predjeni);
			}
			
			GameObject.Find("Komunikacija").SendMessage("SkorZaFlappy",High);
			
			Broj.text=string.Empty;
		
			HighScoreText.text=High.ToString();
			ScoreText.text=Predjeni.ToString();
			
			HUD.SetActive(false);
			
			KrajEkran.SetActive(true);
			
			StartCoroutine("ZaustaviOstalo");
		}
		
		
	
	}
	
	/// <summary>
	/// Stops the Ptica and freezes both background animators one second after the game ends.
	/// </summary>
	IEnumerator ZaustaviOstalo()
	{
		yield return new WaitForSeconds(1f);
		
		Ptica.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
		Pozadina.speed=0;
		Pozadina2.speed=0;
	}
	
	private void PoredjajBandere()
	{
		// Assumes Bandere has at least ten entries; each keeps its x and gets a random height
		// between -0.6 and 3.
		for (int i=0;i<10;i++)
		{
			Bandere[i].transform.position=new Vector3(Bandere[i].transform.position.x,Random.Range(-0.6f,3f),0);
		}
	}
	
	public void PovecajBroj()
	{
		Predjeni++;
		
		BonusZvuk.Play();
		
		Broj.text=Predjeni.ToString();
		
		// The first three passes only count; from the fourth on, each pass moves one Bandere
		// ahead.
		if (Predjeni>3)
		{
			PomeriBanderu();
		}
	}
	
	private void PomeriBanderu()
	{
		// Jumps the current Bandere 35 units right with a new height and reactivates its matching
		// Bombone. KojaBandera cycles from 0 to 9, so with ten entries each one moves once every
		// ten passes.
		Bandere[KojaBandera].transform.position=new Vector3(Bandere[KojaBandera].transform.position.x+35,Random.Range(-0.6f,3f),0);
		
		Bombone[KojaBandera].SetActive(true);
		
		KojaBandera++;
		if (KojaBandera==10)
		{
			KojaBandera=0;
		}
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused==true)
		{
			// Skips when a menu or the end screen is already up, so pausing never hides the end
			// screen.
			if (PauzaMeni.activeInHierarchy==false && KrajEkran.activeInHierarchy==false)
			{
				Time.timeScale=0;
				HUD.SetActive(false);
				PauzaMeni.SetActive(true);
			}
		}
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (PauzaMeni.activeInHierarchy==false && KrajEkran.activeInHierarchy==false)
			{
				// When the Komunikacija flag is set, Escape sends that object a message instead of
				// pausing.
				if (Komunikacija.Chartboost==false)
				{
					Time.timeScale=0;
					HUD.SetActive(false);
					PauzaMeni.SetActive(true);
				}
				else
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
				
			}
		}
		
		// Only upward speed is clamped to MaxSpeed; falling speed has no bound.
		if (Ptica.GetComponent<Rigidbody>().velocity.y>MaxSpeed)
		{
			Ptica.GetComponent<Rigidbody>().velocity=new Vector3(Ptica.GetComponent<Rigidbody>().velocity.x,MaxSpeed,0);
		}
		
		
		if (Input.GetMouseButtonDown(0))
		{
			// A tap on the object named PauzaDugme pauses the game instead of acting as a game
			// tap.
			rez=RaycastFunct(Input.mousePosition);
			
			
			if (rez!="PauzaDugme")
			{
				if (PoceoIgru==false && PauzaMeni.activeInHierarchy==false)
				{
					GameObject.Find("AchCounter").SendMessage("PovecajFlappy");
					PoceoIgru=true;
					Pocni();
					KontrolaMacke.PoceoDaIgraMiniIgricu=true;
					KlikZvuk.Play();
				}
				else if (Umro==false && PauzaMeni.activeInHierarchy==false)
				{
					NaGore();
					KlikZvuk.Play();
				}
			}
			else
			{
				Time.timeScale=0;
				HUD.SetActive(false);
				PauzaMeni.SetActive(true);
			}
			
			
			
		}
		
		if (Input.GetKeyDown(KeyCode.A))
		{
			
			if (PoceoIgru==false)
			{
				PoceoIgru=true;
				Pocni();
				
			}
			else
			{
				NaGore();
			}
		}
		

		
	
	}
	
	private void Pocni()
	{
		Objashnjenje.SetActive(false);
		
		Ptica.GetComponent<Rigidbody>().isKinematic=false;
		Ptica.GetComponent<Rigidbody>().velocity=new Vector3(2f,0,0);
		Ptica.GetComponent<Rigidbody>().AddForce(0,7f,0,ForceMode.Impulse);
	}
	
	IEnumerator PrvoCekanje()
	{
		yield return new WaitForSeconds(4.75f);
		
		PovecajBroj();
		StartCoroutine("Cekanje");
		
	}
	
	private void PozoviOpet()
	{
		StopCoroutine("Cekanje");
		StartCoroutine("Cekanje");
	}
	
	IEnumerator Cekanje()
	{
		yield return new WaitForSeconds(1.75f);
		PovecajBroj();
		
		PozoviOpet();
	}
	
	private void NaGore()
	{
		// No impulse is given at or above y 5.2, so taps cannot push Ptica past that height.
		if (Ptica.transform.position.y<5.2f)
		{
			Ptica.GetComponent<Rigidbody>().AddForce(0,13,0,ForceMode.Impulse);
		}
		
	}
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		// Adds 4.71 to the screen point's z; the cast reaches 30 units and yields the hit object's
		// name, or an empty string when nothing is hit.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray,out hit,30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
		
	}
}
