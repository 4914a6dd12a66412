/*
 * Plays indexed clips from Zvuci for other scripts that send it messages. PustiZvuk first stops
 * the other clips outside a fixed set of indices, unless the request is 17, 18, 40 or 42. It then
 * plays the clip, and a clip already playing restarts only for index 1 or 42.
 */
using UnityEngine;

public class ZvuciSve : MonoBehaviour {
	public AudioSource[] Zvuci;
	
	public void PustiZvuk(int  zvuk)
	{
		Debug.Log("pusta zvuk: "+zvuk.ToString());
	if (zvuk!=17 && zvuk !=18 && zvuk!=40 && zvuk!=42 )
		{
	for (int i = 0; i < Zvuci.Length; i++) {
		if (i!=zvuk && i!=8 && i!=2 && i!=12 && i!=6 && i!=19 && i!=14 && i!=10 && i!=40 && i!=32 && i!=39 && i!=30) // zvuk za carapu  8
		 {
		Zvuci[i].Stop();
		}
		}
		}
		
		
		if (!Zvuci[zvuk].isPlaying)
		{
		Zvuci[zvuk].Play();
		}
		else if (zvuk==1) // mijauk
		 {
		 Zvuci[zvuk].Play();
		 }

		else if (zvuk==42) 
		 {
		 Zvuci[zvuk].Play();
		 }
		}

public void PustiLoop(int zvuk)
{
	Debug.Log("pusta loop: "+zvuk.ToString());
		if (!Zvuci[zvuk].isPlaying)
		{
		Zvuci[zvuk].Play();
		}

	}


public void ZaustaviLoop(int zvuk)
{
Debug.Log("zaustavlja loop: "+zvuk.ToString());
	Zvuci[zvuk].Stop();
}


public void ZaustaviZvuk()
{
Debug.Log("zaustavlja sve zvuke ");
	// Index 14 is spared because it is the loop that Muve starts with PustiLoop and stops itself
	// with ZaustaviLoop.
	for (int i = 0; i < Zvuci.Length; i++) {
	if (i!=14)
	 {
	Zvuci[i].Stop();
	}
	}
}		
	
}
