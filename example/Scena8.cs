// Scene 8 (tic-tac-toe).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena8
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
