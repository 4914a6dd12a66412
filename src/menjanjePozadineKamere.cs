/*
 * Fades the camera background from boja[brojac] to boja[brojac1] over one second after each
 * PromeniBojuPozadine call. The indices and menjanjebojePrepreka are static so that
 * menjanjePozadinePrepreka follows the same colour pair.
 */
using UnityEngine;

public class menjanjePozadineKamere : MonoBehaviour {
float duration = 1F;
public Color[] boja; // niz u koji se setuju boje za promenu
public Camera kamera;
float t=0;
public static int brojac1=1;
public bool promeniBoju;
public static bool menjanjebojePrepreka;
public static int brojac=0;



void OnEnable()
{
 brojac=0;
 brojac1=1;
}


	// Update is called once per frame
	void Update () {
	if (promeniBoju)
		{
		
		kamera.backgroundColor=Color.Lerp(boja[brojac],boja[brojac1],t);
		
		if (t<1f)
			{
			t+=Time.deltaTime/duration;
			}
		else
		{
			promeniBoju=false;
			t=0;
		}
			
		}
	}
	
	
	
	
	public void  PromeniBojuPozadine(int poruka)
	{
	
	promeniBoju=true;
	menjanjebojePrepreka=true;
	brojac++;
	brojac1++;
	// From 23 and 24, the next call gives 24 and 25, which wrap to 0 and 1. boja therefore needs
	// at least 25 entries.
	if (brojac==24)
		{
			brojac=0;
		}
		
		if (brojac1==25)
		{
		brojac1=1;
		}
	}
}
