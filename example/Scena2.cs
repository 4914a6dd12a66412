// Scene 2 (Flappy).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena2
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
