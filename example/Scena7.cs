// Scene 7 (Mastermind).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena7
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
