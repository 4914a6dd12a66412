/*
 * Shows one entry of ekrani at a time by handling UpaliEkran, which other screens reach through
 * SendMessage on the "KontrolaEkrana" object. When izIgrica is set, the argument is ignored:
 * ekrani[3] is activated, and ZakasniMalo clears izIgrica after 0.3 s and hides loaderGame 0.5 s
 * later.
 */
using UnityEngine;
using System.Collections;

public class kontrolaEkrana : MonoBehaviour {
    
    public GameObject[] ekrani;
    public static bool izIgrica = false;
    public GameObject loaderGame;
    // Use this for initialization
    void Awake()
    {
        
      
    
    }
    public void UpaliEkran(int arg)
    {
        if (!izIgrica)
        {
            Debug.Log("OBICAN EKRAN " + izIgrica);
            for (int i = 0; i < ekrani.Length; i++)
            {
                ekrani[i].SetActive(false);
            }
            // arg is 1-based, so UpaliEkran(1) shows ekrani[0].
            ekrani[arg - 1].SetActive(true);
        }
        else
        {
                Debug.Log("OBICAN EKRAN " + izIgrica); 
                ekrani[3].SetActive(true);
                StartCoroutine("ZakasniMalo");
                KontrolaMacke.paliMiniGamesizLevoMenija = true;
        
        }
    }
    IEnumerator ZakasniMalo()
    {
        
        
        
        yield return new WaitForSeconds(.3f);
        izIgrica = false;
        yield return new WaitForSeconds(.5f);
        loaderGame.SetActive(false);
    
    }
}
