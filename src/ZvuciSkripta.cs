/*
 * Persistent sound player across scenes: PustiZvuk plays one source and stops all others, loops
 * start only if idle, and stops work per index or for all.
 */
using UnityEngine;
 
public class ZvuciSkripta : MonoBehaviour {
	
	public AudioSource[] Zvuci;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	public void PustiZvuk(int zvuk)
	{ 
		Zvuci [zvuk].Play ();
		for(int i=0; i<Zvuci.Length;i++){ 
			 
			if(i!=zvuk)Zvuci[i].Stop();
			 
		}
	}

	public void PustiLoop(int zvuk){
		if(!Zvuci[zvuk].isPlaying)
		Zvuci[zvuk].Play();
	}

	public void ZaustaviLoop(int zvuk){
		Zvuci[zvuk].Stop();
	}
	public void ZaustaviSveLoopove()
	{
		for(int i=0; i<Zvuci.Length;i++)
		Zvuci[i].Stop();
	}
}
