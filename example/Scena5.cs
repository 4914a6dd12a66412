// Scene 5 (Spikes).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena5
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
