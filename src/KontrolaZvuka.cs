/*
 * Indexed sound player: sources 0 and 1 restart on every call, and others start only when idle.
 * Index 5 is background music, started in Start and pausable, so at least six sources are needed.
 */
using UnityEngine;
using ArabicSupport;

public class KontrolaZvuka : MonoBehaviour { 
	
	public AudioSource[] Zvuci;


	public void PustiZvuk(int zvuk)
	{
		if(zvuk==1 ||zvuk==0)
		{
			Zvuci [zvuk].Play ();
		}else{
			if(!Zvuci[zvuk].isPlaying)
				Zvuci [zvuk].Play ();
		}
	}

	public void PustiLoop(int zvuk){
		if(!Zvuci[zvuk].isPlaying)
		Zvuci[zvuk].Play();
	}

	public void ZaustaviLoop(int zvuk){
		Zvuci[zvuk].Stop();
	}
	public void ZaustaviZvuk()
	{
		for(int i=0; i<Zvuci.Length;i++)
			Zvuci[i].Stop();
	}
	// Use this for initialization
	void Start () {
		PustiPozadinskuMuziku();
	}
	
	public void PustiPozadinskuMuziku(){
		Zvuci[5].Play();
	}
	public void PauzirajPozadinskuMuziku(){
		Zvuci[5].Pause();
	}


}
