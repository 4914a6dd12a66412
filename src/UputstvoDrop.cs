/*
 * Shows the instructions before the food round. Start counts launches in the FoodStart preference,
 * writing 1 the first time and incrementing it afterwards. The first mouse release or Escape runs
 * a 3-2-1-0 countdown, about 0.73 s per step, which then activates KontrolaGame and hides this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UputstvoDrop : MonoBehaviour {

	public AudioSource SecZvuk;
	public AudioSource StartZvuk;
	public TextMesh Odbrojavanje;
	public GameObject KontrolaGame;

	int FoodStart;
	public GameObject ObjasnjenjeSve;

	bool moze = true;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey("FoodStart")) {
			FoodStart = PlayerPrefs.GetInt("FoodStart");
			FoodStart++;
			PlayerPrefs.SetInt("FoodStart", FoodStart);
		}else {
			FoodStart = 1;
			PlayerPrefs.SetInt("FoodStart", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// While the Chartboost flag is set, Escape only sends SkloniChartboost and leaves the
			// countdown unstarted.
			if (!Komunikacija.Chartboost){
				// moze drops to false on the first trigger, so a repeated click or Escape cannot
				// start a second countdown.
				if (moze)
				{
					moze = false;
					StartCoroutine("CekajIPusti");
				}
			}else GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (moze)
			{
				moze = false;
				StartCoroutine("CekajIPusti");
			}
		}
		
	}

	IEnumerator CekajIPusti()
	{
		SecZvuk.Play();
		ObjasnjenjeSve.SetActive(false);
		Odbrojavanje.text = "3";
		Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "2";
		Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "1";
		Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		
		yield return new WaitForSeconds(0.7333f);
		Odbrojavanje.text = "0";
		Odbrojavanje.GetComponent<Animation>().Play("ScaleCount");
		
		yield return new WaitForSeconds(0.7333f);
		KontrolaGame.SetActive(true);
		gameObject.SetActive(false);
	}
}
