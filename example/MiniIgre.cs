// What the mini-game scenes share, as their scenes hold it: the HUD with the pause button, the pause screen
// (PauseScript: Resume, Restart, Quit), the end screen (KrajIgrice: LeaderBoardSve, Restart, Quit, score and best),
// the loading cover shown on quitting, and the AchCounter the games count their plays with.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public class MiniIgre
	{
		public GameObject Hud, PauzaDugme, Pauza, Kraj, Loader;
		public TextMesh Skor, Najbolji;
		// the labels the games' XML scripts fill first: "Game Over", Restart and Quit (end screen), Resume (pause screen)
		public TextMesh[] Natpisi;

		// kojaIgrica: the game's leaderboard (KrajIgrice.KojaIgrica); roditelj: what the screens move with (a moving camera)
		public static MiniIgre Gradi(int kojaIgrica, GameObject roditelj = null)
		{
			MiniIgre m = new MiniIgre();
			m.Loader = Novi("loaderGame", roditelj, false);
			m.Hud = Novi("HUD", roditelj);
			m.PauzaDugme = Napred(Dugme("PauzaDugme", m.Hud));
			m.PauzaDugme.transform.position = new Vector3(2.4f, 4.4f, -1);

			m.Pauza = Novi("PauzaMeni", roditelj, false);
			PauseScript p = Skripta<PauseScript>(m.Pauza);
			p.KlikZvuk = Izvor(m.Pauza, "klik");
			p.HUD = m.Hud;
			p.loaderGame = m.Loader;
			p.Crno = Novi("Crno", roditelj, false);
			TextMesh nastavi = Natpis(Napred(Dugme("Resume", m.Pauza)));
			Natpis(Napred(Dugme("Restart", m.Pauza)));
			Natpis(Napred(Dugme("Quit", m.Pauza)));

			m.Kraj = Novi("KrajEkran", roditelj, false);
			KrajIgrice k = Skripta<KrajIgrice>(m.Kraj);
			k.KojaIgrica = kojaIgrica;
			k.KlikZvuk = Izvor(m.Kraj, "klik");
			k.loaderGame = m.Loader;
			k.Crno = p.Crno;
			TextMesh naslov = Tekst("GameOver", m.Kraj);
			m.Skor = Tekst("ScoreText", m.Kraj);
			m.Najbolji = Tekst("HighScoreText", m.Kraj);
			Napred(Dugme("LeaderBoardSve", m.Kraj));
			m.Natpisi = new[] { naslov, Natpis(Napred(Dugme("Restart", m.Kraj))), Natpis(Napred(Dugme("Quit", m.Kraj))), nastavi };
			return m;
		}

		// the object the games send PovecajFlappy, PovecajFood, PovecajJump, PovecajSpikes to
		public static AchCounter Ach() { return Skripta<AchCounter>(Novi("AchCounter")); }

		// a trigger box of the given width and height (what the games' OnTriggerEnter scripts sit on)
		public static BoxCollider Okidac(GameObject g, float sirina, float visina)
		{
			BoxCollider c = g.AddComponent<BoxCollider>();
			c.size = new Vector3(sirina, visina, 1);
			c.isTrigger = true;
			return c;
		}

		// the screens lie in front of the game's objects, so a tap on a button reaches the button
		static GameObject Napred(GameObject g)
		{
			Vector3 p = g.transform.position;
			g.transform.position = new Vector3(p.x, p.y, -1);
			return g;
		}
		static TextMesh Natpis(GameObject dugme) { return Tekst(dugme.name + "Tekst", dugme); }
	}
}
