/*
 * Runs the share and contact panel. Escape or the close button sends UpaliEkran 1 to an object
 * named KontrolaEkrana, and the other buttons forward their own message names to an object named
 * Komunikacija. Buttons are matched by raycasting on both press and release, and
 * KontrolaMacke.aktivnidodatniekrani is set while the panel is enabled.
 */
using UnityEngine;

public class shareContacrtEkran : MonoBehaviour {

    public ZvuciSve ctrlZvuka;

    public Camera HudCamera;
    private string rez = string.Empty;

    void OnEnable()
    {
        KontrolaMacke.aktivnidodatniekrani = true;
    }

    void OnDisable()
    {
        KontrolaMacke.aktivnidodatniekrani = false;
    }

    void Update()
    {
        // Checked every frame regardless of touches; in Unity on Android, the back key arrives as
        // KeyCode.Escape.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 1);
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {

            string pom = RaycastFunct(Input.mousePosition);
            // Acts only when the release hits the same collider as the press.
            if (rez == pom)
            {
                if (pom == "ContactDuugmmeClose")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 1);
                }
                else if (pom == "1FaceLike")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("FaceLike");
                }
                else if (pom == "2FollowUs")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("FollowUS");
                }
                else if (pom == "3Share")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("Share");
                }
                else if (pom == "4MailUS")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("MailUS");
                }
                else if (pom == "5RateUS")
                {
                    ctrlZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("RateUS");
                }
            }
        }

    }


    string RaycastFunct(Vector3 tach)
    {

        RaycastHit hit;
        // Same raycast as the settings screen: the point is pushed 4.71 units along z and the ray
        // is cast 30 units.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }





}
