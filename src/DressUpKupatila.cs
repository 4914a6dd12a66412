/*
 * Runs a dress-up screen where the player browses Zid, Pod, Vrata and Tepih options, previews them
 * on shared materials and commits a choice to PlayerPrefs. On enable it hides the house and main
 * buttons, loads the saved choices into both the committed and previewed indices, and selects
 * category 0. On disable it shows them again and reapplies the committed choices, so an
 * uncommitted preview is discarded. Update treats a press as a click only when mouse down and
 * mouse up hit the same object whose name contains "Duggme". After each browse or commit,
 * ProveriDeo compares the previewed index with the committed one and the level tables, then shows
 * the selected, available or locked button.
 */
using UnityEngine;

public class DressUpKupatila : MonoBehaviour
	{
	public GameObject CeloKuche;
	public  ZvuciSve ctrlZvuka;
	public GameObject DugmiciGlavni;
	public Color32[] Boje;
	public GameObject NewStuff;
	public GameObject[] DugmiciSelect;
	public GameObject[] BeliDugmici;
	public GameObject[] PlaviDugmici;
	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on mouse down; on mouse up it is compared with a new hit, so
	/// releasing elsewhere cancels the click.
	/// </summary>
	string rez = string.Empty;
	/// <summary>
	/// Active category: 0 Zid, 1 Pod, 2 Vrata, 3 Tepih; PromeniLevo, PromeniDesno, IzaberiDeo and
	/// ProveriDeo branch on it.
	/// </summary>
	int TrenutnoSelektovan;

	public int[] TilingXZid;
	public int[] TilingYZid;
	public Material ZidMat;
	public Material ZidMat2;
	/// <summary>
	/// Trenutan is the index being previewed; Izabran is the committed index that is saved and
	/// restored.
	/// </summary>
	int BrojTrenutanZid;
	int BrojIzabranZid;

	//Plocice
	public float[] TilingXPod;
	public float[] TilingYPod;
	public Material PodMat;
	public Material PodMat2;
	public Material PodMat3;
	int BrojTrenutanPod;
	int BrojIzabranPod;

	//Vrata
	public Material VrataMat;
	int BrojTrenutnaVrata;
	int BrojIzabranaVrata;

	//Tepisi
	public Material TepihMat;
	int BrojTrenutanTepih;
	int BrojIzabranTepih;

	public TextMesh ZakljucanoDoLevel;

	/// <summary>
	/// Level needed per index, read with the previewed index, so each table must cover its browse
	/// range: 20 Zid (0..19), 11 Pod of which 0..9 are reached, and 10 each for Vrata and Tepih.
	/// </summary>
	int[] ZidoviLeveli = {1,1,1,1,1,1,1,1,1,6,9,12,16,19,22,1,25,29,31,35};
	int[] PodoviLeveli = {1,1,1,1,1,5,9,14,22,27,1};
	int[] VrataLeveli = {1,1,1,1,1,4,8,17,23,34};
    int[] TepisiLeveli = {1,1,1,1,5,10,16,20,27,34};
	int OtkljucanoDoZid = 5;

	/// <summary>
	/// Per-material multipliers applied to TilingXPod/TilingYPod in PrebaciSlikuPod; a tiling of 1
	/// gives PodMat3 a scale of (16, 8) and PodMat2 one of (5, 20).
	/// </summary>
	float PomPodX = 16.0f;
	float PomPodY = 8.0f;
	float PomPPlocice1X = 20.0f;
	float PomPPlocice1Y = 20.0f;
	float PomPPlociceStraneX = 5.0f;
	float PomPPlociceStraneY = 20.0f;
	int OtkljucanoDoPod = 3; 

	void Start () 
		{
		// Unity calls OnEnable before Start, so an object that starts active runs OnEnable, then
		// OnDisable here, which brings the house back and leaves the screen hidden until it is
		// enabled again.
		gameObject.SetActive(false);
		}

	void OnEnable () 
		{
		DugmiciGlavni.SetActive(false);
		CeloKuche.SetActive(false);
		// Without a saved key, Zid and Pod start at index 1 and Vrata and Tepih at index 0.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidKupatilo",1);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPodKupatilo",1);
		BrojTrenutanPod = BrojIzabranPod;
		BrojIzabranaVrata = PlayerPrefs.GetInt("SelektovanaVrataKupatilo",0);
		BrojTrenutnaVrata = BrojIzabranaVrata;
		BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepihKupatilo",0);
		BrojTrenutanTepih = BrojIzabranTepih;
		// Static flag that stays true while this screen is open; OnDisable clears it.
		KontrolaMacke.DaLiJeUDressUPSoba = true;

		// Selektuj also applies the committed textures through VratiNaOdabrane and refreshes the
		// button state.
		Selektuj(0);

		}
	void OnDisable()
		{
		CeloKuche.SetActive(true);
		DugmiciGlavni.SetActive(true);
		KontrolaMacke.DaLiJeUDressUPSoba = false;
		VratiNaOdabrane();
		}

	string RaycastFunct(Vector3 tach) //function for Raycast
		{
		RaycastHit hit; // creating a RaycastHit object to store the info

		Ray rayo = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); //creating a ray and casting it from the Camera to the screen

		// Only colliders within 30 units of the camera are hit.
		if(Physics.Raycast(rayo,out hit,30)) //The Raycast method... hit will store the info of the collider of the GameObjects
			{
			return hit.transform.name; // we must return the name of the object when we click in it
			}
		return string.Empty; // if we have not hit any object, return an empty string
		}

	void AnimateButton(GameObject btn,int Onoff)
		{
		// Only Onoff 1 plays the click animation, and only on objects whose name contains
		// "Duggme".
		if(Onoff == 1)
				{
				if(btn.name.Contains("Duggme"))
						{
						btn.GetComponent<Animation>()["click_Button"].speed = 2f;
						btn.GetComponent<Animation>().Play("click_Button");
						}

				}
		}
	void Update () 
		{
		if(Input.GetMouseButtonDown(0))
				{
				rez = RaycastFunct(Input.mousePosition); //we get the name of the object we hitted
				if(rez.Contains("Duggme"))
						{
						// GameObject.Find returns an active object with this name, so button names
						// need to be unique.
						AnimateButton(GameObject.Find(rez),1);
						}
				}

		else if(Input.GetMouseButtonUp(0))
				{
				if(rez.Contains("Duggme"))
						{

				string temp = RaycastFunct(Input.mousePosition); //we get the name of the object we hitted
				if(rez == temp)
						{
						switch(temp)
								{
								case "ZidDuggme":



								ctrlZvuka.PustiZvuk(1);

								// Pressing another category's button first switches category,
								// which resets its preview to the committed item, then steps once;
								// from Zid with committed Pod 1, pressing PodDuggme previews Pod
								// 2. Pressing the active category's button just steps forward.
								if(TrenutnoSelektovan != 0)
										{
										Selektuj(0);
						
									    PromeniZidDesno();
									    ProveriDeo();

										}


								else
										{
										PromeniZidDesno();
									   ProveriDeo();
										}
									break;

								case "PodDuggme":

								ctrlZvuka.PustiZvuk(1);
								if( TrenutnoSelektovan !=1)
										{
										Selektuj(1);
						
									    PromeniPodDesno();
									    ProveriDeo();
										}


								else if(TrenutnoSelektovan == 1)
										{
										PromeniPodDesno();
									    ProveriDeo();
										}
									break;

								case "VrataDuggme":



								ctrlZvuka.PustiZvuk(1);
								if(TrenutnoSelektovan != 2)
										{
										Selektuj(2);
						
									    PromeniVrataDesno();
									    ProveriDeo();
										}


								else
										{
										PromeniVrataDesno();
									    ProveriDeo();
										}
									break;

								case "TepihDuggme":



								ctrlZvuka.PustiZvuk(1);
								if(TrenutnoSelektovan != 3)
										{
										Selektuj(3);
						
									    PromeniTepihDesno();
									    ProveriDeo();
										}


								else
										{
										PromeniTepihDesno();
									    ProveriDeo();
										}
									break;

								// The arrows step through the active category without changing
								// category.
								case "StrelicaLevoDuggme":
									ctrlZvuka.PustiZvuk(1);
									PromeniLevo();
									ProveriDeo();
									break;

       	 						case "StrelicaDesnoDuggme":
									ctrlZvuka.PustiZvuk(1);
									PromeniDesno();
									ProveriDeo();
									break;

								case "SveSelektovanoDuggme":
									break;

 								// Commits the previewed item; ProveriDeo then shows the selected
 								// button, because previewed now equals committed.
 								case "OtkljucanoDuggme":
									IzaberiDeo();
									ProveriDeo();
										
      		 						break;
								// DugmiciGlavni is switched on here before Glavni is told to go
								// back; OnDisable switches it on as well.
								case "CloseDuggme":
									int btnSound = 0;
									GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",btnSound);

									DugmiciGlavni.SetActive(true);
									GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");
									break;
								// A locked item only plays sound 43 and changes nothing.
								case "ZakljucanoDuggme":
									GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",43);
									
									break;

								default:
									break;
								}
						}

						}
				}
		}
	/// <summary>
	/// Any category value other than 0..3 does nothing; PromeniDesno and IzaberiDeo behave the same
	/// way.
	/// </summary>
	public void PromeniLevo()
		{
			if(TrenutnoSelektovan == 0)
			{
				PromeniZidLevo();
			}

			else if(TrenutnoSelektovan == 1)
			{
				PromeniPodLevo();
			}
			else if(TrenutnoSelektovan == 2)
			{
				PromeniVrataLevo();
			}
			else if(TrenutnoSelektovan == 3)
			{
				PromeniTepihLevo();
			}
	
		}
	public void PromeniDesno()
		{
			if(TrenutnoSelektovan == 0)
			{
				PromeniZidDesno();
			}
			else if(TrenutnoSelektovan == 1)
			{
				PromeniPodDesno();
			}
			else if(TrenutnoSelektovan == 2)
			{
				PromeniVrataDesno();
			}
			else if(TrenutnoSelektovan == 3)
			{
				PromeniTepihDesno();
			}
	
		}

	/// <summary>
	/// Expects at least four PlaviDugmici and highlights only the one for deo. VratiNaOdabrane
	/// resets the previews of all four categories, not just the new one.
	/// </summary>
	public void Selektuj(int deo)
		{
			TrenutnoSelektovan = deo;

			for(int i = 0;i < 4;i++)
				{	
				if(i == deo)
					{
					PlaviDugmici[i].SetActive(true);
					}
				else
					{
					PlaviDugmici[i].SetActive(false);
					}
				}

			VratiNaOdabrane();
			ProveriDeo();
			
		}

	public void IzaberiDeo()
		{
		int btnSound = 0;
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",btnSound);

		if(TrenutnoSelektovan == 0)
			{
			IzaberiZid();
			}

		else if(TrenutnoSelektovan == 1)
			{
			IzaberiPod();
			}
		else if(TrenutnoSelektovan == 2)
			{
			IzaberiVrata();
			}
		else if(TrenutnoSelektovan == 3)
			{
			IzaberiTepih();
			}

		}

	/// <summary>
	/// Wraps 9 to 0 and, in the Levo version, 0 to 9, keeping the index inside the 10-entry tables;
	/// Pod and Vrata wrap the same way and Zid wraps at 19.
	/// </summary>
	public void PromeniTepihDesno()
		{
		BrojTrenutanTepih++;
		if(BrojTrenutanTepih > 9)
			{
			BrojTrenutanTepih = 0;
			}

		PrebaciSlikuTepih(BrojTrenutanTepih);
		}
	public void PromeniTepihLevo()
		{
		BrojTrenutanTepih--;
		if(BrojTrenutanTepih < 0)
			{
			BrojTrenutanTepih =9;
			}

		PrebaciSlikuTepih(BrojTrenutanTepih);
		}

	public void PromeniPodDesno()
		{
		BrojTrenutanPod++;
		if(BrojTrenutanPod > 9)
			{
			BrojTrenutanPod = 0;
			}

		PrebaciSlikuPod(BrojTrenutanPod);
		}
	public void PromeniPodLevo()
		{
		BrojTrenutanPod--;
		if(BrojTrenutanPod < 0)
			{
			BrojTrenutanPod =9;
			}

		PrebaciSlikuPod(BrojTrenutanPod);
		}

	public void PromeniZidDesno()
		{
		BrojTrenutanZid++;
		if(BrojTrenutanZid > 19)
			{
			BrojTrenutanZid = 0;
			}

		PrebaciSlikuZid(BrojTrenutanZid);
		}
	public void PromeniZidLevo()
		{
		BrojTrenutanZid--;
		if(BrojTrenutanZid < 0)
			{
			BrojTrenutanZid =19;
			}

		PrebaciSlikuZid(BrojTrenutanZid);
		}

	public void PromeniVrataDesno()
		{
		BrojTrenutnaVrata++;
		if(BrojTrenutnaVrata > 9)
			{
			BrojTrenutnaVrata = 0;
			}

		PrebaciSlikuVrata(BrojTrenutnaVrata);
		}
	public void PromeniVrataLevo()
		{
		BrojTrenutnaVrata--;
		if(BrojTrenutnaVrata < 0)
			{
			BrojTrenutnaVrata =9;
			}

		PrebaciSlikuVrata(BrojTrenutnaVrata);
		}

	/// <summary>
	/// Each Izaberi method writes its key at once, which OnEnable reads on the next visit.
	/// </summary>
	void IzaberiZid()
		{
		BrojIzabranZid = BrojTrenutanZid;
		PlayerPrefs.SetInt("SelektovanZidKupatilo",BrojIzabranZid);
		}
	void IzaberiPod()
		{
		BrojIzabranPod = BrojTrenutanPod;
		PlayerPrefs.SetInt("SelektovanPodKupatilo",BrojIzabranPod);
		}

	void IzaberiVrata()
		{
		BrojIzabranaVrata = BrojTrenutnaVrata;
		PlayerPrefs.SetInt("SelektovanaVrataKupatilo",BrojIzabranaVrata);
		}
	void IzaberiTepih()
		{
		BrojIzabranTepih = BrojTrenutanTepih;
		PlayerPrefs.SetInt("SelektovanTepihKupatilo",BrojIzabranTepih);
		}




	/// <summary>
	/// UnloadUnusedAssets frees the texture the material held before, once nothing else references
	/// it.
	/// </summary>
	void PrebaciSlikuTepih(int broj)
		{
		TepihMat.mainTexture = (Resources.Load("KupatiloDressUp/Tepisi/Tepih" + broj.ToString()) as Texture2D);
		Resources.UnloadUnusedAssets();
		}
	void PrebaciSlikuZid(int broj)
		{
		// Both wall materials get the same texture; ZidMat multiplies both tiling axes by 3, while
		// ZidMat2 halves X. With tiling (2, 1), ZidMat gets (6, 3) and ZidMat2 gets (1, 3).
		ZidMat.mainTexture = (Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid" + broj.ToString()) as Texture2D);
		ZidMat2.mainTexture = (Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid" + broj.ToString()) as Texture2D);

		ZidMat.mainTextureScale = new Vector2(TilingXZid[broj]*3.0f,TilingYZid[broj] * 3.0f);
		ZidMat2.mainTextureScale = new Vector2(TilingXZid[broj]/2.0f,TilingYZid[broj] * 3.0f);
		Resources.UnloadUnusedAssets();
		}

	void PrebaciSlikuPod(int broj)
		{
		// All three Pod materials share one texture and differ only in scale multipliers.
		PodMat.mainTexture = (Resources.Load("KupatiloDressUp/Plocice/Plocice" + broj.ToString()) as Texture2D);
		PodMat2.mainTexture = (Resources.Load("KupatiloDressUp/Plocice/Plocice" + broj.ToString()) as Texture2D);
		PodMat3.mainTexture = (Resources.Load("KupatiloDressUp/Plocice/Plocice" + broj.ToString()) as Texture2D);
		PodMat.mainTextureScale = new Vector2(TilingXPod[broj] * PomPPlocice1X,TilingYPod[broj] * PomPPlocice1Y);
		PodMat2.mainTextureScale = new Vector2(TilingXPod[broj] * PomPPlociceStraneX,TilingYPod[broj] * PomPPlociceStraneY);
		PodMat3.mainTextureScale = new Vector2(TilingXPod[broj] * PomPodX,TilingYPod[broj] * PomPodY);
		Resources.UnloadUnusedAssets();
		}
	void PrebaciSlikuVrata(int broj)
		{
		// Vrata changes only the color from Boje, so Boje needs an entry for every index from 0 to
		// 9.
		VrataMat.color = Boje[broj];
		}

	/// <summary>
	/// Applies each committed item and syncs the preview index to it, which cancels any browsing
	/// that was not committed.
	/// </summary>
	public void VratiNaOdabrane()
		{
		PrebaciSlikuZid(BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;

		PrebaciSlikuPod(BrojIzabranPod);
		BrojTrenutanPod = BrojIzabranPod;

		PrebaciSlikuVrata(BrojIzabranaVrata);
		BrojTrenutnaVrata = BrojIzabranaVrata;

		PrebaciSlikuTepih(BrojIzabranTepih);
		BrojTrenutanTepih = BrojIzabranTepih;
		}

	void PodesiTextLevel(int broj)
		{
		// Shows the localized level word and the required level on the locked label.
		ZakljucanoDoLevel.text = xmlParser.LevelText + " " + broj.ToString();
		}


	/// <summary>
	/// The committed check comes first, so the committed item always shows as selected even if its
	/// level is above the current one. An available item with a level above 1 is flagged new the
	/// first time it is shown: its key is written, so later views find the key and the NewStuff
	/// marker stays hidden.
	/// </summary>
	public void ProveriDeo()
		{
		bool daLiJeNew = false;
		if(TrenutnoSelektovan == 0)
			{
			if(BrojTrenutanZid == BrojIzabranZid)
				{
				Debug.Log("Selektovan");
				PromeniDugme(0);
				}
			else if(ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level)
				{
				Debug.Log("Dostupan");
				PromeniDugme(1);
				if(ZidoviLeveli[BrojTrenutanZid] > 1)
					{


					// Only the presence of the key matters; the stored string is never read.
					if(!PlayerPrefs.HasKey("Zidovi" + BrojTrenutanZid.ToString()))
						{
						PlayerPrefs.SetString("Zidovi" + BrojTrenutanZid.ToString(), "aaa");
						daLiJeNew = true;
						}
					}
				}
			else
				{
				PodesiTextLevel(ZidoviLeveli[BrojTrenutanZid]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
				}
			}

		else if(TrenutnoSelektovan == 1)
			{
			if(BrojTrenutanPod == BrojIzabranPod)
				{
				Debug.Log("Selektovan");
				PromeniDugme(0);
				}
			else if (PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level)
				{
				Debug.Log("Dostupan");
				PromeniDugme(1);	
				if(PodoviLeveli[BrojTrenutanPod] > 1)
					{

					if(!PlayerPrefs.HasKey("PodoviKupatilo" + BrojTrenutanPod.ToString()))
						{
						PlayerPrefs.SetString("PodoviKupatilo" + BrojTrenutanPod.ToString(), "aaa");
						daLiJeNew = true;
						}
					}
				}
			else
				{
				PodesiTextLevel(PodoviLeveli[BrojTrenutanPod]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
				}
			}
		else if(TrenutnoSelektovan == 2)
			{
			if(BrojTrenutnaVrata == BrojIzabranaVrata)
				{
				Debug.Log("Selektovan");
				PromeniDugme(0);
				}
			else if (VrataLeveli[BrojTrenutnaVrata] <= LevelKontroler.level)
				{
				Debug.Log("Dostupan");
				PromeniDugme(1);
				if(VrataLeveli[BrojTrenutnaVrata] > 1)
					{

					if(!PlayerPrefs.HasKey("VrataKupatilo" + BrojTrenutnaVrata.ToString()))
						{
						PlayerPrefs.SetString("VrataKupatilo" + BrojTrenutnaVrata.ToString(), "aaa");
						daLiJeNew = true;
						}
					}
				}
			else
				{
				PodesiTextLevel(VrataLeveli[BrojTrenutnaVrata]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
				}
			}
		else if(TrenutnoSelektovan == 3)
			{
			if(BrojTrenutanTepih == BrojIzabranTepih)
				{
				Debug.Log("Selektovan");
				PromeniDugme(0);
				}
			else if (TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level)
				{
				Debug.Log("Dostupan");
				PromeniDugme(1);
				if(TepisiLeveli[BrojTrenutanTepih] > 1)
					{

					if(!PlayerPrefs.HasKey("TepihKupatilo" + BrojTrenutanTepih.ToString()))
						{
						PlayerPrefs.SetString("TepihKupatilo" + BrojTrenutanTepih.ToString(), "aaa");
						daLiJeNew = true;
						}
					}
				}
			else
				{
				PodesiTextLevel(TepisiLeveli[BrojTrenutanTepih]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
				}
		}

		if(daLiJeNew)
			{
			NewStuff.SetActive(true);
			}

		else
			{
			NewStuff.SetActive(false);
			}
		}

	/// <summary>
	/// Every button's scale is set back to 1, and only the button at index koji stays active.
	/// </summary>
	public void PromeniDugme(int koji) //0 selected, 1 available, 2 locked
		{
		for(int i = 0;i < 3;i++)
			{
			DugmiciSelect[i].transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			if(i == koji)
				{
				DugmiciSelect[i].SetActive(true);
				}

			else
				{
				DugmiciSelect[i].SetActive(false);
				}
			}
		}



	}
