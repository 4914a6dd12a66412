// Scene 4 (Watch Out).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena4
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
