using UnityEngine;
using System.Collections.Generic;

public class KontrolaPlatformi : MonoBehaviour {

	public GameObject[] Obicne;
	public GameObject[] Pomeranje;
	public GameObject[] Prekidaci;
	public GameObject[] Pojavljivanje;
	public GameObject[] Nestajuce;
	public GameObject[] KadSkocis;
	public GameObject[] Lazne;
	public GenerishiPomociIMonstere Pomoci;

	float Vrh;	//Visina poslednje postavljene platforme
	float Granica;	//Levi kraj ekrana

	//Lanac platformi koje se pojavljuju jedna po jedna: sledeca se pali tek kad kuce skoci na prethodnu
	List<Vector3> LanacPozicije = new List<Vector3>();
	List<GameObject[]> LanacVrste = new List<GameObject[]>();
	List<bool> CekaSledeca = new List<bool>();

	void Start () {
		Granica = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		Vrh = transform.position.y;
		Postavi(Obicne,transform.position);	//Prva je ispod kuceta
		Presao5Metra(Vrh);
	}

	public void Presao5Metra(float Visina){
		for(int i = 0; i < CekaSledeca.Count; i++){	//Lanac koji je kuce preskocilo (feder, raketa...) ne ceka skok
			if(CekaSledeca[i] && LanacPozicije[i].y < Visina + 5f){
				CekaSledeca[i] = false;
				if(LanacPozicije[i + 1].y > Camera.main.ScreenToWorldPoint(Vector3.zero).y + 2f)	//Ispod ekrana ne treba (kamera ce u ovom frejmu jos da se pomeri gore)
					PostaviKariku(i + 1);
			}
		}
		while(Vrh < Visina + 20f)
			PostaviRed();
	}

	void PostaviRed(){
		Vrh += Random.Range(1.3f,Mathf.Min(2.2f + Vrh/150f,3.5f));	//Sto vise, to je razmak veci
		float x = Random.Range(Granica + 0.6f,-Granica - 0.6f);
		Vector3 Pozicija = new Vector3(x,Vrh,0);
		int rez = Vrh < 10f ? 0 : Random.Range(0,100);	//Na pocetku samo obicne
		if(rez < 55){
			Postavi(Obicne,Pozicija);
			PostaviPomoc(Pozicija);
		}else if(rez < 65){
			Postavi(Prekidaci,Pozicija);
		}else if(rez < 72){
			Postavi(KadSkocis,Pozicija);
		}else if(rez < 80){
			GameObject Nestajuca = Postavi(Nestajuce,Pozicija);
			if(Nestajuca != null && Random.Range(0,2) == 0)	//Ova nestaje i sama, malo posto se pojavi na ekranu
				Nestajuca.GetComponentInChildren<NestajanjeSprite>().PotvrdiGashenje();
		}else if(rez < 87){
			Postavi(Obicne,Pozicija);
			Postavi(Lazne,new Vector3(x > 0 ? x - 2.4f : x + 2.4f,Vrh,0));	//Lazna pored prave
		}else if(rez < 94){
			PostaviLanac(Pojavljivanje);
		}else{
			PostaviLanac(Pomeranje);
		}
	}

	void PostaviPomoc(Vector3 Pozicija){
		if(Random.Range(0,5) > 0)
			Pomoci.PostaviNesto(Pozicija);
		else
			Pomoci.PostaviTacno(Random.Range(0,Pozicija.y < 30f ? 9 : 10),Pozicija);	//Monster (9) tek posle 30 metara
	}

	void PostaviLanac(GameObject[] Vrsta){
		int Prva = LanacPozicije.Count;
		int Broj = Random.Range(3,6);
		for(int i = 0; i < Broj; i++){
			if(i > 0)
				Vrh += Random.Range(1.5f,2.5f);
			LanacPozicije.Add(new Vector3(Random.Range(Granica + 0.6f,-Granica - 0.6f),Vrh,0));
			LanacVrste.Add(Vrsta);
			CekaSledeca.Add(i < Broj - 1);
		}
		PostaviKariku(Prva);
	}

	void PostaviKariku(int index){
		GameObject Platforma = Postavi(LanacVrste[index],LanacPozicije[index]);
		if(Platforma != null)
			Platforma.SendMessage("PostaviIndex",index);
	}

	public void SkocioNa(int index){
		if(CekaSledeca[index]){
			CekaSledeca[index] = false;
			PostaviKariku(index + 1);
		}
	}

	GameObject Postavi(GameObject[] Vrsta, Vector3 Pozicija){
		for(int i = 0; i < Vrsta.Length; i++){	//Uzimam prvu koja ne radi
			if(!Vrsta[i].activeSelf){
				Vrsta[i].transform.position = Pozicija;
				Vrsta[i].SetActive(true);
				return Vrsta[i];
			}
		}
		return null;
	}
}
