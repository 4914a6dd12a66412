/*
 * Recolours all tagged obstacle objects in step with the camera fade. While
 * menjanjePozadineKamere.menjanjebojePrepreka is set, each frame lerps every obstacle's material
 * colour between the same two entries of its own boja array, using the camera script's static
 * indices. It keeps its own t and clears the shared flag when t reaches 1.
 */
using UnityEngine;

public class menjanjePozadinePrepreka : MonoBehaviour {
float duration = 1F;
public Color[] boja; // niz u koji se setuju boje za promenu

float t=0;
int brojac=0;
int brojac1=1;

GameObject[] SvePreprekeLevoDesno;
GameObject[] SvePreprekeGore;
GameObject[] SvePreprekeDole;
GameObject[] SvePreprekeOstale;



	void Start()
	{
	// The lists are built once in Start. FindGameObjectsWithTag returns only active objects, so
	// obstacles created or activated later are not recoloured.
	SvePreprekeLevoDesno=GameObject.FindGameObjectsWithTag("prepreka");
	SvePreprekeGore=GameObject.FindGameObjectsWithTag("gore");
	SvePreprekeDole=GameObject.FindGameObjectsWithTag("dole");
	SvePreprekeOstale=GameObject.FindGameObjectsWithTag("ostaleprepreke");
	}

	
	// Update is called once per frame
	void Update () {
	if (menjanjePozadineKamere.menjanjebojePrepreka)
		{
		
		for (int i=0; i<SvePreprekeLevoDesno.Length; i++)
		{
		// The .material property gives each renderer its own material instance, so only these
		// objects change colour.
		SvePreprekeLevoDesno[i].GetComponent<Renderer>().material.color=Color.Lerp(boja[menjanjePozadineKamere.brojac],boja[menjanjePozadineKamere.brojac1],t);
		}
		
		for (int i=0; i<SvePreprekeGore.Length; i++)
		{
		SvePreprekeGore[i].GetComponent<Renderer>().material.color=Color.Lerp(boja[menjanjePozadineKamere.brojac],boja[menjanjePozadineKamere.brojac1],t);
		}
		
		for (int i=0; i<SvePreprekeDole.Length; i++)
		{
		SvePreprekeDole[i].GetComponent<Renderer>().material.color=Color.Lerp(boja[menjanjePozadineKamere.brojac],boja[menjanjePozadineKamere.brojac1],t);
		}
		
		for (int i=0; i<SvePreprekeOstale.Length; i++)
		{
		SvePreprekeOstale[i].GetComponent<Renderer>().material.color=Color.Lerp(boja[menjanjePozadineKamere.brojac],boja[menjanjePozadineKamere.brojac1],t);
		}
		
		// This boja array must have at least 25 entries, because the shared indices reach 24.
		if (t<1f)
			{
			t+=Time.deltaTime/duration;
			}
		else
		{
			// Clearing the shared flag ends this fade. The camera script raises it again on its
			// next colour change.
			menjanjePozadineKamere.menjanjebojePrepreka=false;
			t=0;
		}
			
		}
	}
	
	

}
