// Scene 2 (Flappy): the monkey flies right, a tap flaps it up; ten posts with a gap (Prolaz: passing scores and
// takes its candy) and trigger pipes and water below (Impact) lie ahead; the camera, with the HUD and the screens, follows.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena2
	{
		public static void Gradi()
		{
			Camera kamera = Kamera("Main Camera", "MainCamera");
			GameObject ptica = Novi("Ptica");
			ptica.AddComponent<Rigidbody>().isKinematic = true;
			BoxCollider telo = ptica.AddComponent<BoxCollider>();
			telo.size = new Vector3(0.6f, 0.5f, 1);
			Skripta<kameraPomeraj>(kamera.gameObject).igrac = ptica.transform;

			GameObject kontrola = Novi("Kontrola");   // before the pause screen: Escape there resumes, and Kontrola sees it open
			MiniIgre mi = MiniIgre.Gradi(0, kamera.gameObject);
			GameObject objasnjenje = Novi("Objashnjenje", kamera.gameObject);
			GameObject voda = Novi("Voda", kamera.gameObject);
			voda.transform.position = new Vector3(0, -5.5f, 0);
			MiniIgre.Okidac(voda, 20, 1);
			Skripta<Impact>(voda);

			GameObject[] bandere = new GameObject[10], bombone = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				bandere[i] = Novi("Bandera" + i);
				bandere[i].transform.position = new Vector3(9.5f + 3.5f * i, 1, 0);
				foreach (float y in new[] { 6.6f, -6.6f })
				{
					GameObject cev = Novi(y > 0 ? "Gore" : "Dole", bandere[i]);
					cev.transform.localPosition = new Vector3(0, y, 0);
					MiniIgre.Okidac(cev, 1, 10);
					Skripta<Impact>(cev);
				}
				GameObject prolaz = Novi("Prolaz", bandere[i]);
				MiniIgre.Okidac(prolaz, 0.3f, 3.2f);
				bombone[i] = Novi("Bombona", bandere[i]);
				Skripta<CollTrigger>(prolaz).Dete = bombone[i];
			}

			Kontrola k = Skripta<Kontrola>(kontrola);
			k.voda = voda;
			k.KlikZvuk = Izvor(kontrola, "klik");
			k.GameOverZvuk = Izvor(kontrola, "gameOver");
			k.BonusZvuk = Izvor(kontrola, "bonus");
			k.KameraSve = kamera.transform;
			k.Pozadina = Novi("Pozadina").AddComponent<Animator>();
			k.Pozadina2 = Novi("Pozadina2").AddComponent<Animator>();
			k.MajmunSlika = Novi("MajmunSlika", ptica);
			k.MajmunCol = telo;
			k.KrajEkran = mi.Kraj;
			k.Bandere = bandere;
			k.Bombone = bombone;
			k.Ptica = ptica;
			k.Broj = Tekst("Broj", mi.Hud);
			k.ScoreText = mi.Skor;
			k.HighScoreText = mi.Najbolji;
			k.PauzaMeni = mi.Pauza;
			k.HUD = mi.Hud;
			k.Objashnjenje = objasnjenje;

			XMLMini xml = Skripta<XMLMini>(Novi("XMLMini"));
			xml.Tekstovi = new[] { mi.Natpisi[0], mi.Natpisi[1], mi.Natpisi[2], mi.Natpisi[3], Tekst("TapTekst", objasnjenje) };
			Popuni(xml);
			MiniIgre.Ach();
		}
	}
}
