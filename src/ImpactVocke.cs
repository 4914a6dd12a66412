/*
 * Scores or penalizes objects entering this trigger, depending on Majmun. With Majmun true, it
 * briefly swaps Zatvorena for Otvorena; then a collider whose parent is named OkVocke2 adds a
 * point, while anything else ends the round. With Majmun false, each OkVocke2 object that arrives
 * counts a miss, and the eighth miss ends the round. Both endings go through Dead, which saves the
 * high score and reports it to Komunikacija.
 */
using UnityEngine;
using System.Collections;

public class ImpactVocke : MonoBehaviour {

	public bool Majmun=true;
	
	public AudioSource PojeoZvuk;
	public AudioSource UmroZvuk;
	
	public GameObject HUD;
	
	public GameObject Vocke;
	public GameObject Kontrola;
	public GameObject ZadnjiEkran;
	
	public Transform OkVockeHolder;
	public Transform PokvareneVockeHolder;
	
	/// <summary>
	/// Static, so other scripts can read it; Start resets it to zero each time the scene loads.
	/// </summary>
	public static int Score=0;
	
	int PromasheneVocke=0;
	
	public TextMesh PromashajiText;
	
	bool Poginuo=false;
	
	public GameObject Otvorena;
	public GameObject Zatvorena;
	
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	
	 public static int High;

	void Start () 
	{
		Score=0;
		
		// Only an instance with Majmun false loads the stored best and shows it; otherwise High
		// keeps its static value.
		if (Majmun==false)
		{
			if (PlayerPrefs.HasKey("HighScoreVocke"))
			{
				High=PlayerPrefs.GetInt("HighScoreVocke");
			}
			else
			{
				High=0;
			}
			
			HighScoreText.text=High.ToString();
		}
		
		KontrolaMacke.UsaoUMiniIgricu=true;
	}
	
	IEnumerator Jedi()
	{
		Zatvorena.SetActive(false);
		Otvorena.SetActive(true);
		
		yield return new WaitForSeconds(0.2f);
		
		Otvorena.SetActive(false);
		Zatvorena.SetActive(true);
	}
	
	void OnTriggerEnter(Collider col) 
	{
		Debug.Log ("pogodjen");
		
		if (Majmun==true)
		{
			StartCoroutine("Jedi");
			
			// The parent's name is checked below before reparenting, so the check sees the
			// object's original parent.
			col.gameObject.SetActive(false);
			
			if (col.transform.parent.name=="OkVocke2")//nasao sam vocku
			{
				PojeoVocku();
				Debug.Log("majmun pojeo vocku");
				col.transform.parent=OkVockeHolder;
				
			
				
				Score++;
				
				
			}
			else
			{
					PojeoPogresnu();
					Debug.Log("majmun pojeo nesto drugo");
					col.transform.parent=PokvareneVockeHolder;
			}
		}
		else
		{
						
				col.gameObject.SetActive(false);
			
			if (col.transform.parent.name=="OkVocke2")//nasao sam vocku
			{
				PromashioVocku();
				Debug.Log("promashio vocku");
				col.transform.parent=OkVockeHolder;
				
				
			}
			else
			{
				Debug.Log("promashio nesto drugo");
				col.transform.parent=PokvareneVockeHolder;
			}
		}
		
		KontrolaMacke.PoceoDaIgraMiniIgricu=true;
	}
	
	private void PojeoVocku()
	{
		PojeoZvuk.Play();
		
		
	}
	
	private void PojeoPogresnu()
	{
		UmroZvuk.Play();
		
		Poginuo=true;
		
		Kontrola.SetActive(false);
		ZadnjiEkran.SetActive(true);
		Vocke.SetActive(false);
		
		PromashajiText.text=string.Empty;
		
		Dead ();
		
	}
	
	private void PromashioVocku()
	{
		PromasheneVocke++;
		
		// Example: the seventh miss shows 7/8; the eighth reaches the limit, ends the round and
		// clears the miss text.
		if (PromasheneVocke>=8)
		{
			Poginuo=true;
			
			UmroZvuk.Play();
			
			Dead();
			
			Kontrola.SetActive(false);
			ZadnjiEkran.SetActive(true);
			Vocke.SetActive(false);
			
			PromashajiText.text=string.Empty;
		}
		
		
		
		if (Poginuo==false)
		{
			PromashajiText.text=PromasheneVocke+"/8";
		}
		Debug.Log("Promashene vocke " +PromasheneVocke);
			
	}
	
	private void Dead()
	{
		if (Score>High)
		{
			PlayerPrefs.SetInt("HighScoreVocke",Score);
			High=Score;
		}
		
		GameObject.Find("Komunikacija").SendMessage("SkorZaFoodDrop",High);
		
		HighScoreText.text=High.ToString();
		ScoreText.text=Score.ToString();
		
		HUD.SetActive(false);
		
	}
}
