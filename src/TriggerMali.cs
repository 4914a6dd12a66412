/*
 * A collider whose name contains "Veliki" ends the game, starts effects and disables this trigger.
 */
using UnityEngine;

public class TriggerMali : MonoBehaviour
{
		public GameObject Efekat;

		public GameObject Sprajt;
		
		void    OnTriggerEnter    (Collider other)
		{
				if (other.name.Contains ("Veliki")) {
						Efekat.SetActive (true);
						GameObject.Find ("Kontrola").SendMessage ("Poginuo");
						// The trigger's position is passed so the effect plays where the hit
						// occurred.
						GameObject.Find ("PustiEfekat").SendMessage("PustiEff",transform.position);
						gameObject.SetActive (false);
				}
		}
}
