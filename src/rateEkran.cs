/*
 * Runs a three-choice prompt. Each enable stores a value under the PlayerPrefs key "upaliorejt"
 * and sets KontrolaMacke.aktivnidodatniekrani, which is cleared again on disable. "Sad" and
 * "Normal" just close the prompt, "Happy" opens EkranRate2 first, and Escape asks "KontrolaEkrana"
 * for screen 5 before deactivating. Clicks need press and release on the same object name, found
 * by raycasting from HUDCamera.
 */
using UnityEngine;

public class rateEkran : MonoBehaviour {

    string rez = string.Empty;
    public GameObject EkranRate2;
    public Camera HUDCamera;
    // Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        Debug.Log("Upalio rate@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
        PlayerPrefs.SetString("upaliorejt", "sads");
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

            // UpaliEkran(5) shows ekrani[4] of the screen controller, or takes its izIgrica path
            // when that flag is set.
            GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 5);
            this.gameObject.SetActive(false);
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
                // Runs on every release that followed a hit, before the same-name check, so a drag
                // off the button still passes 2.
                AnimateButton(GameObject.Find(rez), 2);
                if (rez == rez1)
                {
                    if (rez1 == "Sad")
                    {
                        int a = 0;
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
                        this.gameObject.SetActive(false);
                    }
                    else if (rez1 == "Normal")
                    {
                        int a = 0;
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
                        this.gameObject.SetActive(false);
                    }
                    else if (rez1 == "Happy")
                    {
                        int a = 0;
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
                        EkranRate2.SetActive(true);
                        this.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    void AnimateButton(GameObject btn, int Onoff)
    {
    }
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HUDCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the first hit within 30 units. It returns empty when the pointer is over
        // nothing, and the press handler then skips.
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
