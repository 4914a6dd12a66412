/*
 * Runs the bathroom. The player drags a shower head and a sponge over the cat, slides a door and
 * taps a faucet, and presses and releases are read from raycasts through the main camera. Sponging
 * spawns foam copies parented to the cat, and a tag count of them sets KontrolaMacke.ImaPenu each
 * frame. Showering after sponging, once no foam copy is left, finishes the bath: it awards 15
 * points and sets the shared bath flags. Four tutorial hint objects are toggled along the way, and
 * released items ease back to their recorded rest pose.
 */
using UnityEngine;
using System.Collections;

public class Kupatilo : MonoBehaviour {

	/// <summary>
	/// Lets PustiAnimaciju play cat animation 16 once per drag. ZavrsiTus and ZavrsiSundjer reset
	/// it.
	/// </summary>
	bool animacijaJednom=true;
	public Transform VrataCela;
	bool PoceoVrata=false;
	public ZvuciSve ctrlZvuka;
	public GameObject[] deloviTutorijala;

	public GameObject Tus;
	public GameObject Sundjer;
	public GameObject vodaTus;
	public GameObject pena;
	public GameObject celaMacka;
	public KontrolaMacke SkriptaMacka;
	public GameObject mehurici;

	bool MeshSundjer=true;
	
	Vector3 pocPozTus;
	Vector3 pocPozSundjer;
	Quaternion pocRotSundjer;
	Quaternion pocRotTus;
	
	string rez="";
	string rez1="";
	
	
	bool poceoTus=false;
	bool poceoSundjer=false;
	
	int brojacPena=0;
	/// <summary>
	/// Set when the sponge is grabbed. The bath can finish in ZavrsiTus only while this is true,
	/// and OnDisable clears it, so leaving the room means sponging again.
	/// </summary>
	bool koristioSundjer = false;
	bool vecKoristioSundjer = false;

	/// <summary>
	/// Static. While it is true, a press on the door does not start dragging it.
	/// </summary>
	public static bool Piski=false;

	public int CekajSundjer;


	void Start () {
		// Rest poses are captured once so that later drags can ease back to them.
		pocRotTus = Tus.transform.rotation;
		pocPozTus = Tus.transform.position;
		
		pocPozSundjer = Sundjer.transform.position;
		pocRotSundjer = Sundjer.transform.rotation;

		if(KontrolaMacke.TraziDaSeKupa)
		{
			Sundjer.GetComponent<Animation>().Play("sundjer");
		}

		// With no "tutorijal" key, hints 0, 1 and 3 show and the sponge plays its "sundjer"
		// animation.
		if(!PlayerPrefs.HasKey("tutorijal"))
		{

			deloviTutorijala[0].SetActive(true);
			deloviTutorijala[1].SetActive(true);
			deloviTutorijala[2].SetActive(false);
			deloviTutorijala[3].SetActive(true);

			Sundjer.GetComponent<Animation>().Play("sundjer");

		}

	}

	void OnEnable()
	{

		GameObject.Find("KontrolaMacke").SendMessage("ProbajPishanje");

		KontrolaMacke.DaLiJeUKupatilo=true;
		if(GameObject.Find("Dugmici")!=null)	//Escape iz uredjivanja kupatila pali kupatilo pre dugmica; KontrolaEnergija to racuna i u svom OnEnable
		GameObject.Find("Dugmici").SendMessage("IzracnajEnergijuKupatila");
	}
	
	void OnDisable()
	{
		if(GameObject.Find("Dugmici")!=null)
		{
			GameObject.Find("Dugmici").SendMessage("KupatiloUgasheno");
		}
		
		KontrolaMacke.DaLiJeUKupatilo =false;
		KontrolaMacke.ImaPenu=false;
		
		// Foam is destroyed on leaving, so it never carries over into the next visit.
		GameObject[] penice = GameObject.FindGameObjectsWithTag ("penatag"); 
		for(int k=0; k<penice.Length; k++)
		{
			Destroy(penice[k]);
		}
		koristioSundjer = false;
	}
	
	void Update () {
		
		
		// Recomputed every frame, so ImaPenu turns false as soon as the last tagged foam object is
		// gone.
		GameObject[] penice = GameObject.FindGameObjectsWithTag ("penatag"); 
		if(penice.Length!=0)
		{
			KontrolaMacke.ImaPenu=true;
		}
		else
		{
			KontrolaMacke.ImaPenu=false;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			
			if(rez.Contains("Sundjer"))
			{
				// While KontrolaMacke.TraziDaSeKupa is true, grabbing the sponge or the shower
				// only plays cat animation 43 and no drag starts.
				if(KontrolaMacke.TraziDaSeKupa)
				{
					Debug.Log("TraziDaSeKupa true sundjer");
					SkriptaMacka.PremiumAnimacije(43);
				}else
				{
					PoceoSundjer();
				}

			}
			else if(rez.Contains("Tus"))
			{
				
				if(KontrolaMacke.TraziDaSeKupa)
				{
					Debug.Log("TraziDaSeKupa true Tus");
					SkriptaMacka.PremiumAnimacije(43);
				}else
				{
					PoceoTus();
					ctrlZvuka.PustiLoop(6);
				}

			}
			else if(rez=="Vrata" && !Piski)
			{
				// The door needs an exact name match, unlike the Contains checks for the sponge,
				// the shower and the faucet.
				PoceoVrata=true;
				ctrlZvuka.PustiZvuk(44);
			}
			else if(rez.Contains ("Slavina"))
			{
				ctrlZvuka.PustiLoop(19);
			}
			
			
			
			
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Only one action ends per release, checked in this order.
			if(poceoTus)
			{
				ZavrsiTus();
				ctrlZvuka.ZaustaviLoop(6);
			}
			else if(poceoSundjer)
			{
				ZavrsiSundjer();
			}
			else if(PoceoVrata)
			{
				PoceoVrata=false;
			}	
			
		}
		
		if(PoceoVrata)
		{
			
			// The door follows the pointer in x only, clamped between -0.556 and 0.212.
			Vector3 pp=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,9.159386f));
			float pponx=pp.x;
			
			pponx = Mathf.Clamp(pponx, -0.556f, 0.212f);
			VrataCela.position = new Vector3(pponx,VrataCela.position.y,VrataCela.position.z);
			
		}else
		{
			
			// A released door slides back 0.02 per frame, so from 0.212 it closes in 39 frames
			// (0.768 / 0.02 = 38.4).
			if(VrataCela.position.x>-0.556f)
			{
				VrataCela.position =  Vector3.MoveTowards(VrataCela.position, new Vector3(-0.556f,VrataCela.position.y,VrataCela.position.z), 0.02f);
			}
		}
		
		
		
		
		if(poceoTus)
		{
			
			// The shower follows the pointer freely in x, with y held between 1.3 and 1.7.
			Vector3 tusPom = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,7.823821f));
			
			
			float ponx=tusPom.x;

			float pony=Mathf.Clamp(tusPom.y, 1.3f, 1.7f);
			Tus.transform.position = new Vector3(ponx,pony,Tus.transform.position.z);
			// In either branch, the cat animation fires only while the head's x is strictly
			// between -0.48 and 0.12.
			if(ponx > -0.18f )
			{
				if(Tus.transform.position.x<(0.12f))
				{
					if(Tus.transform.position.x>(-0.48))
					{
						PustiAnimaciju();
					}
				}
				
			}
			else
			{
				if(Tus.transform.position.x<(0.12f))
				{
					if(Tus.transform.position.x>(-0.48))
					{
						PustiAnimaciju();
					}
				}
				
			}
			
		}
		else
		{
			// A released shower head returns at 0.05 units per frame.
			Tus.transform.position =  Vector3.MoveTowards(Tus.transform.position, pocPozTus, 0.05f);
		}
		
		
		
		
		if(poceoSundjer)
		{
			// Base depth for foam, to which a random negative offset is added below.
			float zpona=-1.02f;
			
			Vector3 tusPom = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,7.823821f));
			
			
			float ponx=tusPom.x;
			
			// The sponge's y stays at 0.3 or above, so the foam zone below effectively starts at
			// 0.3.
			float pony=Mathf.Clamp(tusPom.y, 0.3f, 10f);
			Sundjer.transform.position = new Vector3(ponx,pony,Sundjer.transform.position.z);
			
			
			Quaternion novaRot;
			// The sponge tilts toward one of two rotations, depending on which side of x -0.18 it
			// is on, and moves 5% of the way each frame.
			if(ponx > -0.18f )
			{
				novaRot = Quaternion.Euler (349f, 254f, 68);
				
			}
			else
			{
				novaRot = Quaternion.Euler (352f, 289f, 80);
				
			}
			Sundjer.transform.rotation = Quaternion.Lerp(Sundjer.transform.rotation, novaRot,0.05f);
			
			// One foam object is spawned on every frame the sponge is inside x -0.46..0.1 and y
			// 0.06..1.33.
			if(Sundjer.transform.position.x<(0.1f) && Sundjer.transform.position.x>(-0.46))
			{
				if(Sundjer.transform.position.y > (0.06f)) 
				{
					if(Sundjer.transform.position.y < (1.33f))
					{ 
						
						
						brojacPena++;
						GameObject tmppena;
						// In the central band (x -0.28..-0.08, y 0.9..1.1), the depth offset
						// ranges over -0.45..0. Elsewhere it ranges over -0.20..0.
						if(Sundjer.transform.position.x<(-0.08f) && Sundjer.transform.position.x>(-0.28f))
						{
							if(Sundjer.transform.position.y>0.9f)
							{
								if(Sundjer.transform.position.y<1.1f)
								{
									
									tmppena = Instantiate(pena, new Vector3(Sundjer.transform.position.x, Sundjer.transform.position.y, (zpona)+UnityEngine.Random.Range(-0.45f,0f)), novaRot);
								}
								else
								{
									
									tmppena = Instantiate(pena, new Vector3(Sundjer.transform.position.x, Sundjer.transform.position.y, (zpona)+UnityEngine.Random.Range(-0.20f,0f)), novaRot);
								}
							}
							else
							{
								
								tmppena = Instantiate(pena, new Vector3(Sundjer.transform.position.x, Sundjer.transform.position.y, (zpona)+UnityEngine.Random.Range(-0.20f,0f)), novaRot);
							}
						}
						else
						{
							
							tmppena = Instantiate(pena, new Vector3(Sundjer.transform.position.x, Sundjer.transform.position.y, (zpona)+UnityEngine.Random.Range(-0.20f,0f)), novaRot);
						}
						
						
						// Scale follows the counter. Inside x -0.33..-0.03, every 5th foam is 0.3
						// and other multiples of 7 are 0.23, so 35 gives 0.3 and 14 gives 0.23.
						// Outside, every even one is 0.32. The rest keep the prefab scale.
						if(Sundjer.transform.position.x<(-0.03f) && Sundjer.transform.position.x>(-0.33))
						{
							if(brojacPena%5==0)
							{
								tmppena.transform.localScale=new Vector3(0.3f,0.3f,0.3f);
							}
							else if(brojacPena%7==0)
							{
								tmppena.transform.localScale=new Vector3(0.23f,0.23f,0.23f);
							}
						}
						else
						{
							if(brojacPena%2==0)
							{
								tmppena.transform.localScale=new Vector3(0.32f,0.32f,0.32f);
							}
						}
						// Parenting to the cat makes the foam move with it.
						tmppena.transform.parent = celaMacka.transform;
						// Every 40th foam plays sound 11 and spawns bubbles at the pointer's x and
						// y, at z -2.
						if(brojacPena%40==0)
						{
							ctrlZvuka.PustiZvuk(11);
							Instantiate (mehurici,new Vector3(tusPom.x,tusPom.y,-2f),Quaternion.identity);
						}
						
						
						
						
						PustiAnimaciju();
					}
					
				}
			}
			
		}
		else
		{
			// A released sponge returns at 0.08 per frame and eases back toward its rest rotation.
			Sundjer.transform.position =  Vector3.MoveTowards(Sundjer.transform.position, pocPozSundjer, 0.08f);
			Sundjer.transform.rotation = Quaternion.Lerp(Sundjer.transform.rotation, pocRotSundjer, 0.12f);
		}
		
		
		
	}
	


	void PoceoTus()
	{
		poceoTus=true;
		vodaTus.SetActive(true);

		deloviTutorijala[0].SetActive(false);
		deloviTutorijala[1].SetActive(false);
		deloviTutorijala[2].SetActive(false);
		deloviTutorijala[3].SetActive(false);

		// Fly messages on showering are sent only once the sponge has been used during this visit.
		if(GameObject.Find("Muve")!=null && koristioSundjer)
		{
			GameObject.Find("Muve").SendMessage("SmanjiMuve");
			GameObject.Find("Muve").SendMessage("SmanjiStroku");
		}
	}
	
	
	void ZavrsiTus()
	{
		GameObject.Find("Dugmici").SendMessage("KupatiloUgasheno");
		poceoTus=false;
		vodaTus.SetActive(false);
		animacijaJednom=true;
	
		SkriptaMacka.OnemoguciKlik();
		Debug.Log(" Zavrsio Tusiranje "+koristioSundjer);

		// Instantiate names copies with "(Clone)", so this looks for any remaining copy of an
		// object named Pena. If none is left after sponging, the bath completes: points, cat
		// animation 17, TraziDaSeKupa off, DaLiJeOkupana on, hints hidden, and a tutorial check
		// three seconds later. Otherwise the cat plays animation 161.
		if(GameObject.Find("Pena(Clone)")==null && koristioSundjer)
		{
			GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",15);
			Debug.Log(" Zavrsio Tusiranje1");
			koristioSundjer = false;
			SkriptaMacka.PremiumAnimacije(17);
			KontrolaMacke.TraziDaSeKupa = false;
			KontrolaMacke.DaLiJeOkupana=true;
			deloviTutorijala[0].SetActive(false);
			deloviTutorijala[1].SetActive(false); 
			deloviTutorijala[2].SetActive(false);
			deloviTutorijala[3].SetActive(false);
			StartCoroutine("SaljiDaljeZaTutorijal");

			ctrlZvuka.ZaustaviLoop(14);

			if(GameObject.Find("Muve")!=null)
			{
				GameObject.Find("Muve").SendMessage("UgasiMuve");
			}
			vecKoristioSundjer = false;
		}
		else if(GameObject.Find("Pena(Clone)")!=null)
		{						 
			SkriptaMacka.PremiumAnimacije(161);
			
		}else
		{						 
			SkriptaMacka.PremiumAnimacije(161);
			
		}
		
	}

	 
	
	IEnumerator SaljiDaljeZaTutorijal()
	{
		// After three seconds, sends ProveriTutorijal with 0 to the object named Glavni.
		yield return new WaitForSeconds(3);
		int pom=0;
		GameObject.Find("Glavni").SendMessage("ProveriTutorijal",pom);
	}

	void PustiAnimaciju()
	{
		if(animacijaJednom)
		{
			animacijaJednom=false;
			SkriptaMacka.PremiumAnimacije(16);


		}
	}
	
	void PoceoSundjer()
	{

		// Stops the "sundjer" animation started in Start once the sponge is grabbed.
		Sundjer.GetComponent<Animation>().Stop("sundjer");
		koristioSundjer=true;
		poceoSundjer=true;
		// Sponging marks the cat as not clean until a shower completes the bath.
		KontrolaMacke.DaLiJeOkupana=false;
		deloviTutorijala[0].SetActive(false);
		deloviTutorijala[1].SetActive(false);
		deloviTutorijala[2].SetActive(false);
		deloviTutorijala[3].SetActive(false);

		if(GameObject.Find("Muve")!=null)
		{
			GameObject.Find("Muve").SendMessage("SmanjiMuve");
		}
	}
	
	
	void ZavrsiSundjer()
	{
		GameObject.Find("Dugmici").SendMessage("KupatiloUgasheno");					
		poceoSundjer=false;
		SkriptaMacka.PremiumAnimacije(161);
		animacijaJednom=true;
		if(!vecKoristioSundjer)
		{
			vecKoristioSundjer=true;
		}

		deloviTutorijala[0].SetActive(false);
		deloviTutorijala[1].SetActive(false);
		// After sponging, only hint 2 stays visible.
		deloviTutorijala[2].SetActive(true);
		deloviTutorijala[3].SetActive(false);
		if(GameObject.Find("Muve")!=null)
		{
			GameObject.Find("Muve").SendMessage("StaniSmanjiStroku");
		}
	}
	    
	
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		// Uses the main camera with a 50-unit reach, while the HUD screens cast 30 units.
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,50f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
}
