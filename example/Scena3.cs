// Scene 3 (Food Drop): the instructions and the 3-2-1 count, then fruit falls in five lanes (clips VockaNaDole0-4);
// the monkey at the bottom follows the finger and eats what it meets, the ground below takes what it misses.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena3
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
			GameObject kontrola = Novi("Kontrola", null, false);   // before the pause screen: Escape there resumes, and KontrolaVocke sees it open
			MiniIgre mi = MiniIgre.Gradi(1);
			TextMesh promasaji = Tekst("PromashajiText", mi.Hud);

			GameObject vocke = Novi("Vocke");
			Transform ok = Novi("OkVocke", vocke).transform, ok2 = Novi("OkVocke2", vocke).transform;
			Transform pokvarene = Novi("PokvareneVocke", vocke).transform, pokvarene2 = Novi("PokvareneVocke2", vocke).transform;
			for (int i = 0; i < 12; i++) Vocka("Vocka" + i, ok);
			for (int i = 0; i < 8; i++) Vocka("Pokvarena" + i, pokvarene);

			GameObject majmun = Novi("Majmun");
			majmun.transform.position = new Vector3(0, -3.6f, 0);
			MiniIgre.Okidac(majmun, 1, 0.6f);
			GameObject otvorena = Novi("Otvorena", majmun, false), zatvorena = Novi("Zatvorena", majmun);
			GameObject pod = Novi("Pod");
			pod.transform.position = new Vector3(0, -5.5f, 0);
			MiniIgre.Okidac(pod, 20, 1);
			foreach (GameObject g in new[] { majmun, pod })
			{
				ImpactVocke iv = Skripta<ImpactVocke>(g);
				iv.Majmun = g == majmun;
				iv.PojeoZvuk = Izvor(g, "pojeo");
				iv.UmroZvuk = Izvor(g, "umro");
				iv.HUD = mi.Hud;
				iv.Vocke = vocke;
				iv.Kontrola = kontrola;
				iv.ZadnjiEkran = mi.Kraj;
				iv.OkVockeHolder = ok;
				iv.PokvareneVockeHolder = pokvarene;
				iv.PromashajiText = promasaji;
				iv.Otvorena = otvorena;
				iv.Zatvorena = zatvorena;
				iv.ScoreText = mi.Skor;
				iv.HighScoreText = mi.Najbolji;
			}

			KontrolaVocke kv = Skripta<KontrolaVocke>(kontrola);
			kv.KrajEkranGame = mi.Kraj;
			kv.Hud = mi.Hud;
			kv.PauseMeni = mi.Pauza;
			kv.Majmun = majmun.transform;
			kv.OkVockeHolder = ok;
			kv.OkVockeHolder2 = ok2;
			kv.PokvareneVockeHolder = pokvarene;
			kv.PokvareneVockeHolder2 = pokvarene2;

			GameObject uputstvo = Novi("Uputstvo");
			UputstvoDrop u = Skripta<UputstvoDrop>(uputstvo);
			u.SecZvuk = Izvor(uputstvo, "sekunda");
			u.StartZvuk = Izvor(uputstvo, "start");
			u.Odbrojavanje = Tekst("Odbrojavanje", uputstvo);
			Animacija(u.Odbrojavanje.gameObject, "ScaleCount");
			u.KontrolaGame = kontrola;
			u.ObjasnjenjeSve = Novi("ObjasnjenjeSve", uputstvo);

			XMLFood xml = Skripta<XMLFood>(Novi("XMLFood"));
			xml.Tekstovi = new[] { mi.Natpisi[0], mi.Natpisi[1], mi.Natpisi[2], mi.Natpisi[3], Tekst("UputstvoTekst", u.ObjasnjenjeSve) };
			Popuni(xml);
			MiniIgre.Ach();
		}

		// a fruit: a trigger on a kinematic body; VockaAktivirana plays one of the five falls when it is thrown
		static void Vocka(string ime, Transform drzac)
		{
			GameObject v = Novi(ime, drzac.gameObject, false);
			MiniIgre.Okidac(v, 0.6f, 0.6f);
			v.AddComponent<Rigidbody>().isKinematic = true;
			Animation a = v.AddComponent<Animation>();
			for (int k = 0; k < 5; k++)
			{
				float x = -2.4f + 1.2f * k;
				a.AddClip(new AnimationClip { length = 2.5f, Kretanje = t => new Vector3(x, 5.5f - 2 * t - 1.5f * t * t, 0) }, "VockaNaDole" + k);
			}
			Skripta<VockaAktivirana>(v);
		}
	}
}
