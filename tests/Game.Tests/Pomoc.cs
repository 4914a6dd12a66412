// What every test shares: a new game on an empty save, run through the host as a player would.
using System;
using System.IO;
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public abstract class Pomoc : IDisposable
	{
		protected readonly string Prefs = Path.GetTempFileName();

		protected Pomoc() { File.WriteAllText(Prefs, ""); Motor.Izlaz = null; }
		public void Dispose() { File.Delete(Prefs); }

		// boots scene 0 and waits for the house (or the scene the boot leads to)
		protected void Pokreni(string jezik = "Engleski", bool mikrofonObavestenje = false, string mikrofon = null)
		{
			Igra.Pokreni(Prefs, jezik, mikrofonObavestenje, mikrofon, 7);
			Igra.Cekaj(1);
		}
		// opens mini-game n (2-9) as a player does: past the tutorial (its Skip), the house's mini-games list, the game's button
		protected static void OtvoriIzListe(int n)
		{
			if (GameObject.Find("DugmmeSkip") != null) Komande("tap DugmmeSkip", "wait 1.5", "tap TryColl");   // the try screen comes 1 s after the tutorial
			Komande("tap MoreGamesDugme", "wait 0.5", "tap " + new[] { "FlappyIgra", "FoodIgra", "WatchIgra", "SpikesIgra", "JumpIgra", "MasterMindIgra", "XOIgra", "SmashIgra" }[n - 2]);
			Assert.Equal(n, Application.loadedLevel);
		}
		protected static void Komande(params string[] redovi) { foreach (string r in redovi) Igra.Komanda(r); }
		protected static GameObject Nadji(string ime) { return Igra.Nadji(ime); }
		protected static bool Ispisano(string deo) { return Motor.Zapis.Any(z => z.Contains(deo)); }
		protected static void BezGresaka() { Assert.Empty(Motor.Greske); Assert.DoesNotContain(Motor.Zapis, z => z.StartsWith("Error:")); }
	}
}
