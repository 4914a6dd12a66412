// Scene 9 (Smash).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena9
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
