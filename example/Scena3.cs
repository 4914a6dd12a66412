// Scene 3 (Food Drop).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena3
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
