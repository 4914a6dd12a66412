/*
 * Hop asks the "Kontrola" object to start the next round.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour
{
		public void    Hop    ()
		{
				GameObject.Find ("Kontrola").SendMessage ("KrajJedne");
		}
}
