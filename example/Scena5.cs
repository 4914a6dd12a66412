// Scene 5 (Spikes): the pet flies between two walls; a wall bounce scores and sets spikes on the other wall,
// a spike (or the top or bottom) ends the game. The screen spans x -3..3, y -5..5.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena5
	{
		/// <summary>
		/// Spike slots per wall. Bodlje places them at y = -3.375 + 0.75i, so i = 0 gives -3.375
		/// and i = 9 gives 3.375, centred on the walls, which span -4 to 4.
		/// </summary>
		public const int MestaNaZidu = 10;

		public static void Gradi()
		{
			Camera kamera = Kamera("Main Camera", "MainCamera");
			menjanjePozadineKamere pozadina = Skripta<menjanjePozadineKamere>(kamera.gameObject);
			pozadina.kamera = kamera;
			// Each Boje call builds a fresh array. The camera starts on entry 0, which is (0.2,
			// 0.2, 0.8).
			pozadina.boja = Boje();
			kamera.backgroundColor = pozadina.boja[0];

			// the walls (scored by name), the top and bottom spikes, the holder of the wall spikes
			Telo("levo", null, new Vector3(-2.6f, 0, 0), new Vector3(0.4f, 8, 1), "ostaleprepreke");
			Telo("desno", null, new Vector3(2.6f, 0, 0), new Vector3(0.4f, 8, 1), "ostaleprepreke");
			// The top bar covers y from 3.9 to 4.5, overlapping the walls' ends at 4.
			Telo("Gore", null, new Vector3(0, 4.2f, 0), new Vector3(6, 0.6f, 1), "gore");
			Telo("Dole", null, new Vector3(0, -4.2f, 0), new Vector3(6, 0.6f, 1), "dole");
			GameObject prepreke = Novi("Prepreke");
			KontrolaPrepreka drzac = Skripta<KontrolaPrepreka>(prepreke);
			// At x = 2.2 with width 0.4, a spike spans 2.0 to 2.4, flush with the right wall's
			// inner face at 2.4. The left wall mirrors this.
			drzac.PreprekeLevo = Bodlje("PreprekeLevo", prepreke, -2.2f);
			drzac.PreprekeDesno = Bodlje("PreprekeDesno", prepreke, 2.2f);
			// The obstacles get their own copy of the same 25 colours.
			Skripta<menjanjePozadinePrepreka>(prepreke).boja = Boje();

			// HUD, explanation, end screen
			GameObject progres = Novi("Progres", null, false);
			GameObject objasnjenje = Novi("Objashnjenje");
			TextMesh izbegni = Tekst("ObjashnjenjeSpikes", objasnjenje), tapni = Tekst("ObjashnjenjeTap", objasnjenje);
			GameObject kraj = Novi("KrajEkran", null, false);
			KrajIgrice krajIgrice = Skripta<KrajIgrice>(kraj);
			// Scene 6 sets 4 here.
			krajIgrice.KojaIgrica = 3;
			krajIgrice.KlikZvuk = Izvor(kraj, "klik");
			krajIgrice.loaderGame = Novi("loaderGame", kraj, false);
			Popuni(krajIgrice);
			TextMesh naslov = Tekst("KrajNaslov", kraj);
			GameObject restart = Dugme("Restart", kraj), quit = Dugme("Quit", kraj), tabela = Dugme("LeaderBoardSve", kraj);
			restart.transform.position = new Vector3(-1.2f, -1, -1);
			quit.transform.position = new Vector3(1.2f, -1, -1);
			// The restart and quit buttons sit side by side at y = -1, with the leaderboard button
			// centred below at y = -2.
			tabela.transform.position = new Vector3(0, -2, -1);
			XMLSpikes xml = Skripta<XMLSpikes>(Novi("XMLSpikes"));
			xml.Tekstovi = new[] { naslov, Tekst("RestartTekst", restart), Tekst("QuitTekst", quit), izbegni, tapni };
			Popuni(xml);
			MiniIgre.Ach();

			// the pet
			GameObject macka = Novi("Macka");
			macka.transform.localScale = new Vector3(0.6f, 0.6f, 1);
			// This body is dynamic with default gravity, so the pet falls unless KontrolaRibe
			// moves it.
			macka.AddComponent<Rigidbody>();
			macka.AddComponent<CapsuleCollider>();
			KontrolaRibe k = Skripta<KontrolaRibe>(macka);
			k.anim = macka.AddComponent<Animator>();
			k.ZidZvuk = Izvor(Novi("ZidZvuk", macka), "zid");
			k.TapZvuk = Izvor(Novi("TapZvuk", macka), "tap");
			k.BombonicaZvuk = Izvor(Novi("BombonicaZvuk", macka), "bombonica");
			k.GameOverZvuk = Izvor(Novi("GameOverZvuk", macka), "gameOver");
			k.Prepreke = prepreke;
			k.progres = progres;
			k.ProgressTxt = Tekst("ProgressTxt", progres);
			k.rep = Novi("rep", macka).transform;
			// At the pet's 0.6 scale, the tail sits 0.3 behind its centre in world units.
			k.rep.localPosition = new Vector3(-0.5f, 0, 0);
			k.glavnaKamera = kamera;
			k.Objashnjenje = objasnjenje;
			k.KrajEkran = kraj;
			k.Score = Tekst("Score", kraj);
			k.HighScore = Tekst("HighScore", kraj);
			k.mehurici = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject mehur = Novi("Mehur" + i);
				// The bubbles do not fall, because their bodies ignore gravity.
				mehur.AddComponent<Rigidbody>().useGravity = false;
				Skripta<DestroyEffect>(mehur);
				k.mehurici[i] = Motor.Prefab(mehur);
			}
			GameObject pomoc = Telo("Pomoc", null, Vector3.zero, new Vector3(0.4f, 0.4f, 1), "pomoc");
			// As a trigger, the pickup reports overlaps without blocking the pet.
			pomoc.GetComponent<Collider>().isTrigger = true;
			Animacija(pomoc, "novcicFadeout");
			k.pomoc = Motor.Prefab(pomoc);
			TextMesh bonus = Tekst("Tekst");
			bonus.text = "+1";
			k.tekstposleSkupljenogNovcica = Motor.Prefab(bonus.gameObject);
		}

		// a drawn box with a collider
		static GameObject Telo(string ime, GameObject roditelj, Vector3 mesto, Vector3 velicina, string tag)
		{
			GameObject g = Novi(ime, roditelj);
			// Unity throws if the tag is not defined in the project's tag list.
			g.tag = tag;
			g.transform.position = mesto;
			g.transform.localScale = velicina;
			g.AddComponent<MeshRenderer>();
			g.AddComponent<BoxCollider>();
			return g;
		}

		// one wall's spikes, at even places along it, hidden until the holder shows them
		static Transform Bodlje(string ime, GameObject roditelj, float x)
		{
			GameObject zid = Novi(ime, roditelj);
			for (int i = 0; i < MestaNaZidu; i++)
			{
				GameObject b = Telo(ime + i, zid, new Vector3(x, -3.375f + i * 0.75f, 0), new Vector3(0.4f, 0.6f, 1), "prepreka");
				// Both the renderer and the collider are switched off, so a hidden spike neither
				// shows nor hits.
				b.GetComponent<Renderer>().enabled = false;
				b.GetComponent<Collider>().enabled = false;
			}
			return zid.transform;
		}

		// the background colours the camera and the obstacles fade through
		static Color[] Boje()
		{
			Color[] b = new Color[25];
			// Integer division i / 5 walks the green rows while i % 5 walks red, and blue drops by
			// 0.03 per step. For example, i = 7 gives (0.5, 0.35, 0.59) and i = 24 gives (0.8,
			// 0.8, 0.08).
			for (int i = 0; i < b.Length; i++) b[i] = new Color(0.2f + 0.15f * (i % 5), 0.2f + 0.15f * (i / 5), 0.8f - 0.03f * i);
			return b;
		}
	}
}
