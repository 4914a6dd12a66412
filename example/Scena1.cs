// Scene 1 (the house "glavna").
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena1
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
		}
	}
}
