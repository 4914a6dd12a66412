/*
 * Runs a dress-up screen where the player browses glasses, skins and outfits and commits a choice.
 * Each category keeps a Trenutn index for the previewed item and an Izabran index for the chosen
 * one. Arrow and category clicks move the preview, and ProveriDeo compares it with the chosen
 * value and the level tables to show one of three action buttons. The unlocked button copies the
 * preview to the chosen value and writes all three to PlayerPrefs. Skins and outfits share one
 * material texture, so zadnjePromenioSkin records which of the two is shown.
 */
using UnityEngine;
using System.Collections;

public class dressUp : MonoBehaviour {
	
	public Transform DugmeDresss;
	public GameObject DugmiciGlavni;
	public GameObject NewStuff;
	public GameObject buyEkran;
	public GameObject[] DugmiciSelect;
	public GameObject[] BeliDugmici;
	public GameObject[] PlaviDugmici;
	public ZvuciSve ctrlZvuka;
	public GameObject[] Efekti;
	public LineRenderer[] Linije;
	public KontrolaMacke SkriptaMacka;
	public Transform[] Tacke;
	public GameObject[] Kape;
	public GameObject[] Naocare;
	public Material Odelo;
	private int BrojTrenutanSkin = 0;
	private int BrojTrenutnoOdelo = 0;
	private int BrojTrenutneNaocare = -1;
	private int BrojIzabranSkin = 0;
	private int BrojIzabranoOdelo = 0;
	private int BrojIzabraneNaocare = -1;
	public Camera HudCamera;
	private string rez = string.Empty;
	private bool jednom = true;
	private int TrenutnoSelektovan = 0;
	private bool promeniStajling = false;
	
	public GameObject DiamondEfekat;
	
	
	public TextMesh ZakljucanoDoLevel;
	
	
	/// <summary>
	/// Minimum LevelKontroler.level for each glasses index, read by ProveriDeo. Index -1 (no
	/// glasses) is handled before any lookup.
	/// </summary>
	private int[] NaocareLeveli = {1, // nema braojca
									1, // nema brojca
									1, // mala
									1, // ogromna
									2, // natural
									11, // trouble
									15, // computice
									20, // bang
									1, // drug
									28  // lines 
								};		
	/// <summary>
	/// Minimum level for each skin index 0 to 9, the same range the skin stepping methods cycle
	/// through. Index 9 also turns on DiamondEfekat.
	/// </summary>
	private int[] SkinoviLeveli = {1, // nista
									1, // browny
									1, // whiteny
									3, // steel
									1, // goldny
									11, // shadow
									18, // clounds
									24, // lava
									28, // diamond
									33  // 2d
								};
	/// <summary>
	/// Minimum level for each outfit index 0 to 9, matching the wrap at 10 and below 0 in the
	/// outfit stepping methods. For example, index 5 needs level 15.
	/// </summary>
	private int[] OdelaLeveli = {	1, // classic
									1, // casual
									1, // kragna
									2, // sakasta
									8, // burnished
									15, // tuxedo
									21, // anglus
									26, // aurel
									30, // party
									35  // fluffy
								};	
	
	/// <summary>
	/// Deactivating here fires OnDisable, so the screen stays hidden until something activates it.
	/// </summary>
	void Start () {
		Debug.Log("AAAAAAAAAAAAAAAAA START AAAAAAAAAAAAAAA");
		gameObject.SetActive(false);
	}
	
	void OnEnable () {
		Debug.Log("AAAAAAAAAAAAAAAAA OnEnable AAAAAAAAAAAAAAA");
		
		// A missing key defaults to "da", so with nothing saved the skin, not the outfit, is
		// treated as the worn texture.
		if(PlayerPrefs.GetString("zadnjePromenioSkin","da") == "da"){
			zadnjePromenioSkin = true;
		}else{
			zadnjePromenioSkin = false;
		}
		
		DugmeDresss.localScale = new Vector3(1f,1f,1f);
		
		DugmiciGlavni.SetActive(false);
		promeniStajling = false;
		KontrolaMacke.DaLiJeUDressUPSoba = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = false;
		
		// GetInt returns 0 for a missing key, so with nothing saved glasses index 0 is used rather
		// than -1.
		BrojTrenutanSkin = PlayerPrefs.GetInt("skin");
		BrojTrenutneNaocare = PlayerPrefs.GetInt("naocare");
		
		BrojIzabranSkin = PlayerPrefs.GetInt("skin");
		BrojIzabraneNaocare = PlayerPrefs.GetInt("naocare");
		
		BrojTrenutnoOdelo = PlayerPrefs.GetInt("odelo"); 
		BrojIzabranoOdelo = PlayerPrefs.GetInt("odelo");
		
		
		// Opens on tab 0, which also resets the previews to the chosen values and sets the action
		// button.
		Selektuj(0);
	}
	
	/// <summary>
	/// Drops any preview that was not chosen, then reapplies the look stored in PlayerPrefs.
	/// </summary>
	void OnDisable () {
		DugmiciGlavni.SetActive(true);
		KontrolaMacke.DaLiJeUDressUPSoba = false;
		VratiNaOdabrane();
		PodesiStajlingKonacan();
	}
	
	/// <summary>
	/// Highlights one of the three tabs. deo is expected to be 0, 1 or 2, since the loop covers
	/// only those.
	/// </summary>
	public void Selektuj(int deo){
		TrenutnoSelektovan = deo;
		//selektuj ima na indexu 0 naocare...
		for(int i = 0; i < 3; i++){
			if(i == deo){
				BeliDugmici[i].SetActive(false);
				PlaviDugmici[i].SetActive(true);
			}else{
				BeliDugmici[i].SetActive(true);
				PlaviDugmici[i].SetActive(false);
			}
		}
		// Because of this reset, a preview left in one tab is discarded when another tab opens.
		// Only the open tab's preview can differ from its chosen value.
		VratiNaOdabrane();
		ProveriDeo();
	}
	
	/// <summary>
	/// Shows only the chosen glasses, or none when the index is -1. Loads Textura or Outfit plus
	/// the chosen index into the shared material, depending on zadnjePromenioSkin. Then copies the
	/// chosen indices back into the preview ones.
	/// </summary>
	public void VratiNaOdabrane(){
		for(int i = 0; i < Naocare.Length; i++){
			if(i == BrojIzabraneNaocare){
				Naocare[i].SetActive(true);
			}else{
				Naocare[i].SetActive(false);
			}
		}
		
		if(zadnjePromenioSkin){
			Odelo.mainTexture =  Resources.Load("Odela/Textura"+BrojIzabranSkin.ToString()) as Texture;
		}else{
			Odelo.mainTexture =  Resources.Load("Odela/Outfit"+BrojIzabranoOdelo.ToString()) as Texture;
		}
		
		// The diamond effect shows only when skin 9 is the texture actually worn, not when an
		// outfit has replaced it.
		if(BrojIzabranSkin == 9 && zadnjePromenioSkin){
			DiamondEfekat.SetActive(true);
		}else{
			DiamondEfekat.SetActive(false);
		}
		
		BrojTrenutneNaocare = BrojIzabraneNaocare;
		BrojTrenutanSkin = BrojIzabranSkin;
		BrojTrenutnoOdelo = BrojIzabranoOdelo;
	}
	
	/// <summary>
	/// Forces action button 0, the one ProveriDeo uses for an item that is already chosen.
	/// </summary>
	public void PodesiDajeDugmeSelektovano(){
		PromeniDugme(0);
	}
	
	
	/// <summary>
	/// For example, an item needing level 11 shows xmlParser.LevelText followed by " 11".
	/// </summary>
	private void PodesiTextLevel(int broj){
		ZakljucanoDoLevel.text = xmlParser.LevelText + " " + broj;
	}
	
	/// <summary>
	/// True while the shared material shows a skin texture and false while it shows an outfit. It
	/// is persisted as "da" or "ne".
	/// </summary>
	bool zadnjePromenioSkin = true;
	/// <summary>
	/// Picks the action button for the open tab. Button 0 means the preview is the chosen item,
	/// button 1 means it is available (no glasses, or LevelKontroler.level reaches its table
	/// entry), and button 2 means it is locked, with the needed level shown.
	/// </summary>
	public void ProveriDeo(){
		bool daLiJeNew = false;

		if(TrenutnoSelektovan == 0){
			
			// naocare
			
			if(BrojTrenutneNaocare == BrojIzabraneNaocare){ // ako je isti
				Debug.Log("Selektovan");
				PromeniDugme(0);
			}else if(BrojTrenutneNaocare == -1){ // nema naocara
				PromeniDugme(1);	
			}else if(NaocareLeveli[BrojTrenutneNaocare] <= LevelKontroler.level){ // pogledaj da li je level dovoljan
				Debug.Log("Dostupan");
				PromeniDugme(1);
				// ako je level iznad 1 a nije otkljucano u odeljku jos onda da pokazuje new
				if(NaocareLeveli[BrojTrenutneNaocare] > 1 && !PlayerPrefs.HasKey( "Naocare"+BrojTrenutneNaocare.ToString()) ){
					// Only the key's presence matters. Because it is written the first time an
					// item is seen, NewStuff appears once per item; for example, glasses 5 at
					// level 11 writes "Naocare5".
					PlayerPrefs.SetString("Naocare"+BrojTrenutneNaocare.ToString(),"aaa");
					daLiJeNew = true;
				}
			}else{
				PodesiTextLevel(NaocareLeveli[BrojTrenutneNaocare]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
			}
			
		}else if(TrenutnoSelektovan == 1){
			//skin
			
			if(BrojTrenutanSkin == 9){
				DiamondEfekat.SetActive(true);
			}else{
				DiamondEfekat.SetActive(false);
			}
			
			// A skin counts as selected only while it is also the worn texture. If an outfit is
			// worn, the chosen skin shows as available so it can be applied again.
			if(BrojTrenutanSkin == BrojIzabranSkin && zadnjePromenioSkin){ // ako je isti
				Debug.Log("Selektovan");
				PromeniDugme(0);
			}else if(SkinoviLeveli[BrojTrenutanSkin] <= LevelKontroler.level){ // pogledaj da li je level dovoljan
				Debug.Log("Dostupan");
				PromeniDugme(1);
				// ako je level iznad 1 a nije otkljucano u odeljku jos onda da pokazuje new
				if(SkinoviLeveli[BrojTrenutanSkin] > 1 && !PlayerPrefs.HasKey( "Skinovi"+BrojTrenutanSkin.ToString()) ){
					PlayerPrefs.SetString("Skinovi"+BrojTrenutanSkin.ToString(),"aaa");
					daLiJeNew = true;
				}
			}else{
				PodesiTextLevel(SkinoviLeveli[BrojTrenutanSkin]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
			}
			
		}else if(TrenutnoSelektovan == 2){
			//odelo
			if(BrojTrenutnoOdelo == BrojIzabranoOdelo && !zadnjePromenioSkin){ // ako je isti
				Debug.Log("Selektovan");
				PromeniDugme(0);
			}else if(OdelaLeveli[BrojTrenutnoOdelo] <= LevelKontroler.level){ // pogledaj da li je level dovoljan
				Debug.Log("Dostupan");
				PromeniDugme(1);
				// ako je level iznad 1 a nije otkljucano u odeljku jos onda da pokazuje new
				if(OdelaLeveli[BrojTrenutnoOdelo] > 1 && !PlayerPrefs.HasKey( "Odela"+BrojTrenutnoOdelo.ToString()) ){
					PlayerPrefs.SetString("Odela"+BrojTrenutnoOdelo.ToString(),"aaa");
					daLiJeNew = true;
				}
			}else{
				PodesiTextLevel(OdelaLeveli[BrojTrenutnoOdelo]);
				Debug.Log("Zakljucan");
				PromeniDugme(2);
			}
			
		}
		
		// NewStuff is hidden again on the next check unless that check also finds an item seen for
		// the first time.
		if(daLiJeNew){
			NewStuff.SetActive(true);
		}else{
			NewStuff.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Shows exactly one of the three DugmiciSelect buttons and resets all their scales to 1.
	/// </summary>
	public void PromeniDugme(int koji){
		for(int i = 0; i < 3; i++){
			DugmiciSelect[i].transform.localScale = new Vector3(1f,1f,1f);
			if(i == koji){
				DugmiciSelect[i].SetActive(true);
			}else{
				DugmiciSelect[i].SetActive(false);
			}
		}
	}
	
	
	void Update () {
		// Pins each line's first point to its matching Tacke transform every frame, so Tacke needs
		// at least as many entries as Linije.
		for(int i=0; i < Linije.Length; i++){
			Linije[i].SetPosition(0,Tacke[i].position);
		}
		// The name under the press is kept in rez. The action runs on release only if the same
		// object is still under the pointer, so moving off a button cancels it.
		if(Input.GetMouseButtonDown(0)){		
			rez = RaycastFunct(Input.mousePosition);
			if(rez.Contains("Duggme"))
				AnimateButton(GameObject.Find(rez),1);
		}
		else if(Input.GetMouseButtonUp(0)){
			if(rez.Contains("Duggme")){
				string rez2 = RaycastFunct(Input.mousePosition);
				if(rez == rez2 ){
					if(rez2 == "NaocareDuggme"){	
						// Clicking the open tab's own button steps forward. Clicking another tab's
						// button first switches tabs, which discards the old preview, and then
						// steps forward.
						if(TrenutnoSelektovan == 0){
							PromeniNaocare();
							ProveriDeo();
						}else{
							Selektuj(0);
							PromeniNaocare();
							ProveriDeo();
						}
					}else if(rez2 == "SkinDuggme"){
						if(TrenutnoSelektovan == 1){
							PromeniSkin();
							ProveriDeo();
						}else{
							Selektuj(1);
							PromeniSkin();
							ProveriDeo();
						}
					}else if(rez2 == "OutfitDuggme"){
						if(TrenutnoSelektovan == 2){
							PromeniOdelo();
							ProveriDeo();
						}else{
							Selektuj(2);
							PromeniOdelo();
							ProveriDeo();
						}
					}else if(rez2 == "StrelicaLevoDuggme"){
						PromeniLevo();
						ProveriDeo();
					}else if(rez2 == "StrelicaDesnoDuggme"){
						PromeniDesno();
						ProveriDeo();
					}else if(rez2 == "SveSelektovanoDuggme"){
						// radi nista
					}else if(rez2 == "OtkljucanoDuggme"){
						// IzaberiDeo commits the preview, so ProveriDeo now shows button 0. All
						// three preview values are saved; the other two equal their chosen values
						// because OnEnable and Selektuj reset them.
						IzaberiDeo();
						ProveriDeo();
						
						PlayerPrefs.SetInt("skin",BrojTrenutanSkin);
						PlayerPrefs.SetInt("naocare",BrojTrenutneNaocare);
						PlayerPrefs.SetInt("odelo",BrojTrenutnoOdelo);
						
					}else if(rez2 == "ZakljucanoDuggme"){
						// Clicking a locked item only plays a sound.
						int broj = 43;
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",broj);
					}else if(rez2 == "CloseDuggme"){
						int broj = 0;
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",broj);
						// Brings the main buttons back before asking Glavni to return to the
						// previous screen.
						DugmiciGlavni.SetActive(true);
						GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the look from the saved PlayerPrefs indices rather than the fields.
	/// zadnjePromenioSkin decides whether the outfit or the skin texture is loaded.
	/// </summary>
	private void PodesiStajlingKonacan(){
		int naocare = PlayerPrefs.GetInt("naocare");
		int odelo = PlayerPrefs.GetInt("odelo");
		int skin = PlayerPrefs.GetInt("skin");
		
		if(!zadnjePromenioSkin){
			Odelo.mainTexture =  Resources.Load("Odela/Outfit"+odelo.ToString()) as Texture;
		}else{
			Odelo.mainTexture =  Resources.Load("Odela/Textura"+skin.ToString()) as Texture;
		}
		for(int i = 0; i < Naocare.Length; i++){
			if(i == naocare){
				Naocare[i].SetActive(true);
			}else{
				Naocare[i].SetActive(false);
			}
		}
	}
	
	
	public void PromeniLevo(){
		if(TrenutnoSelektovan == 0){ // naocare
			PromeniNaocareUnazad();
		}else if(TrenutnoSelektovan == 1){ //skin
			PromeniSkinUnazad();
		}else if(TrenutnoSelektovan == 2){ // odelo
			PromeniOdeloUnazad();
		}
	}
	public void PromeniDesno(){
		if(TrenutnoSelektovan == 0){ // naocare
			PromeniNaocare();
		}else if(TrenutnoSelektovan == 1){ // skin
			PromeniSkin();
		}else if(TrenutnoSelektovan == 2){ // odelo
			PromeniOdelo();
		}
	}
	
	
	/// <summary>
	/// Plays sound 0 and commits the open tab's preview. Committing a skin or an outfit also
	/// switches which of the two the shared material shows and stores that as "da" or "ne".
	/// </summary>
	public void IzaberiDeo(){
		int broj = 0;
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",broj);
		if(TrenutnoSelektovan == 0){ // naocare
			BrojIzabraneNaocare = BrojTrenutneNaocare;
		}else if(TrenutnoSelektovan == 1){ // skin
			BrojIzabranSkin = BrojTrenutanSkin;
			zadnjePromenioSkin = true;
			PlayerPrefs.SetString("zadnjePromenioSkin","da");
		}else if(TrenutnoSelektovan == 2){
			BrojIzabranoOdelo = BrojTrenutnoOdelo;
			zadnjePromenioSkin = false;
			PlayerPrefs.SetString("zadnjePromenioSkin","ne");
		}
	}
	/// <summary>
	/// Steps the previewed outfit forward, loads its texture and hides the diamond effect. It then
	/// flags the change for KontrolaMacke, plays animation 18 and starts the tutorial coroutine.
	/// </summary>
	public void PromeniOdelo(){
		Debug.Log("odelo napred");
		ctrlZvuka.PustiZvuk(1);
		Efekti[1].SetActive(true);
		DiamondEfekat.SetActive(false);
		BrojTrenutnoOdelo = BrojTrenutnoOdelo + 1;
		// Indices run 0 to 9, so 9 + 1 = 10 wraps to 0.
		if(BrojTrenutnoOdelo == 10){
			BrojTrenutnoOdelo = 0;
		}
		
		Odelo.mainTexture =  Resources.Load("Odela/Outfit"+BrojTrenutnoOdelo.ToString()) as Texture;
		
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}
	public void PromeniOdeloUnazad(){
		Debug.Log("odelo nazad");
		ctrlZvuka.PustiZvuk(1);
		Efekti[1].SetActive(true);
		DiamondEfekat.SetActive(false);
		BrojTrenutnoOdelo = BrojTrenutnoOdelo - 1;
		// 0 - 1 = -1 wraps to 9.
		if(BrojTrenutnoOdelo < 0){
			BrojTrenutnoOdelo = 9;
		}
		
		Odelo.mainTexture =  Resources.Load("Odela/Outfit"+BrojTrenutnoOdelo.ToString()) as Texture;
		
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}
	
	/// <summary>
	/// Works like the outfit stepping but for skins, and leaves DiamondEfekat alone. When tab 1 is
	/// open, ProveriDeo afterwards sets the effect from the new skin.
	/// </summary>
	public void PromeniSkinUnazad(){
		ctrlZvuka.PustiZvuk(1);
		Efekti[1].SetActive(true);
		BrojTrenutanSkin = BrojTrenutanSkin - 1;
		if(BrojTrenutanSkin < 0){
			BrojTrenutanSkin = 9;
		}
		
		Odelo.mainTexture =  Resources.Load("Odela/Textura"+BrojTrenutanSkin.ToString()) as Texture;
		
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}	
	public void PromeniSkin(){
		ctrlZvuka.PustiZvuk(1);
		Efekti[1].SetActive(true);
		BrojTrenutanSkin = BrojTrenutanSkin + 1;
		if(BrojTrenutanSkin == 10){
			BrojTrenutanSkin = 0;
		}
		
		Odelo.mainTexture =  Resources.Load("Odela/Textura"+BrojTrenutanSkin.ToString()) as Texture;
		
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}
	
	public void PromeniNaocareUnazad(){
		ctrlZvuka.PustiZvuk(1);
		Efekti[0].SetActive(true);
		
		BrojTrenutneNaocare--;
		// Glasses run from -1 (none) to Length-1, so stepping back from -1 reaches -2 and wraps to
		// the last. With 10 glasses, -1 becomes 9.
		if(BrojTrenutneNaocare == -2){
			BrojTrenutneNaocare = Naocare.Length - 1;
			Naocare[0].SetActive(false);
		}
		for(int i = 0; i < Naocare.Length; i++){
			if(i == BrojTrenutneNaocare){
				Naocare[i].SetActive(true);
			}else{
				Naocare[i].SetActive(false);
			}
		}
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}
	public void PromeniNaocare(){
		ctrlZvuka.PustiZvuk(1);
		Efekti[0].SetActive(true);
		
		BrojTrenutneNaocare = BrojTrenutneNaocare + 1;
		// Stepping past the last glasses goes to -1, where the loop below hides all of them.
		if(BrojTrenutneNaocare >= Naocare.Length){
			BrojTrenutneNaocare = -1;
			Naocare[Naocare.Length-1].SetActive(false);
		}
		for(int i = 0; i < Naocare.Length; i++){
			if(i == BrojTrenutneNaocare){
				Naocare[i].SetActive(true);
			}else{
				Naocare[i].SetActive(false);
			}
		}
		promeniStajling = true;
		KontrolaMacke.DaLiJePromenioJednuKombinaciju = true;
		SkriptaMacka.PremiumAnimacije(18);
		StartCoroutine("TerajDaljeTutorijal");
	}
	
	/// <summary>
	/// Waits 2 seconds, then sends ProveriTutorijal to Glavni once for the component's lifetime.
	/// jednom is never set back to true, so coroutines started by later changes do nothing.
	/// </summary>
	IEnumerator TerajDaljeTutorijal(){
		yield return new WaitForSeconds(2f);
		if(jednom){
			jednom = false;
			int broj = 0;
			GameObject.Find("Glavni").SendMessage("ProveriTutorijal",broj);
		}
	}

	
	/// <summary>
	/// Only Onoff 1 has an effect: it plays click_Button at double speed on objects whose name
	/// contains "Duggme".
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff){		
		if(Onoff == 1){		
			if(btn.name.Contains("Duggme")){
				btn.GetComponent<Animation>()["click_Button"].speed = 2f;
				btn.GetComponent<Animation>().Play("click_Button");
			}
		}
	}	
	
	/// <summary>
	/// Casts from HudCamera through the pointer position, up to 30 units. Returns the hit
	/// transform's name, or string.Empty when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
