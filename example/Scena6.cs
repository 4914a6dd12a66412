// Scene 6 (Jump).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena6
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
