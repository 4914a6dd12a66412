// What every test shares: a new game on an empty save, run through the host as a player would.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Domacin;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public abstract class Pomoc : IDisposable
	{
		protected readonly string Prefs = Path.GetTempFileName();

		protected Pomoc() { File.WriteAllText(Prefs, ""); Motor.Izlaz = null; NovaAplikacija(); }
		public void Dispose() { File.Delete(Prefs); }

		// boots scene 0 and waits for the house (or the scene the boot leads to)
		protected void Pokreni(string jezik = "Engleski", bool mikrofonObavestenje = false, string mikrofon = null)
		{
			Igra.Pokreni(Prefs, jezik, mikrofonObavestenje, mikrofon, 7);
			Igra.Cekaj(1);
		}
		// each test is a new app process: the game's static fields start from their initial values
		static void NovaAplikacija()
		{
			foreach (Type t in typeof(glavniEkran).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<")))
			{
				FieldInfo[] polja = t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
				foreach (FieldInfo f in polja) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (polja.Length > 0 && t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
			}
		}
		protected static void Komande(params string[] redovi) { foreach (string r in redovi) Igra.Komanda(r); }
		protected static GameObject Nadji(string ime) { return Igra.Nadji(ime); }
		protected static bool Ispisano(string deo) { return Motor.Zapis.Any(z => z.Contains(deo)); }
		protected static void BezGresaka() { Assert.Empty(Motor.Greske); Assert.DoesNotContain(Motor.Zapis, z => z.StartsWith("Error:")); }
	}
}
