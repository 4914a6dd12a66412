/*
 * Drives the player character: each physics step moves it sideways from the device tilt, trigger
 * contacts decide bounces, pickups, stomps and death, and coroutines or Invoke timers end each
 * power-up. The score lives in the static PoeniBroj, which PovecajPoene doubles while Dupli is
 * set. FixedUpdate shows the score and best height every 0.3 s and calls Kontrola each time the
 * character climbs 5 units past its last mark. The static Mrtav flag is set both by death and by
 * pause, and it stops steering. PoginuoSiSkroz stores the best score and statistics in
 * PlayerPrefs. Pauziraj/Odpauziraj and Ozivi suspend and resume the body.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Pudla : MonoBehaviour {
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	
	/// <summary>
	/// True while the propeller loop should be heard; Odpauziraj restarts that loop from it because
	/// Pauziraj stops every loop.
	/// </summary>
	private bool ElisaZvukTraje;
	private bool RaketaZvukTraje;
	
	public GameObject HoverManja;
	
	/// <summary>
	/// True only during the 2 s after Ozivi, until KrajOzivljavanje clears it.
	/// </summary>
	public bool Ozivljavanje;
	
	public GameObject HUD;
	
	/// <summary>
	/// Velocity saved by Pauziraj and written back by Odpauziraj.
	/// </summary>
	private Vector2 BrzinaVel;
	
	private bool MishDole;
	
	/// <summary>
	/// Sideways step for the current physics step, derived from tilt.
	/// </summary>
	private float Pomeraj;
	private string rez;
	/// <summary>
	/// Stays true unless the KrajIgre trigger ends the run; it picks which death counter
	/// SacuvajVrednosti increments.
	/// </summary>
	private bool UbioGaMonster = true;
	
	private float PocetnaMis;
	
	/// <summary>
	/// Scaled Time.time at Start, so time spent paused is not counted in play-time statistics.
	/// </summary>
	private float PocetnoVreme;
	
	
	private float KrajnjeVreme;
	
	
	/// <summary>
	/// Number of consecutive spring bounces; every other bounce or pickup clears PrethodniJeSpring,
	/// so the next spring restarts the count at 1.
	/// </summary>
	private int SpringsInRow;
	
	private bool PrethodniJeSpring;
	/// <summary>
	/// Highest y reached so far, shown in VisinaText.
	/// </summary>
	private float maxVisina;

	
	public GameObject PauzaEkran;
	
	
	public GameObject GameOverEkran;
	public GameObject ManjaPudla;
	public GameObject Stit;
	public bool PokupljenStit;
	public GameObject MagnetEff;
	public bool Magnet;
	public GameObject MagnetColl;
	public GameObject DupliEff;
	public bool Dupli;

	public bool ElisaUkljucena;
	public GameObject ElisaGame;
	
	
	public bool RaketaAktivna;
	public GameObject Zmaj1;
	
	/// <summary>
	/// True for 1.1 s after a spring bounce. While it is set, further springs, trampolines,
	/// MegaSize and all monster contact are ignored.
	/// </summary>
	public bool FederAktivan;
	
	public bool OdskocnaAktivna;
	
	public TextMesh PoeniText;
	private float PoeniPom;
	public TextMesh VisinaText;
	
	private float vreme;
	
	/// <summary>
	/// Static flag set while rocket or propeller flight is active and cleared when that flight
	/// ends.
	/// </summary>
	public static bool ZmajKoske;
	
	/// <summary>
	/// Static; true while dead and also while paused, so it blocks steering, HUD refresh and a
	/// second pause.
	/// </summary>
	public static bool Mrtav;
	/// <summary>
	/// World x of the screen's left edge. The code uses -Granica as the right edge, which holds
	/// only while the camera is centred on x = 0.
	/// </summary>
	private float Granica;
	
	private float Direction;
	
	
	private int brojSkokaNaGore;

	/// <summary>
	/// Facing of the two child objects; starts true, and each change rotates them 180 degrees.
	/// </summary>
	private bool Levo = true;


	
	/// <summary>
	/// y of the last platform that awarded landing points; -10 lets the first platform score.
	/// </summary>
	private float PozicijaPrethodnaPlatforma = -10f;

	/// <summary>
	/// y at which the last 5-unit climb was registered.
	/// </summary>
	private float PozicijaZaPravljenje;

	public static float PoeniBroj = 0;
	public KontrolaPlatformi Kontrola;
	
	public static int BrojkaZaAnimator;
	
	/// <summary>
	/// Checked against 1 (fake platforms bounce) and 2 (monster contact scores like a shield).
	/// </summary>
	private int BrojkaPudlica;
	
	private int BrojSmrtiPartija;
	
	/// <summary>
	/// Indices used: 0 propeller loop, 2 rocket loop, 1 spring, 3 bounce, 4 trampoline, 6 death, 7
	/// fake platform breaking.
	/// </summary>
	public AudioSource[] Zvuci;
	
	/// <summary>
	/// Defaults of 5 s; UcitajTrajanja replaces them in Start.
	/// </summary>
	private float DuzinaMega = 5f;
	private float DuzinaStit = 5f;
	private float DuzinaMagnet = 5f;
	private float DuzinaDupli = 5f;
	private float DuzinaElisa = 5f;
	private float DuzinaRaketa = 5f;
	
	/// <summary>
	/// Upgrade level 0–4 maps to 5–9 seconds; a stored level outside 0–4 throws
	/// IndexOutOfRangeException.
	/// </summary>
	private float[] DuzineMEGE = new float [5] {5f,6f,7f,8f,9f};
	private float[] DuzineSTITOVI = new float [5] {5f,6f,7f,8f,9f};
	private float[] DuzineMAGNETI = new float [5] {5f,6f,7f,8f,9f};
	private float[] DuzineDUPLI = new float [5] {5f,6f,7f,8f,9f};
	private float[] DuzineELISE = new float [5] {5f,6f,7f,8f,9f};
	private float[] DuzineRAKETE = new float [5] {5f,6f,7f,8f,9f};
	
	void OnEnable()
	{
		
		// The chosen character index is read from PlayerPrefs each time the object is enabled.
		BrojkaZaAnimator = PlayerPrefs.GetInt("OdabranaPudla");
		BrojkaPudlica = BrojkaZaAnimator;
		
		transform.GetChild(0).gameObject.SetActive(true);
		
	}
	
	void UcitajTrajanja()
	{
		// A missing key reads as 0, giving the 5 s base; for example, NivoStit = 3 gives
		// DuzinaStit = 8 s.
		int NivoMega = PlayerPrefs.GetInt("NivoMega");
		int NivoStit = PlayerPrefs.GetInt("NivoStit");
		int NivoMagnet = PlayerPrefs.GetInt("NivoMagnet");
		int NivoDupli = PlayerPrefs.GetInt("NivoDupli");
		int NivoElisa = PlayerPrefs.GetInt("NivoElisa");
		int NivoRaketa = PlayerPrefs.GetInt("NivoRaketa");
		
		DuzinaMega = DuzineMEGE[NivoMega];
		DuzinaStit = DuzineSTITOVI[NivoStit];
		DuzinaMagnet = DuzineMAGNETI[NivoMagnet];
		DuzinaDupli = DuzineDUPLI[NivoDupli];
		DuzinaElisa = DuzineELISE[NivoElisa];
		DuzinaRaketa = DuzineRAKETE[NivoRaketa];
	}
	
	void PustiPozadinsku(int Poz)
	{
		GameObject.Find("ZvuciSve").SendMessage("PromeniPozadinsku",Poz);
		
	}
	
	// Use this for initialization
	void Start () {
		
		GameObject.Find("AchCounter").SendMessage("PovecajJump");
		
		// Sets scene-wide 3D physics gravity.
		Physics.gravity = new Vector3(0,-20f,0);
		
		UcitajTrajanja();
		
		
		
		Mrtav = false;
		BrzinaVel = new Vector2(0,0);
		
		PoeniBroj = 0;
		
		ZmajKoske = false;
		
		// Screen point (0,0) is the bottom-left corner, so only its x, the left edge, is kept.
		Granica = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		PocetnoVreme = Time.time;
		
		KontrolaMacke.UsaoUMiniIgricu = true;
	}
	
	/// <summary>
	/// Dispatches on the other collider's name. A landing needs the character falling (vy &lt; 0),
	/// the object more than 0.2 below it and within 0.6 horizontally; contacts that fail these
	/// checks do nothing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.name == "PlatformaDete" || other.name == "PlatformaDetePomeranje" || other.name == "PlatformaPrekidac" || other.name == "PlatformaPojavljivanje" || other.name == "PlatformaDetePomeranje2" || other.name == "PlatformaDeteLevo" || other.name == "PlatformaDeteGore" || other.name == "PlatformaDeteNestaje" || other.name == "PlatformaKadSkocis")
		{
			if(GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				if(other.transform.position.y < transform.position.y - 0.2f)
				{
					if(Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
					{
						
						PrethodniJeSpring = false;
						
						// Points come only from a platform more than 2 units above the last scored
						// one. For example, with the last scored platform at 4, one at 6.5 (6.5 −
						// 2 = 4.5 > 4) scores 20 and becomes the reference. One at 5 (5 − 2 = 3)
						// only bounces.
						if(other.transform.position.y - 2f > PozicijaPrethodnaPlatforma)
						{
							// Vertical speed is replaced, not added, so every normal bounce has
							// the same height; x velocity is kept.
							GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,13.7f);
							PozicijaPrethodnaPlatforma = other.transform.position.y;
							
							PovecajPoene(20);
							PustiZvuk(3);
						}
						
						else
						{
							PrethodniJeSpring = false;
							GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,13.7f);
							brojSkokaNaGore = 0;
							PustiZvuk(3);
							
						}
						
						// Type bonuses (+21, +52, +100) are added whether or not the height check
						// above awarded points.
						if(other.name == "PlatformaPrekidac")
						{
							PovecajPoene(21);
							other.transform.parent.gameObject.SendMessage("PromeniStanje");
						}
						
						else if(other.name == "PlatformaPojavljivanje")
						{
							PovecajPoene(52);
							other.transform.parent.gameObject.SendMessage("SkocioNaMene");
						}
						
						else if(other.name == "PlatformaDetePomeranje")
						{
							PovecajPoene(100);
							other.transform.parent.gameObject.SendMessage("SkocioNaMene");
						}
						
						else if(other.name == "PlatformaDete")
						{
							
						}
						
						else if(other.name == "PlatformaDeteLevo")
						{
							
						}
						
						else if(other.name == "PlatformaDeteGore")
						{
							
						}
						
						else if(other.name == "PlatformaDeteNestaje")
						{
							other.transform.parent.SendMessage("UgasiSeSkocio");
						}
						
						else if(other.name == "PlatformaKadSkocis")
						{
							other.transform.parent.gameObject.SetActive(false);
						}
						
					}
					
				}
				
			}
			
		}
		
		else if(other.name == "PlatformaLazna")
		{
			if(GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				if(other.transform.position.y < transform.position.y - 0.2f)
				{
					if(Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
					{
						
						// A fake platform bounces only when BrojkaPudlica is 1; otherwise it
						// breaks, scores 8 and the character keeps falling.
						if(BrojkaPudlica == 1)
						{
							PrethodniJeSpring = false;
							GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,13.7f);
							brojSkokaNaGore = 0;
							PustiZvuk(3);
						}
						
						else
						{
							PrethodniJeSpring = false;
							PovecajPoene(8);
							other.GetComponent<Animator>().SetTrigger("Pukni");
							PustiZvuk(7);
						}
						
					}
				}
				
			}
			
		}
		
		//SPRING?
		else if(other.name == "Feder" && RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false)
		{
			
			if(GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				if(other.transform.position.y < transform.position.y - 0.2f)
				{
					
					if(Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f){
						
						// Consecutive springs increment the count; a spring after any other bounce
						// restarts it at 1.
						if(PrethodniJeSpring == true){
							SpringsInRow++;
						}
						
						else{
							SpringsInRow = 1;
						}
						
						PrethodniJeSpring = true;
						
						PovecajPoene(34);
						
						
						
						// Cleared by Feder after 1.1 s, so the same spring cannot fire again
						// during the rise.
						FederAktivan = true;
						
						other.GetComponent<Animator>().SetTrigger("Skocio");
						
						GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,21f);
						
						StartCoroutine(Feder());
						PustiZvuk(1);


					}
					
				}
				
				
				
			}
			
		}
		
		
		else if(other.name == "Odskocna" && RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false){
			
			if(GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				if(other.transform.position.y < transform.position.y - 0.2f)
				{
					
					if(Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f){
						
						PrethodniJeSpring = false;
						
						PovecajPoene(60);
						
						
						OdskocnaAktivna = true;
						
						other.GetComponent<Animator>().SetTrigger("Skocio");
						
						// Trampoline launch at 30, versus 21 for a spring and 13.7 for a platform;
						// OdskocnaAktivna blocks other launches for 1.5 s.
						GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,30);
						
						StartCoroutine(Odskocna());
						
						
						
						PustiZvuk(4);
					}
					
				}
				
				
				
			}
			
			
			
		}
		
		
		
		else if(other.name == "Raketa" && RaketaAktivna == false && ElisaUkljucena == false){
			
			// Rocket and propeller pickups are ignored while either flight is active. Zmaj1 is the
			// visible rocket effect.
			PrethodniJeSpring = false;
			RaketaAktivna = true;
			ZmajKoske = true;
			
			Zmaj1.SetActive(true);
			other.gameObject.SetActive(false);
			
			StartCoroutine(Raketa());
			PustiLoop(2);
			RaketaZvukTraje = true;
			
		}
		
		else if(other.name == "Elisa" && RaketaAktivna == false && ElisaUkljucena == false){
			
			PrethodniJeSpring = false;
			
			ElisaUkljucena = true;
			
			ZmajKoske = true;
			
			other.gameObject.SetActive(false);
			
			StartCoroutine(Elisa());
			PustiLoop(0);
			ElisaZvukTraje = true;
			
		}
		
		
		else if(other.name == "KrajIgre")
		{
			PustiZvuk(6);
			// Clearing this flag makes SacuvajVrednosti count the death as MissedPlatform rather
			// than JumpedInMonster.
			UbioGaMonster = false;
			PoginuoSiSkroz();
			other.transform.Translate(0f,-5f,0f);
		}
		
		
		else if(other.name == "Koska"){
			
			// A bone always scores 2. When it is within 1 unit on either axis it is collected
			// directly; otherwise it receives the character's transform.
			PovecajPoene(2);
			
			if(Mathf.Abs(other.transform.position.y - transform.position.y) < 1f || Mathf.Abs(other.transform.position.x - transform.position.x) < 1f)
				other.SendMessage("PokupioTeBezMagnet");
			
			else
				other.SendMessage("PokupioTe",transform);
			
		}
		
		
		
		//MONSTER?
		
		else if(other.name == "Monster")
		{
			
			// Monster contact has no effect at all during rocket, propeller, spring or trampoline
			// launches.
			if(RaketaAktivna == false && OdskocnaAktivna == false && FederAktivan == false && ElisaUkljucena == false)
			{
				if(GetComponent<Rigidbody2D>().velocity.y < 0)
				{
					// A stomp uses looser limits than a platform landing (0.05 below, 0.7 across);
					// it bounces at 13.7, scores 24 and disables the monster's parent.
					if(other.transform.position.y < transform.position.y - 0.05f)
					{
						if(Mathf.Abs(other.transform.position.x - transform.position.x) < 0.7f)
						{
							
							PrethodniJeSpring = false;
							
							GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,13.7f);
							
							PovecajPoene(24);
							other.transform.parent.gameObject.SetActive(false);
							
							
						}
						else
						{
							// With a shield, or BrojkaPudlica 2, a non-stomp contact scores 11 and
							// the monster stays active; otherwise the run ends.
							if(PokupljenStit == true || BrojkaPudlica == 2 ){
								
								Debug.Log("UbijMonstera");
								
								PovecajPoene(11);
								
							}
							else{
								Debug.Log("KrajIgre");
								
								PoginuoSiSkroz();
								PustiZvuk(6);
							}
						}
						
					}
					else
					{
						if(PokupljenStit == true || BrojkaPudlica == 2){
							
							Debug.Log("UbijMonstera");
							
							PovecajPoene(11);
							
						}
						else{
							Debug.Log("KrajIgre");
							
							PoginuoSiSkroz();
							PustiZvuk(6);
						}
					}
				}
				else
				{
					
					if(PokupljenStit == true || BrojkaPudlica == 2){
						
						PovecajPoene(11);
						
					}
					else{
						Debug.Log("KrajIgre");
						
						PoginuoSiSkroz();
						PustiZvuk(6);
					}
				}
				
				
				
			}
		}
		
		
		else if(other.name == "MegaSize"){
			
			// Uses the same launch guard as monsters.
			if(RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false)
			{
				PovecajPoene(15);
				
				other.gameObject.SetActive(false);
				
				MegaPokupljen();
			}
			
		}
		
		else if(other.name == "Stit"){
			PovecajPoene(15);
			
			other.gameObject.SetActive(false);
			StitPokupljen();
		}
		
		else if(other.name == "Magnet"){
			PovecajPoene(15);
			
			other.gameObject.SetActive(false);
			MagnetPokupljen();
		}
		
		else if(other.name == "DupliPoeni"){
			PovecajPoene(15);
			
			other.gameObject.SetActive(false);
			DupliPokupljen();
		}
		
	}
	
	
	IEnumerator Odskocna()
	{
		yield return new WaitForSeconds(1.5f);
		
		OdskocnaAktivna = false;
		
	}
	
	IEnumerator Feder()
	{
		yield return new WaitForSeconds(1.1f);
		
		FederAktivan = false;
	}
	
	
	void DupliPokupljen()
	{
		Dupli = true;
		DupliEff.SetActive(true);
		CancelInvoke("PrekiniDupli");
		Invoke("PrekiniDupli",DuzinaDupli);
	}
	
	void PrekiniDupli()
	{
		Dupli = false;
		DupliEff.SetActive(false);
	}
	
	void MagnetPokupljen()
	{
		// A repeat pickup cancels the pending end and blink, so the timer restarts from the full
		// duration. Both the coroutine and the Invoke use method-name strings, which is what lets
		// StopCoroutine and CancelInvoke find them.
		if(Magnet)
		{
			CancelInvoke("PrekiniMagnet");
			StopCoroutine("PrekidajMagnet");
		}
		
		Magnet = true;
		MagnetEff.SetActive(true);
		MagnetColl.SetActive(true);
		// Blinking starts 1 s before the end. The waits total 0.8 s and finish visible, then
		// PrekiniMagnet hides the effect at the full duration. For example, with 5 s the blink
		// runs from 4 s to 4.8 s and the effect goes off at 5 s.
		StartCoroutine("PrekidajMagnet",DuzinaMagnet - 1f);
		Invoke("PrekiniMagnet",DuzinaMagnet);
	}
	
	IEnumerator PrekidajMagnet(float cekanje)
	{
		yield return new WaitForSeconds(cekanje);
		MagnetEff.SetActive(false);

		yield return new WaitForSeconds(0.1f);
		MagnetEff.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		MagnetEff.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		MagnetEff.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		MagnetEff.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		MagnetEff.SetActive(true);
		
	}
	
	void PrekiniMagnet()
	{
		Magnet = false;
		MagnetColl.SetActive(false);
		MagnetEff.SetActive(false);
	}
	
	
	
	
	void StitPokupljen()
	{
		// Same restart rule and blink timing as the magnet.
		if(PokupljenStit)
		{
			CancelInvoke("PrekiniStit");
			StopCoroutine("PrekidajStit");
		}
		
		PokupljenStit = true;
		Stit.SetActive(true);
		StartCoroutine("PrekidajStit",DuzinaStit - 1f);
		Invoke("PrekiniStit",DuzinaStit);
		
	}
	
	IEnumerator PrekidajStit(float cekanje)
	{
		yield return new WaitForSeconds(cekanje);
		Stit.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		Stit.SetActive(true);
		yield return new WaitForSeconds(0.1f);
		Stit.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		Stit.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		Stit.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		Stit.SetActive(true);
	}
	
	void PrekiniStit()
	{
		PokupljenStit = false;
		Stit.SetActive(false);
	}


	
	
	void MegaPokupljen(){
		
	}

	
	IEnumerator PrekidajMega(float cekanje)
	{
		yield return new WaitForSeconds(cekanje);
	}
	
	void PrekiniMega()
	{
	}
	
	/// <summary>
	/// Zero gravity keeps the 15 upward speed constant for DuzinaElisa seconds. ElisaUkljucena
	/// stays set 0.5 s after gravity returns, so launches, monsters and flight pickups stay blocked
	/// briefly.
	/// </summary>
	IEnumerator Elisa()
	{
		ElisaGame.SetActive(true);
		
		GetComponent<Rigidbody2D>().gravityScale = 0;
		GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,15f);
		
		// Started by name so it runs beside this coroutine, flashing the propeller during the last
		// second.
		StartCoroutine("PrekidajElisu",DuzinaElisa - 1f);
		
		yield return new WaitForSeconds(DuzinaElisa);
		
		ElisaGame.SetActive(false);
		
		ZmajKoske = false;
		
		GetComponent<Rigidbody2D>().gravityScale = 1;
		
		ZaustaviLoop(0);
		ElisaZvukTraje = false;
		yield return new WaitForSeconds(0.5f);
		ElisaUkljucena = false;
	}
	
	IEnumerator PrekidajElisu(float cekanje)
	{
		yield return new WaitForSeconds(cekanje);
		ElisaGame.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		ElisaGame.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		ElisaGame.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		ElisaGame.SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		ElisaGame.SetActive(false);
		
		yield return new WaitForSeconds(0.2f);
		ElisaGame.SetActive(true);
	}
	
	
	
	
	
	
	/// <summary>
	/// Like Elisa but at 25 upward. After the flight, Zmaj1 flashes for 0.4 s before RaketaAktivna
	/// clears.
	/// </summary>
	IEnumerator Raketa(){
		
		
		GetComponent<Rigidbody2D>().gravityScale = 0;
		GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x,25f);
		
		yield return new WaitForSeconds(DuzinaRaketa);
		
		ZmajKoske = false;
		
		GetComponent<Rigidbody2D>().gravityScale = 1;
		
		ZaustaviLoop(2);
		RaketaZvukTraje = false;
		
		Zmaj1.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		Zmaj1.SetActive(true);
		
		yield return new WaitForSeconds(0.1f);
		Zmaj1.SetActive(false);
		
		yield return new WaitForSeconds(0.1f);
		Zmaj1.SetActive(true);

		yield return new WaitForSeconds(0.1f);
		
		RaketaAktivna = false;
		Zmaj1.SetActive(false);
		
		
		
		
	}
	
	/// <summary>
	/// Adds to the shared static score; for example, 20 with Dupli active adds 40.
	/// </summary>
	public void PovecajPoene(int brojka)
	{
		if(Dupli)
		{
			
			PoeniBroj += 2*brojka;
			
		}
		
		else
		{
			PoeniBroj += brojka;
			
		}
		
	}
	
	
	
	//PAUZA?	
	void OnApplicationPause(bool paused)
	{
		
		// Pauses automatically when the app is backgrounded, unless already dead or paused.
		if(paused == true && Mrtav == false)
			Pauziraj();
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
		
		
		// Escape (the Android back button) pauses; the Mrtav check prevents pausing twice or after
		// death.
		if(Input.GetKeyUp(KeyCode.Escape) && Mrtav == false )
			
			Pauziraj();
		
		
		
		
	}
	
	void FixedUpdate () {
		
		// HUD refresh is throttled to once per 0.3 s of scaled time.
		if(Mrtav == false && Time.time > vreme + 0.3f)
		{
			vreme = Time.time;
			
			if(maxVisina < transform.position.y) {
				
				maxVisina = transform.position.y;
				// "F" prints two decimals; for example, 12.3456 shows "12.35".
				VisinaText.text = maxVisina.ToString("F");
				
				
			}
			
			
			
			PoeniText.text = PoeniBroj.ToString();
			
		}
		
		
		//MENUVANJE LIKA
		if(Mrtav == false)
		{
			Vector3 dir = Vector3.zero;
			
			// Tilt x is stored in z. Normalising limits |dir.z| to 1, so the step is at most ±1/6
			// unit and the ±0.8 clamp does not bind; a tilt of 0.6 moves 0.1 per step.
			dir.z = Input.acceleration.x;
			
			if (dir.sqrMagnitude > 1){
				dir.Normalize();
			}
			
			
			
			Pomeraj = Mathf.Clamp((dir.z/6),-0.8f,0.8f);
			
			
			// A smoothed copy, moving 20% toward the step each time, is used only for facing; the
			// ±0.005 dead zone avoids flipping on tiny tilts.
			Direction = Mathf.Lerp(Direction,Pomeraj,0.2f);
			
			
			
			// Moves the transform directly, so sideways motion bypasses the rigidbody velocity.
			transform.Translate(Pomeraj,0f,0f);
			
			
			
			if(Direction < -0.005f && Levo == false)
			{
				Levo = true;
				transform.GetChild(0).Rotate(0f,180f,0f);
				transform.GetChild(1).Rotate(0f,180f,0f);
			}
			
			
			else if(Direction > 0.005f && Levo == true)
			{
				
				Levo = false;
				transform.GetChild(0).Rotate(0f,180f,0f);
				transform.GetChild(1).Rotate(0f,180f,0f);
			}
			
			
			
			//ZADRZAVANJE U GRANICAMA
			
			if(transform.position.x < Granica)
			{
				transform.position = new Vector3(-1*Granica,transform.position.y,transform.position.z);
			}
			
			else if(transform.position.x > -1*Granica)
			{
				transform.position = new Vector3(Granica,transform.position.y,transform.position.z);
			}
			
			
			
			
			
			ManjaPudla.GetComponent<Animator>().SetFloat("Brzina",GetComponent<Rigidbody2D>().velocity.y);
		
		}
		
		
		// This runs even while dead or paused. The mark moves to the current y, not mark + 5. For
		// example, with the mark at 0 and y at 5.2, Presao5Metra(0) is called, 8 points are added
		// and the new mark is 5.2.
		if(transform.position.y > PozicijaZaPravljenje + 5)
		{
			float Temp = PozicijaZaPravljenje;
			
			PozicijaZaPravljenje = transform.position.y;
			
			Kontrola.Presao5Metra(Temp);
			
			
			PovecajPoene(8);
			
		}
		
	}
	
	
	/// <summary>
	/// Casts a 3D ray up to 30 units through the main camera from a screen point pushed 4.71
	/// deeper, returning the hit object's name or an empty string. It sees only 3D colliders.
	/// </summary>
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30f))
        {
		return (hit.transform.name);
		}
		
		return string.Empty;
	}
	
	public void PoginuoSi()
	{
	}
	
	public void PoginuoSiSkroz()
	{
		// Freezes the body: kinematic, collider off, no gravity.
		GetComponent<Rigidbody2D>().isKinematic = true;
		
		Debug.Log("Poginuo");
		
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		GetComponent<Rigidbody2D>().gravityScale = 0;
		Mrtav = true;
		
        // The score is truncated to int before comparison. Whichever is higher, new or stored
        // best, is sent to Komunikacija and shown.
        if((int)PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
        {
            GameObject.Find("Komunikacija").SendMessage("ScorezaJump",(int)PoeniBroj);
            PlayerPrefs.SetInt("PoeniBroj",(int)PoeniBroj);
            HighScoreText.text = PoeniBroj.ToString();
        }
        else
        {
                HighScoreText.text = PlayerPrefs.GetInt("PoeniBroj")+"";
                int PoeniMax = PlayerPrefs.GetInt("PoeniBroj");
                GameObject.Find("Komunikacija").SendMessage("ScorezaJump",PoeniMax);

        }
        
        
        
        

		SacuvajVrednosti();
		ScoreText.text = PoeniBroj.ToString();
		GameOverEkran.SetActive(true);
		
		KontrolaMacke.PoceoDaIgraMiniIgricu = true;
		
	}
	
	public void SacuvajVrednosti()
	{
		KrajnjeVreme = Time.time;
		
		// Play time uses scaled Time.time, so paused intervals, with timeScale at 0, do not count.
		float RazlikaUVremeni = KrajnjeVreme - PocetnoVreme;
		
		float NajduziVek = PlayerPrefs.GetFloat("LongestPlayTime");
		
		if(RazlikaUVremeni > NajduziVek)
			PlayerPrefs.SetFloat("LongestPlayTime",RazlikaUVremeni);
		
		int IgraniVek = PlayerPrefs.GetInt("TotalGamesPlayed");
		IgraniVek++;
		PlayerPrefs.SetInt("TotalGamesPlayed",IgraniVek);
		
		
		float UkupnoVreme = PlayerPrefs.GetFloat("TotalPlayTime");
		UkupnoVreme += RazlikaUVremeni;
		PlayerPrefs.SetFloat("TotalPlayTime",UkupnoVreme);
		
		PlayerPrefs.SetFloat("LastPlayTime",RazlikaUVremeni);
		
		float UkupanSkor = PlayerPrefs.GetFloat("AverageScore");
		// IgraniVek is already incremented, so IgraniVek − 1 is the earlier game count. For
		// example, an average of 100 over 3 games plus a score of 200 gives (300 + 200) / 4 = 125.
		float SkorLastBrojeva = UkupanSkor * (IgraniVek - 1);
		SkorLastBrojeva += PoeniBroj;
		PlayerPrefs.SetFloat("AverageScore",SkorLastBrojeva/IgraniVek);
		
		if(UbioGaMonster == true)
		{
			int SkokRandom = PlayerPrefs.GetInt("JumpedInMonster");
			SkokRandom++;
			PlayerPrefs.SetInt("JumpedInMonster",SkokRandom);
		}
		
		else
		{
			int PromasenaRandom = PlayerPrefs.GetInt("MissedPlatform");
			PromasenaRandom++;
			PlayerPrefs.SetInt("MissedPlatform",PromasenaRandom);
		}
		

		
	}
	
	public void Pauziraj()
	{
		
		// Stops only the two loop sources; one-shot sounds finish.
		Zvuci[0].Stop();
		Zvuci[2].Stop();
		
		HUD.SetActive(false);

		
		
		BrzinaVel = new Vector2(GetComponent<Rigidbody2D>().velocity.x,GetComponent<Rigidbody2D>().velocity.y);
		
		
		Debug.Log("Pauzirano");
		
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		Mrtav = true;
		
		
		PauzaEkran.SetActive(true);
		// A timeScale of 0 halts physics, WaitForSeconds coroutines and Invoke timers, so power-up
		// durations freeze during the pause.
		Time.timeScale = 0;
	}
	
	public void Odpauziraj()
	{
		
		// Play restarts each loop from its beginning.
		if(ElisaZvukTraje == true)
			PustiLoop(0);
		if(RaketaZvukTraje == true)
			PustiLoop(2);
		
		
		Time.timeScale = 1;
		
		HUD.SetActive(true);
		
		
		
		PauzaEkran.SetActive(false);
		Mrtav = false;
		GetComponent<BoxCollider2D>().enabled = true;
		// Restores the velocity saved at pause.
		GetComponent<Rigidbody2D>().velocity = BrzinaVel;
	}
	
	public void Ozivi()
	{
		// Revival grants a 2 s shield, via KrajOzivljavanje, and launches the character upward at
		// 40.
		Ozivljavanje = true;
		PokupljenStit = true;
		HoverManja.SetActive(true);
		
		HUD.SetActive(true);
		
		
		Mrtav = false;
		GetComponent<Rigidbody2D>().gravityScale = 1;
		GetComponent<BoxCollider2D>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Rigidbody2D>().velocity = new Vector2(0,40f);

		
		StartCoroutine("KrajOzivljavanje");
	}
	
	public void MegaStart()
	{
		
	}
	
	IEnumerator KrajMegaStart()
	{
		yield return new WaitForSeconds(2f);
	}
	
	
	
	IEnumerator KrajOzivljavanje()
	{
		yield return new WaitForSeconds(2f);
		
		HoverManja.SetActive(false);
		Ozivljavanje = false;
		
		PokupljenStit = false;
	}
	
	
	void PustiZvuk(int Zvuk)
	{
		// The index must be valid for Zvuci; PustiLoop behaves identically, so looping depends on
		// the AudioSource's own setting.
		Zvuci[Zvuk].Play();
	}
	
	
	void PustiLoop(int loop)
	{
		Zvuci[loop].Play();
	}
	
	void ZaustaviLoop(int loop)
	{
		Zvuci[loop].Stop();
	}
	
	
}
