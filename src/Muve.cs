/*
 * Drives a fly particle effect and a tinted stroke material. Enabling it starts loop 14 on
 * ZvuciSve, sets the tint alpha to 0.2 and sets the particle emission. SmanjiStroku starts a fade
 * of the tint toward zero alpha in Update. SmanjiMuve stops emission and stops the loop five
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class Muve : MonoBehaviour {
	public float vreme=2;
	float brojac=1f;
	public Material stroka;
	public ParticleSystem muve;
	bool smanji;

	void OnEnable()
	{
		smanji=false;
		GameObject.Find("ZvuciSve").SendMessage("PustiLoop",14);
		Color pom=stroka.GetColor("_TintColor");
		// stroka is a shared Material, so the alpha change shows on every renderer that uses it.
		stroka.SetColor("_TintColor",new Color(pom.r,pom.g,pom.b,0.2f));
	
		brojac=0;
		muve.emissionRate=2; 
		muve.startLifetime=5f;  
	}

	public void UgasiMuve()
	{
		smanji=false;
		this.gameObject.SetActive(false);
	}
	

	
	IEnumerator Ugasi()
	{
		yield return new WaitForSeconds(vreme);
		this.gameObject.SetActive(false);
	}

	void OnDisable()
	{
	
	}

	// Update is called once per frame
	void Update () {
	
	if (smanji)
		{
			// brojac grows by one third per second, so the fade stops after about 3 seconds, once
			// brojac passes 1.
			brojac+=Time.deltaTime/3f;
			
	
		if(brojac<=1f && brojac>0)
		{
			Color pom=stroka.GetColor("_TintColor");
			stroka.SetColor("_TintColor",Color.Lerp(stroka.GetColor("_TintColor"),new Color(pom.r,pom.g,pom.b,0f),brojac));
			
		}
		else
		{
		
		smanji=false;
		}
		}
	
	}
	
	public void StaniSmanjiStroku()
	{
	
	smanji=false;
	}
	public void SmanjiStroku()
	{
	brojac=0;
	smanji=true;
	}

public void SmanjiMuve()
{
	muve.emissionRate=0;
	muve.startLifetime=0;
	StartCoroutine("daliihimamuve");
}

IEnumerator daliihimamuve()
{

yield return new WaitForSeconds(5f);
	GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop",14);
}


}
