// The start: `dotnet run --project example [-- options] [commands-file]`, commands from the file or standard input.
using System;
using System.IO;
using UnityEngine;

namespace Domacin
{
	static class Program
	{
		static int Main(string[] args)
		{
			string prefs = "game.prefs", jezik = "Engleski", mikrofon = null, fajl = null;
			bool obavestenje = false;
			int? seme = null;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					// Each value option takes the next argument; --mic-notice takes none.
					case "--prefs": prefs = args[++i]; break;
					case "--language": jezik = args[++i]; break;
					case "--mic-notice": obavestenje = true; break;
					case "--mic": mikrofon = args[++i]; break;
					case "--seed": seme = int.Parse(args[++i]); break;
					// Any other argument is the commands file; if there are several, the last one
					// wins.
					default: fajl = args[i]; break;
				}
			}
			Igra.Pokreni(prefs, jezik, obavestenje, mikrofon, seme);
			// One second of frames runs before the screen is printed for the first time.
			Igra.Cekaj(1);
			Igra.Ekran();
			TextReader ulaz = fajl != null ? new StreamReader(fajl) : Console.In;
			string red;
			// Reading ends at the end of the input or when a command returns false.
			while ((red = ulaz.ReadLine()) != null && Igra.Komanda(red)) { }
			// The exit code is 1 when Motor.Greske holds any entry.
			return Motor.Greske.Count == 0 ? 0 : 1;
		}
	}
}
