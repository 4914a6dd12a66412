/*
 * Tests the climbing mini-game opened as list entry 6, where the dog is steered with tilt
 * commands. State is read from Pudla's static fields, from PlayerPrefs and from the scene's
 * objects. Igraj acts as a simple player that re-aims every 0.2 s, and both the climbing test and
 * the appearing-platform test use it. The other tests place platforms, monsters or the camera by
 * hand. They then check the switch states, a finger-dragged platform, a monster hit by the second
 * dog and the background pieces moving up.
 */
using System;
using System.Globalization;
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class JumpTest : Pomoc
	{
		/// <summary>
		/// These are the object names the player aims at and the tests count as platforms; any
		/// other collider is ignored.
		/// </summary>
		static readonly string[] Platforme = { "PlatformaDete", "PlatformaDetePomeranje", "PlatformaDetePomeranje2", "PlatformaPrekidac", "PlatformaPojavljivanje", "PlatformaDeteNestaje", "PlatformaKadSkocis" };
		static Transform Pas { get { return Nadji("kobeGlavni").transform; } }
		static float Kamera { get { return Camera.main.transform.position.y; } }
		static T[] Aktivne<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>(); }

		void Jump() { Pokreni(); OtvoriIzListe(6); Komande("wait 0.1"); }
		// the AchCounter object waits for its script (another issue's class)

		// the player: every 0.2 s tilts toward the platform the dog will come down on, drags a movable one under it
		static void Igraj(float sekunde, Func<bool> dosta = null)
		{
			// Each pass covers 0.2 s of game time; the loop ends when the time is up, when
			// Pudla.Mrtav is set, or as soon as dosta returns true.
			for (float t = 0; t < sekunde && !Pudla.Mrtav && (dosta == null || !dosta()); t += 0.2f)
			{
				float vy = Pas.GetComponent<Rigidbody2D>().velocity.y;
				// While the dog rises, vy²/40 is added for the climb still to come, then 0.6 is
				// taken off. For example, y 5 and vy 10 give 5 + 2.5 - 0.6 = 6.9, and only
				// platforms below that height count.
				float vrh = Pas.position.y + (vy > 0 ? vy * vy / 40 : 0) - 0.6f;
				Collider2D cilj = Aktivne<Collider2D>().Where(c => Platforme.Contains(c.name) && c.transform.position.y < vrh)
					.OrderByDescending(c => c.transform.position.y).FirstOrDefault();
				if (cilj != null && cilj.name == "PlatformaDetePomeranje" && Mathf.Abs(cilj.transform.position.x - Pas.position.x) > 0.3f)
					Komande("drag PlatformaDetePomeranje kobeGlavni 0.1");
				float dx = cilj == null ? 0 : cilj.transform.position.x - Pas.position.x;
				// The width is treated as wrapping every 6 units, so a target 4 to the right is
				// steered at as 2 to the left.
				if (dx > 3) dx -= 6; else if (dx < -3) dx += 6;
				// Tilt is 0.6 per unit of offset, clamped to ±1 and written with a point as the
				// decimal separator; dx -2 gives -1.20, which is sent as -1.00.
				Komande("tilt " + Mathf.Clamp(dx * 0.6f, -1, 1).ToString("0.00", CultureInfo.InvariantCulture), "wait 0.2");
			}
		}

		[Fact]
		public void ClimbingScoresAndAFallEndsTheRunKeepingTheBest()
		{
			Jump();
			Igraj(15);
			Assert.True(Pas.position.y > 30 && Pudla.PoeniBroj > 200);
			Assert.True(Aktivne<Collider2D>().Where(c => Platforme.Contains(c.name)).Max(c => c.transform.position.y) > Pas.position.y + 10);
			// Any platform more than 6 below the camera must already be gone.
			Assert.DoesNotContain(Aktivne<Collider2D>(), c => Platforme.Contains(c.name) && c.transform.position.y < Kamera - 6);
			Komande("tap PauzaDugme", "wait 1");
			float y = Pas.position.y;
			// Pausing sets timeScale to 0, so the dog's height is unchanged across the one-second
			// wait.
			Assert.True(Nadji("PauzaEkran").activeSelf && Time.timeScale == 0 && y == Pas.position.y);
			Komande("tap Resume", "tilt 1", "wait 10");
			Assert.True(Pudla.Mrtav && Nadji("GameOverEkran").activeSelf);
			int najbolji = (int)Pudla.PoeniBroj;
			Assert.Equal(najbolji, PlayerPrefs.GetInt("PoeniBroj"));
			Assert.Equal(najbolji.ToString(), Nadji("HighScoreText").GetComponent<TextMesh>().text);
			Assert.True(Ispisano("GP Publish Score id:4 Score:" + najbolji));
			Assert.Equal(1, PlayerPrefs.GetInt("MissedPlatform"));
			// The second run must end below the best, yet the high score label keeps the first
			// run's score.
			Komande("tap Restart", "wait 1", "tilt 1", "wait 10");
			Assert.True(Pudla.Mrtav && Pudla.PoeniBroj < najbolji);
			Assert.Equal(najbolji.ToString(), Nadji("HighScoreText").GetComponent<TextMesh>().text);
			Assert.Equal(2, PlayerPrefs.GetInt("TotalGamesPlayed"));
			Komande("tap Quit", "wait 1");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}

		[Fact]
		public void LandingOnASwitchStepsEverySwitchPlatformToItsNextPlace()
		{
			Jump();
			Transform holder = Nadji("HolderPrekidaciPlatforme").transform;
			// places -1.8, 0, 1.8; the second one counter
			Transform p = holder.GetChild(0), kontra = holder.GetChild(1), q = holder.GetChild(2);
			foreach (Transform t in new[] { p, kontra, q }) t.gameObject.SetActive(true);
			p.position = new Vector3(-1.8f, -1, 0);
			kontra.position = new Vector3(0, 6, 0);
			q.position = new Vector3(0, 7, 0);
			Pas.position = new Vector3(-1.8f, 0, 0);
			// Landing on p sets state 1; each PromeniStanje sent to q then moves the state on, to
			// 2 and then back to 0.
			foreach (int stanje in new[] { 1, 2, 0 })
			{
				if (stanje != 1) q.SendMessage("PromeniStanje");
				Komande("wait 1");
				Assert.Equal(stanje, HolderPrekidaciPlatforme.StanjePrekidaci);
				// q follows the places -1.8, 0, 1.8 and kontra follows them in reverse, so in
				// state 2 q is at 1.8 and kontra at -1.8.
				Assert.Equal(new[] { -1.8f, 0, 1.8f }[stanje], q.position.x, 3);
				Assert.Equal(new[] { 1.8f, 0, -1.8f }[stanje], kontra.position.x, 3);
			}
			Assert.True(Ispisano("sound: skok") && Pudla.PoeniBroj == 20 + 21);
		}

		[Fact]
		public void TheFingerDragsAMovablePlatformSidewaysTillTheDragIsEnded()
		{
			Jump();
			GameObject p = Nadji("KontrolaPlatformi").GetComponent<KontrolaPlatformi>().Pomeranje[5];
			p.transform.position = new Vector3(1.5f, 2, 0);
			p.SetActive(true);
			Vector3 prst = Igra.Tacka(p.transform.GetChild(0).gameObject);
			Igra.Pritisni(prst);
			// Moving 120 px left and 50 up brings x from 1.5 to 0 while y stays at 2, so only the
			// sideways part of the drag moves the platform.
			Igra.Pomeri(prst + new Vector3(-120, 50, 0));
			Assert.Equal(0, p.transform.position.x, 3);
			Assert.Equal(2, p.transform.position.y);
			Igra.Pomeri(prst + new Vector3(-600, 0, 0));
			// A far longer drag stops at -2.4, which bounds how far left the platform can go.
			Assert.Equal(-2.4f, p.transform.position.x, 3);
			// what the platform sends when the dog lands on it
			Nadji("KliktanjeNaPlatforme").SendMessage("PrekiniDrzanje", p.transform);
			// Once the hold is ended, further moves and the release leave the platform where it
			// was, and its arrows are hidden.
			Igra.Pomeri(prst);
			Igra.Pusti(prst);
			Assert.Equal(-2.4f, p.transform.position.x, 3);
			Assert.False(p.GetComponent<PomeranjePlatforma>().Strelice.activeSelf);
			BezGresaka();
		}

		[Fact]
		public void AnAppearingPlatformShowsTheNextOfItsChainOnceTheDogLandsOnIt()
		{
			Jump();
			Igraj(60, () => Aktivne<PojavljivanjePlatforma>().Any());
			PojavljivanjePlatforma prva = Aktivne<PojavljivanjePlatforma>().Single();
			// Pudla's message on each landing
			prva.SendMessage("SkocioNaMene");
			prva.SendMessage("SkocioNaMene");
			// Single requires exactly one other appearing platform to be active.
			PojavljivanjePlatforma druga = Aktivne<PojavljivanjePlatforma>().Single(p => p != prva);
			Assert.InRange(druga.transform.position.y - prva.transform.position.y, 1.5f, 2.5f);
			BezGresaka();
		}

		// the dog the player chose, the second, runs into a monster and scores instead of dying
		[Fact]
		public void TheSecondDogScoresOffAMonsterItRunsInto()
		{
			Pokreni();
			// The dog choice is saved before the level opens.
			PlayerPrefs.SetInt("OdabranaPudla", 2);
			OtvoriIzListe(6);
			Komande("wait 0.1");
			Transform m = Nadji("MonsteriSve").transform.GetChild(0);
			m.gameObject.SetActive(true);
			m.position = Pas.position;
			Komande("wait 0.5");
			Assert.False(Pudla.Mrtav);
			Assert.True(Ispisano("UbijMonstera"));
			BezGresaka();
		}

		[Fact]
		public void BackgroundPiecesLeftBelowGoBackOnTop()
		{
			Jump();
			Camera.main.transform.position += new Vector3(0, 60, 0);
			Komande("wait 0.1");
			float[] y = Nadji("Pozadina").transform.Cast<Transform>().Select(t => t.position.y).OrderBy(v => v).ToArray();
			// Moving the camera 60 up leaves the pieces below it; they are expected at 50, 60 and
			// 70, rounded to two decimals.
			Assert.Equal(new[] { 50f, 60f, 70f }, y.Select(v => (float)Math.Round(v, 2)));
		}
	}
}
