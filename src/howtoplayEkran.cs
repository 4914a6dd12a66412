/*
 * Runs a screen's pointer and Escape input. While enabled it holds
 * KontrolaMacke.aktivnidodatniekrani true, and OnDisable clears it. Escape or the
 * "HowToPlayDuugmmeClose" button asks the "KontrolaEkrana" object for screen 1.
 * "CetrvtiDeoPlayGames" asks for screen 4 when the KontrolaMacke flags allow play. Two other
 * buttons deactivate this object and message "Glavni". Each tap is resolved by raycasting the
 * pointer at press and again at release.
 */
using UnityEngine;

public class howtoplayEkran : MonoBehaviour {

    public Camera HudCamera;
    /// <summary>
    /// Holds the name of the object hit when the button went down, or empty when nothing was hit;
    /// the release handler compares against it.
    /// </summary>
    string rez = string.Empty;

    void OnEnable()
    {
        KontrolaMacke.aktivnidodatniekrani = true;
    }
    void OnDisable()
    {
        KontrolaMacke.aktivnidodatniekrani = false;
    }
    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyUp(KeyCode.Escape))
        {
                GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 1);  
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
                AnimateButton(GameObject.Find(rez), 1);
            
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez1;
                rez1 = RaycastFunct(Input.mousePosition);
                // A release counts as a click only when it raycasts to the same object name as the
                // press, so dragging off a button cancels it.
                if (rez == rez1)
                {
                    
                    if (rez1 == "HowToPlayDuugmmeClose")
                    {
                        GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 1);  
                    }
                    else if (rez1 == "CetrvtiDeoPlayGames")
                    {
                        if (!KontrolaMacke.DaliSpava && KontrolaMacke.DaliHoceDaSeIgra)
                        {
                            GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 4);
                        }
                    }
                    else if (rez1 == "PetiDeoPlayGames")
                    {
                        // Unlike the "CetrvtiDeoPlayGames" button, these two also require
                        // KontrolaMacke.GlavnaSoba.
                        if (!KontrolaMacke.DaliSpava && KontrolaMacke.DaliHoceDaSeIgra && KontrolaMacke.GlavnaSoba)
                        {
                            // Deactivating first runs OnDisable, which clears aktivnidodatniekrani
                            // before "Glavni" gets the message.
                            this.gameObject.SetActive(false);
                            
                            GameObject.Find("Glavni").SendMessage("UpaliCarolsizHowToPlay");
                        }
                    }
                    else if (rez1 == "SestiDeoPiano")
                    {
                        if (!KontrolaMacke.DaliSpava && KontrolaMacke.DaliHoceDaSeIgra && KontrolaMacke.GlavnaSoba)
                        {
                            this.gameObject.SetActive(false);
                            
                            GameObject.Find("Glavni").SendMessage("UpaliPianoHow");
                        }
                    }
                
                
                }
            }
        }
    }

    void AnimateButton(GameObject btn, int Onoff)
    {
        if (Onoff == 1)
        {
            // The press sound (PustiZvuk with 0) is sent only for names containing "Duugmme" or
            // "CetrvtiDeoPlayGames".
            if (btn.name.Contains("Duugmme") || btn.name.Contains("CetrvtiDeoPlayGames"))
            {
                int a = 0;
                GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
            }

        }
        else
        {
            if (btn.name.Contains("Dugme"))
            {
            
            }
        
        }
        
    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Casts at most 30 units from HudCamera through the pointer and returns the hit
        // transform's name, so two objects with the same name cannot be told apart.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
