/*
 * Moves x toward the Pozicije entry at the shared index HolderPrekidaciPlatforme.StanjePrekidaci,
 * by at most 0.2 units each frame. Kontra mirrors the index as 2 minus it, so Pozicije needs at
 * least three entries.
 */
using UnityEngine;

public class PrekidacPlatforma : MonoBehaviour {
	public float[] Pozicije;
	public bool Kontra;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// With Kontra set, state 0 targets Pozicije[2] and state 2 targets Pozicije[0].
		if(Kontra)
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(Pozicije[2 - HolderPrekidaciPlatforme.StanjePrekidaci],transform.position.y,transform.position.z),0.2f);
		else
			transform.position = Vector3.MoveTowards(transform.position,new Vector3(Pozicije[HolderPrekidaciPlatforme.StanjePrekidaci],transform.position.y,transform.position.z),0.2f);
	}


	/// <summary>
	/// Sends PromeniStanje on to the parent object by message.
	/// </summary>
	public void PromeniStanje(){
		transform.parent.gameObject.SendMessage("PromeniStanje");
	}
}
