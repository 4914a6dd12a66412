/*
 * Picks a pickup or monster for a given position and hands that position, raised by a per-kind
 * height offset, to the matching holder's NamestiNaPoziciji. PostaviNesto draws one random number
 * whose range grows with height and maps low values to a kind. PostaviTacno instead takes a kind
 * number, and places that kind only when a draw scaled by height falls under the kind's own
 * threshold.
 */
using UnityEngine;

public class GenerishiPomociIMonstere : MonoBehaviour {

	public SveKoske KoskeHolder;
	public RaketeSve RaketeHolder1;
	public FederiSve FederiHolder1;
	public TrampolineSve TrampolineHolder1;
	public EliseSve EliseHolder1;
	public MagnetiSve MagnetiHolder1;
	public StitoviSve StitoviHolder1;
	public DupliPoeniSve DupliHolder1;
	public MonsteriSve MonsteriHolder1;

	int tema, pudla;


	void Start () {
	}

	public void PostaviNesto(Vector3 Pozicija){
		// The draw's upper bound rises with y, from 200 below y 100 to 1300 at y 1500 and above,
		// so the fixed bands below cover a shrinking share of the draw higher up.
		int rez = 0;
		if(Pozicija.y <100.0f){
			rez = Random.Range(0,200);	
		}else if(Pozicija.y <200.0f){
			rez = Random.Range(0,250);
		}else if(Pozicija.y <400.0f){
			rez = Random.Range(0,300);
		}else if(Pozicija.y <600.0f){
			rez = Random.Range(0,450);
		}else if(Pozicija.y <800.0f){
			rez = Random.Range(0,600);
		}else if(Pozicija.y <1000.0f){
			rez = Random.Range(0,750);
		}else if(Pozicija.y <1100.0f){
			rez = Random.Range(0,850);
		}else if(Pozicija.y <1300.0f){
			rez = Random.Range(0,900);
		}else if(Pozicija.y <1500.0f){
			rez = Random.Range(0,1000);
		}else{
			rez = Random.Range(0,1300);
		}		
		// The bands add up: 0-29 and 68-449 go to PostaviKosku, 30-39 to PostaviFeder, 40-47 to
		// PostaviElisu, 48-51 to PostaviTrampolinu, 52-57 to PostaviRaketu, 58-60 to PostaviDupli,
		// 61-64 to PostaviMagnet and 65-67 to PostaviMega, and 450 and up places nothing. At y 50
		// the draw is under 200, so every call places something; at y 1600 only 450 of 1300 values
		// do.
		if(rez<30)
			PostaviKosku(Pozicija);
		else if(rez<40)
			PostaviFeder(Pozicija);
		else if(rez<48)
			PostaviElisu(Pozicija);
		else if(rez<52)
			PostaviTrampolinu(Pozicija);
		else if(rez < 58)
			PostaviRaketu(Pozicija);
		else if(rez < 61)
			PostaviDupli(Pozicija);
		else if(rez < 65)
			PostaviMagnet(Pozicija);
		else if(rez < 68)
			PostaviMega(Pozicija);
		else if(rez < 450)
			PostaviKosku(Pozicija);
	}

	/// <summary>
	/// Places the kind numbered broj, from 0 to 9, only if the draw falls under that kind's
	/// threshold; any other broj places nothing.
	/// </summary>
	public void PostaviTacnoProcenat(int broj,Vector3 Pozicija){
		int rez = 0;
		if(Pozicija.y <100.0f){
			rez = Random.Range(0,10);	
		}else if(Pozicija.y <200.0f){
			rez = Random.Range(0,15);
		}else if(Pozicija.y <400.0f){
			rez = Random.Range(0,20);
		}else if(Pozicija.y <600.0f){
			rez = Random.Range(0,30);
		}else if(Pozicija.y <800.0f){
			rez = Random.Range(0,40);
		}else if(Pozicija.y <1000.0f){
			rez = Random.Range(0,50);
		}else if(Pozicija.y <1100.0f){
			rez = Random.Range(0,60);
		}else{
			rez = Random.Range(0,80);
		}

		// The thresholds stay fixed while the bound grows, so chances fall with height: broj 1
		// always places below y 200, where the draw is under 15, but places only 25 times in 80 at
		// y 1100 and above.
		if(broj == 0 && rez<60){
			PostaviKosku(Pozicija);
		}else if(broj == 1 && rez<25){
			PostaviFeder(Pozicija);
		}else if(broj == 2 && rez <5){
			PostaviTrampolinu(Pozicija);
		}else if(broj == 3 && rez <3){
			PostaviElisu(Pozicija);
		}else if(broj == 4 && rez < 2){ 
			PostaviMega(Pozicija);
		}else if(broj == 5 && rez < 5){
			PostaviRaketu(Pozicija);
		}else if(broj == 6 && rez < 5){
			PostaviMagnet(Pozicija);
		}else if(broj == 7 && rez < 2){
			PostaviDupli(Pozicija);
		}else if(broj == 8 && rez < 25)	{
			PostaviStit(Pozicija);
		}else if(broj == 9 && rez < 25){
			PostaviMonstera(Pozicija);
		}
	}

	/// <summary>
	/// Forwards to PostaviTacnoProcenat, so placing by kind still depends on the height-scaled
	/// chance.
	/// </summary>
	public void PostaviTacno(int broj, Vector3 Pozicija){
		PostaviTacnoProcenat(broj,Pozicija);
	}

	void PostaviKosku(Vector3 Pozicija){
	}

	void PostaviMega(Vector3 Pozicija){
	}
	
	void PostaviRaketu(Vector3 Pozicija){
		// Each placer lifts y by its own offset before the holder moves its first inactive child
		// there.
		RaketeHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.367f,Pozicija.z));
	}
	
	public void PostaviFeder(Vector3 Pozicija){
		FederiHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.2f,Pozicija.z));
	}
	
	void PostaviTrampolinu(Vector3 Pozicija){
		TrampolineHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.172f,Pozicija.z));
	}
	void PostaviElisu(Vector3 Pozicija){
		EliseHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.3f,Pozicija.z));
	}
	void PostaviMagnet(Vector3 Pozicija){
	}

	void PostaviStit(Vector3 Pozicija){
		StitoviHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.3f,Pozicija.z));
	}
	
	void PostaviDupli(Vector3 Pozicija){
		DupliHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.3f,Pozicija.z));
	}

	public void PostaviMonstera(Vector3 Pozicija){
		MonsteriHolder1.NamestiNaPoziciji(new Vector3(Pozicija.x,Pozicija.y+0.563f,Pozicija.z));
	}
}
