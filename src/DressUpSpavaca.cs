/*
 * Lets the player browse wall patterns and bedding textures for a room, preview them on shared
 * materials and commit a choice that is saved in PlayerPrefs. Each part keeps two indices: the
 * previewed one (BrojTrenutan*) and the committed one (BrojIzabran*). The arrows move the preview,
 * the unlocked button copies the preview into the committed index, and VratiNaOdabrane puts both
 * materials back to the committed choices whenever the part changes or the panel is disabled.
 * ProveriDeo compares the preview with the committed index and with the player's level, and shows
 * exactly one of three action buttons. Update acts on a press and a release over the same HUD
 * collider.
 */
using UnityEngine;

public class DressUpSpavaca : MonoBehaviour {

	public GameObject CeloKuche;
	public ZvuciSve ctrlZvuka;
	public GameObject DugmiciGlavni;
	public GameObject NewStuff;

	public GameObject[] DugmiciSelect;
	public GameObject[] BeliDugmici;
	public GameObject[] PlaviDugmici;
	public Camera HudCamera;
	/// <summary>
	/// Name of the collider hit on mouse press. A release only acts when it hits a collider with
	/// the same name.
	/// </summary>
	string rez = string.Empty;
	
	/// <summary>
	/// The part being edited: 0 is the wall and 1 is the bedding. Selektuj sets it.
	/// </summary>
	int TrenutnoSelektovan;
	public float[] TilingXZid;
	public float[] TilingYZid;
	public Material ZidMat;
	int BrojTrenutanZid;
	int BrojIzabranZid;

	public float[] TilingXPosteljina;
	public float[] TilingYPosteljina;
	public Material PosteljinaMat;
	public Material JastukMat;
	int BrojTrenutnaPosteljina;
	int BrojIzabranaPosteljina;
	/// <summary>
	/// Level needed for each wall index 0..19. An index becomes available once LevelKontroler.level
	/// reaches the value, so index 10 needs level 9.
	/// </summary>
	int[] ZidoviLeveli = {1,1,1,1,1,1,1,1,1,6,9,12,16,19,22,1,25,29,31,35};
	/// <summary>
	/// Level needed for each bedding index 0..13, read the same way; index 6 needs level 7.
	/// </summary>
	int[] PosteljineLeveli = {1,1,1,1,1,1,7,10,14,18,21,26,29,31};

	int OtkljucanoDoZid = 5;
	int OtkljucanoDoPosteljina = 3;

	public TextMesh ZakljucanoDoLevel;

	void Start () {
		// The object starts hidden, so OnEnable runs its setup each time the panel is opened
		// later.
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		DugmiciGlavni.SetActive(false);
		CeloKuche.SetActive(false);
		// With nothing saved yet, the committed wall is 2 and the committed bedding is 0.
		BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZidSpavaca",2);
		BrojTrenutanZid = BrojIzabranZid;
		BrojIzabranaPosteljina = PlayerPrefs.GetInt("SelektovanaPosteljina",0);
		BrojTrenutnaPosteljina = BrojIzabranaPosteljina;

		KontrolaMacke.DaLiJeUDressUPSoba = true;

		// Selecting the wall also applies both committed textures and refreshes the buttons.
		Selektuj(0);

	}
	
	void OnDisable()
	{

		DugmiciGlavni.SetActive(true);
		CeloKuche.SetActive(true);
		KontrolaMacke.DaLiJeUDressUPSoba = false;

		// Drops any unconfirmed preview, so the room is left showing the saved look.
		VratiNaOdabrane();
	}

	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay (tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	
	
	void  AnimateButton(GameObject btn, int Onoff){
		
		if (Onoff == 1){
				if (btn.name.Contains("Duggme"))
				{
					btn.GetComponent<Animation>()["click_Button"].speed =  2f;
					btn.GetComponent<Animation>().Play("click_Button");
				}
		} else {
				if (btn.name.Contains("Duggme"))
				{
				}
		}

	}	

	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			
			rez=RaycastFunct(Input.mousePosition);
			
			
			// Only names containing "Duggme" count as buttons. Any other hit still sets rez, but
			// the release branch ignores it.
			if(rez.Contains ("Duggme"))
			{
				AnimateButton(GameObject.Find(rez),1);
			}
			

		}else if(Input.GetMouseButtonUp(0) && rez.Contains ("Duggme"))
		{
			string rez1=RaycastFunct(Input.mousePosition);
			
			// Pressing one button and releasing over another does nothing.
			if(rez==rez1)
			{
				// From the wall, this advances the wall preview by one. From the bedding, it first
				// switches to the wall, which resets the preview to the committed wall, and then
				// advances. With wall 2 committed, both cases show wall 3.
				if(rez1=="ZidDuggme")
				{
					ctrlZvuka.PustiZvuk(1);
					if(TrenutnoSelektovan==0)
					{
						PromeniZidDesno();
						ProveriDeo();
					}
					else
					{
						Selektuj(0);
						PromeniZidDesno();
						ProveriDeo();
					}
				}
				else if(rez1=="StoDuggme")
				{
					ctrlZvuka.PustiZvuk(1);
					if(TrenutnoSelektovan==1)
					{
						PromeniPodDesno();
						ProveriDeo();
					}
					else
					{
						Selektuj(1);
						PromeniPodDesno();
						ProveriDeo();
					}
				}
				else if(rez1=="StrelicaLevoDuggme")
				{
					ctrlZvuka.PustiZvuk(1);
					PromeniLevo();
					ProveriDeo();
				}
				else if(rez1=="StrelicaDesnoDuggme")
				{
					ctrlZvuka.PustiZvuk(1);
					PromeniDesno();
					ProveriDeo();
				}
				else if(rez1=="SveSelektovanoDuggme")
				{
				}
				else if(rez1=="OtkljucanoDuggme")
				{
					IzaberiDeo();
					ProveriDeo();
				}
				else if(rez1=="CloseDuggme")
				{
					// Plays sound 0, reactivates the main buttons and sends UkljuciPrethodnu to
					// the object named Glavni.
					int zvuk=0;
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",zvuk);

					DugmiciGlavni.SetActive(true);
					GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");
				}
				else if(rez1=="ZakljucanoDuggme")
				{
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",43);
				}
			}
			

		}
		
		
		
	}
	
	public void PromeniLevo()
	{
		if(TrenutnoSelektovan==0)
		{
			PromeniZidLevo();
		}
		else if(TrenutnoSelektovan==1)
		{
			PromeniPodLevo();
		}
		
	}
	public void PromeniDesno()
	{
		if(TrenutnoSelektovan==0)
		{
			PromeniZidDesno();
		}
		else if(TrenutnoSelektovan==1)
		{
			PromeniPodDesno();
		}
	}

	public void Selektuj(int  deo)
	{
		
		TrenutnoSelektovan=deo;
		// There are exactly two parts, so PlaviDugmici needs at least two entries. Only the entry
		// at deo stays on.
		for(int i=0;i<2;i++)
		{
			if(i==deo)
			{
				PlaviDugmici[i].SetActive(true);
			}
			else
			{
				PlaviDugmici[i].SetActive(false);
			}
		}

		// Switching parts discards any unconfirmed preview of either part.
		VratiNaOdabrane();
		ProveriDeo();
	}
	
	
	
	public void IzaberiDeo()
	{
		int zvuk=0;
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",zvuk);
		
		
		
		if(TrenutnoSelektovan==0)
		{
			IzaberiZid();
		}
		else if(TrenutnoSelektovan==1)
		{
			IzaberiPod();
		}
	}
	
	/// <summary>
	/// The bedding index wraps from 13 to 0 going right and from 0 to 13 going left, matching the
	/// 14 entries of PosteljineLeveli.
	/// </summary>
	public void PromeniPodDesno()
	{
		BrojTrenutnaPosteljina++;
		if(BrojTrenutnaPosteljina>13)
		{
			BrojTrenutnaPosteljina=0;
		}
		PrebaciSlikuPod(BrojTrenutnaPosteljina);
	}
	public void PromeniPodLevo()
	{
		BrojTrenutnaPosteljina--;
		if(BrojTrenutnaPosteljina<0)
		{
			BrojTrenutnaPosteljina=13;
		}
		PrebaciSlikuPod(BrojTrenutnaPosteljina);
	}
	/// <summary>
	/// The wall index wraps from 19 to 0 and from 0 to 19, matching the 20 entries of ZidoviLeveli.
	/// </summary>
	public void PromeniZidDesno()
	{
		
		BrojTrenutanZid++;
		if(BrojTrenutanZid>19)
		{
			BrojTrenutanZid=0;
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}
	public void PromeniZidLevo()
	{
		BrojTrenutanZid--;
		if(BrojTrenutanZid<0)
		{
			BrojTrenutanZid=19;
		}
		PrebaciSlikuZid(BrojTrenutanZid);
	}

	
	void IzaberiZid()
	{
		// This is the commit. OnEnable reads the saved key back.
		BrojIzabranZid=BrojTrenutanZid;
		PlayerPrefs.SetInt("SelektovanZidSpavaca",BrojIzabranZid);
	}
	void IzaberiPod()
	{
		BrojIzabranaPosteljina=BrojTrenutnaPosteljina;
		PlayerPrefs.SetInt("SelektovanaPosteljina",BrojIzabranaPosteljina);
	}
	void PrebaciSlikuZid(int broj)
	{
		
		// Loads a texture such as PaternZid7 from Resources. TilingXZid and TilingYZid need an
		// entry at every index 0..19.
		ZidMat.mainTexture = Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid"+broj.ToString()) as Texture2D;
		ZidMat.mainTextureScale = new Vector2(TilingXZid[broj],TilingYZid[broj]);
		// Asks Unity to unload assets that are no longer referenced, such as the texture just
		// replaced.
		Resources.UnloadUnusedAssets();
	}
	void PrebaciSlikuPod(int broj)
	{
		
		// The bed and the pillow get the same texture and the same tiling. The tiling arrays need
		// entries for indices 0..13.
		PosteljinaMat.mainTexture = Resources.Load("Posteljine/Posteljina"+broj.ToString()) as Texture2D;
		PosteljinaMat.mainTextureScale = new Vector2(TilingXPosteljina[broj],TilingYPosteljina[broj]);
		JastukMat.mainTexture = Resources.Load("Posteljine/Posteljina"+broj.ToString()) as Texture2D;
		JastukMat.mainTextureScale = new Vector2(TilingXPosteljina[broj],TilingYPosteljina[broj]);
		Resources.UnloadUnusedAssets();
	}
	
	public void VratiNaOdabrane()
	{
		PrebaciSlikuZid(BrojIzabranZid);
		BrojTrenutanZid = BrojIzabranZid;
		PrebaciSlikuPod(BrojIzabranaPosteljina);
		BrojTrenutnaPosteljina= BrojIzabranaPosteljina;
	}
	
	void PodesiTextLevel(int broj)
	{
		// The label is xmlParser.LevelText followed by the required level.
		ZakljucanoDoLevel.text=xmlParser.LevelText+" "+broj.ToString();
	}


	/// <summary>
	/// Button indices are 0 when the preview is already committed, 1 when it is unlocked and 2 when
	/// it is locked. For example, wall 9 needs level 6. At level 6, button 1 shows, and the first
	/// time the key "Zidovi9" is written and NewStuff appears. At level 5, button 2 shows with the
	/// level 6 label.
	/// </summary>
	public void ProveriDeo()
	{
		bool daLiJeNew=false;
		if(TrenutnoSelektovan==0)
		{
			if(BrojTrenutanZid==BrojIzabranZid)
			{
				Debug.Log("Selektovan");
				PromeniDugme(0);
			}
			else if(ZidoviLeveli[BrojTrenutanZid]<=(LevelKontroler.level))
			{
				Debug.Log("Dostupan");
				PromeniDugme(1);
				// Items that need only level 1 are never flagged. The stored string is never read,
				// only whether the key exists, so each item counts as new just once.
				if(ZidoviLeveli[BrojTrenutanZid]>1 && (!PlayerPrefs.HasKey("Zidovi"+BrojTrenutanZid.ToString())))
				{
					PlayerPrefs.SetString("Zidovi"+BrojTrenutanZid.ToString(), "aaa");
					daLiJeNew=true;
				}
			}
			else
			{ 
				PodesiTextLevel(ZidoviLeveli[BrojTrenutanZid]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
			}
		}
		else if(TrenutnoSelektovan==1)
		{
			if(BrojTrenutnaPosteljina==BrojIzabranaPosteljina)
			{
				Debug.Log("Selektovan");
				PromeniDugme(0);
			}
			else if(PosteljineLeveli[BrojTrenutnaPosteljina] <=(LevelKontroler.level))
			{
				Debug.Log("Dostupan");
				PromeniDugme(1);
				if(PosteljineLeveli[BrojTrenutnaPosteljina]>1 && (!PlayerPrefs.HasKey("Posteljine"+BrojTrenutnaPosteljina.ToString())))
				{
					PlayerPrefs.SetString("Posteljine"+BrojTrenutnaPosteljina.ToString(), "aaa");
					daLiJeNew=true;
				}
			}
			else
			{
				Debug.Log("Zakljucan");
				PodesiTextLevel(PosteljineLeveli[BrojTrenutnaPosteljina]);
				PromeniDugme(2);
			}
		}	
		
		// NewStuff is visible only after the call that first records an item, and it is hidden
		// again on the next check.
		if(daLiJeNew)
		{
			NewStuff.SetActive(true);
		}
		else
		{
			NewStuff.SetActive(false);
		}
		
	}
	public void PromeniDugme(int koji)
	{
		for(int i=0;i<3;i++)
		{
			// Every button's scale is reset to 1 before only the chosen one is shown.
			DugmiciSelect[i].transform.localScale = new Vector3(1,1,1);
			if(i==koji)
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
