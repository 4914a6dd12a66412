/*
 * Any trigger entry tells the Kontrola object to end the game.
 */
using UnityEngine;

public class Impact : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("kraj igre");
		
		GameObject.Find("Kontrola").SendMessage("KrajIgre");
	}
}
