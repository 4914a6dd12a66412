/*
 * Controls the play room. Every 8 seconds it plays the "minidugme" animation on DugmeMini when
 * KontrolaMacke.DaliHoceDaSeIgra is true. On enable, once the tutorial key exists and it is not
 * the first session, it asks Komunikacija three times about a video chest. The reply,
 * ProverioVideo, shows or hides kovceg.
 */
using UnityEngine;

public class sobaZaIgru : MonoBehaviour {

    public GameObject DugmeMini;// na 8 sec povecaj i smanji mini dugme da bi se uhodalo
    public GameObject kovceg;

	// Use this for initialization
	void Start () {
        InvokeRepeating("PromrdajDugme", 8f, 8f);
	}

    void ProverioVideo(string pom)
    {
        // "ima" shows the chest; any other value hides it.
        if (pom == "ima")
        {
            if (!kovceg.activeInHierarchy)
            {
                kovceg.SetActive(true);
            }
        }
        else
        {
            kovceg.SetActive(false);
        }
    }


    void OnEnable()
    {

        if (PlayerPrefs.HasKey("tutorijal") && prvaScena.nijePrvaSesija == true)
        {
            Debug.Log("zavrsio tutorijal");
            Invoke("Proveri", 1f);
            // Checks are repeated at 1, 2 and 5 seconds after enabling.
            Invoke("Proveri", 2);
            Invoke("Proveri",5);
        }

        if (GameObject.Find("KontrolaMacke") != null)
            GameObject.Find("KontrolaMacke").SendMessage("PremiumAnimacije",1);


        KontrolaMacke.GlavnaSoba = true;

    }

    void Proveri()
    {
        if(GameObject.Find("Komunikacija") != null)
        GameObject.Find("Komunikacija").SendMessage("ProveriVideokovceg");
    }

    void PromrdajDugme()
    {
        if(KontrolaMacke.DaliHoceDaSeIgra == true)
        DugmeMini.GetComponent<Animation>().Play("minidugme");
    }

    void OnDisable()
    {
        // The chest is hidden on leaving, so it reappears only after a new ProverioVideo "ima".
        kovceg.SetActive(false);
        KontrolaMacke.SobaZaIgruiKadJeMazis = false;
        KontrolaMacke.GlavnaSoba = false;
    }
}
