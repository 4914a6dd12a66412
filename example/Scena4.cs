// Scene 4 (Watch Out): the first-play hints, then each round a big and a small figure (Delovi: VelikiLevo,
// MaliLevo, VelikiDesno, MaliDesno) walk at each other from the sides; a tap on a side makes that figure jump
// (clip Skok, ending in ZavrshioSkok.Hop); the small one is hit (TriggerMali) if they meet on the ground.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena4
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
			MiniIgre mi = MiniIgre.Gradi(2);
			GameObject kontrola = Novi("Kontrola", null, false);
			KontrolaWatchOut k = Skripta<KontrolaWatchOut>(kontrola);
			k.GameOver = Izvor(kontrola, "gameOver");
			k.Jump = Izvor(kontrola, "skok");
			k.PrvaPozadina = Novi("PrvaPozadina");
			k.DrugaPozadina = Novi("DrugaPozadina", null, false);
			k.Belo = Novi("Belo", k.PrvaPozadina).AddComponent<SpriteRenderer>();
			k.Sivo = Novi("Sivo", k.PrvaPozadina).AddComponent<SpriteRenderer>();
			k.Belo2 = Novi("Belo2", k.DrugaPozadina).AddComponent<SpriteRenderer>();
			k.Sivo2 = Novi("Sivo2", k.DrugaPozadina).AddComponent<SpriteRenderer>();
			k.Boje = new[] { Color.white, Color.yellow, Color.cyan, Color.green, Color.magenta, Color.red, Color.blue, Color.black };
			k.Brojka = Tekst("Brojka", mi.Hud);
			k.Levo = Novi("Levo").transform;
			k.Desno = Novi("Desno").transform;
			k.KrajEkran = mi.Kraj;
			k.ScoreText = mi.Skor;
			k.HighscoreText = mi.Najbolji;
			k.PauzaEkran = mi.Pauza;
			k.HUD = mi.Hud;
			k.Levo.position = k.Desno.position = new Vector3(0, -1.5f, 0);
			GameObject efekat = Novi("Udarac", null, false), pusti = Novi("PustiEfekat");
			Novi("Eksplozija", pusti, false);
			Skripta<PustiEfekat>(pusti);
			// before the first round the scene shows the big one on the left, the small one on the right
			k.Delovi = new[] { Figura("VelikiLevo", k.Levo, -2.55f, 1.4f, null), Figura("MaliLevo", k.Levo, -2.55f, 0.6f, efekat),
				Figura("VelikiDesno", k.Desno, 2.55f, 1.4f, null), Figura("MaliDesno", k.Desno, 2.55f, 0.6f, efekat) };
			k.Delovi[1].SetActive(false);
			k.Delovi[2].SetActive(false);

			GameObject objasnjenje = Novi("Objasnjenje");
			ObjasnjenjeWatch o = Skripta<ObjasnjenjeWatch>(objasnjenje);
			o.Sredina = Novi("Sredina", objasnjenje);
			o.Desno = Novi("DesnoUputstvo", objasnjenje, false);
			o.Levo = Novi("LevoUputstvo", objasnjenje, false);
			o.Tap = Novi("Tap", objasnjenje, false);
			o.Kontrola = kontrola;

			XMLWatchOut xml = Skripta<XMLWatchOut>(Novi("XMLWatchOut"));
			xml.Tekstovi = new[] { mi.Natpisi[0], mi.Natpisi[1], mi.Natpisi[2], mi.Natpisi[3],
				Tekst("SredinaTekst", o.Sredina), Tekst("DesnoTekst", o.Desno), Tekst("LevoTekst", o.Levo), Tekst("TapTekst", o.Tap) };
			Popuni(xml);
		}

		// a figure on its side's walker: a trigger box; the small one carries a kinematic body and TriggerMali;
		// the jump lifts it 2.2 over 0.9 s and ends in Hop
		static GameObject Figura(string ime, Transform strana, float x, float visina, GameObject efekat)
		{
			GameObject f = Novi(ime, strana.gameObject);
			f.transform.localPosition = new Vector3(x, 0, 0);
			MiniIgre.Okidac(f, visina * 0.7f, visina);
			if (efekat != null)
			{
				f.AddComponent<Rigidbody>().isKinematic = true;
				TriggerMali t = Skripta<TriggerMali>(f);
				t.Efekat = efekat;
				t.Sprajt = Novi(ime + "Sprajt", f);
			}
			AnimationClip skok = new AnimationClip { length = 0.9f, Kretanje = s => new Vector3(x, 2.2f * 4 * s * (0.9f - s) / 0.81f, 0) };
			skok.AddEvent(new AnimationEvent { time = 0.9f, functionName = "Hop" });
			f.AddComponent<Animation>().AddClip(skok, "Skok");
			Skripta<ZavrshioSkok>(f);
			return f;
		}
	}
}
