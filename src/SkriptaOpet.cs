/*
 * Any trigger entry asks the "Kontrola" object to start the next round.
 */
using UnityEngine;

public class SkriptaOpet : MonoBehaviour
{
	
	// Use this for initialization
	void    Start    ()
	{
	}

		void    OnTriggerEnter    (Collider other)
		{
				GameObject.Find ("Kontrola").SendMessage ("KrajJedne");
		}
}
