/*
 * Runs a yes/no prompt that holds KontrolaMacke.aktivnidodatniekrani true while enabled. Escape or
 * "No" simply deactivates it. "Yes" sets the static Rate, sends "RateLink" to the "Komunikacija"
 * object, then deactivates. Both buttons first send PustiZvuk with 0 to "ZvuciSve".
 */
using UnityEngine;

public class rate2Ekran : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by all instances and keeps its value while this object is disabled;
    /// this class only ever sets it to true.
    /// </summary>
    public static bool Rate = false;
    /// <summary>
    /// Starts as null rather than empty. A release with no earlier press still raycasts, but null
    /// never equals a name, so nothing fires.
    /// </summary>
    string rez;
    public Camera HUDCamera;
	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        
        KontrolaMacke.aktivnidodatniekrani = true;
    }
    void OnDisable()
    {
        KontrolaMacke.aktivnidodatniekrani = false;
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            
                this.gameObject.SetActive(false);
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            if (rez != string.Empty)
            {
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez != string.Empty)
            {
                string rez1;
                rez1 = RaycastFunct(Input.mousePosition);
                if (rez == rez1)
                {
                    if (rez1 == "No")
                    {
                        int a = 0;
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
                        // Deactivating triggers OnDisable, which clears aktivnidodatniekrani.
                        this.gameObject.SetActive(false);
                    }
                    else if (rez1 == "Yes")
                    {
                        int a = 0;
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", a);
                        Rate = true;
                        GameObject.Find("Komunikacija").SendMessage("RateLink");
                        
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
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
