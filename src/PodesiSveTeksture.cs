/*
 * Holds Material fields and a GameObject array assigned in the inspector, and calls SrediDnevnu
 * once when the component starts.
 */
using UnityEngine;

public class PodesiSveTeksture : MonoBehaviour 
{ 
	public Material ZidDnevna;
	public Material ZidKuhinja;
	public Material ZidKupatilo;
	public Material ZidSpavaca;
	
	public Material PodDnevna;
	public Material PodKupatilo;
	
	public Material TepihDnevna;
	public Material tepihKupatilo;
	public Material Stoljnjak;
	
	public Material Vrata;
	public Material Posteljina;
	
	public Material Odelo;
	
	public GameObject[] Naocare;
	
	
	// Use this for initialization
	void Start () 
	{
		SrediDnevnu();
		
	}
	
	void SrediDnevnu()
	{
		
	}
	
	
	void SrediKuhinju()
	{
		
		
	}
	
	
	void SrediKupatilo()
	{
		
		
	}
	
	void SrediSpavacu()
	{
		
		
	}
	
	
	void SrediModel()
	{
		
		
	}
	
	
	
}
