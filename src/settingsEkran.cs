/*
 * Picks one of two settings layouts depending on whether the PlayerPrefs key "kupljeno" exists. It
 * sets KontrolaMacke.AktivanSettingsEkran while enabled.
 */
using UnityEngine;

public class settingsEkran : MonoBehaviour {

    public GameObject EkraniSettingsBezBuy, EkraniSettingsSaBuy;

	// Use this for initialization
	void Start () {
	
	}


    void OnEnable()
    {
        KontrolaMacke.AktivanSettingsEkran = true;

        if (PlayerPrefs.HasKey("kupljeno"))
        {
            EkraniSettingsBezBuy.SetActive(true);
            EkraniSettingsSaBuy.SetActive(false);
        }
        else
        {
            EkraniSettingsBezBuy.SetActive(false);
            EkraniSettingsSaBuy.SetActive(true);
        }

    }


    void OnDisable()
    {
        KontrolaMacke.AktivanSettingsEkran = false;
    }


    void OnApplicationPause(bool arg)
    {
        // arg is false when the app resumes, so a "kupljeno" key written while the app was in the
        // background switches the layout at once.
        if (!arg)
        {
            if (PlayerPrefs.HasKey("kupljeno"))
            {
                EkraniSettingsBezBuy.SetActive(true);
                EkraniSettingsSaBuy.SetActive(false);
            }
            else
            {
                EkraniSettingsBezBuy.SetActive(false);
                EkraniSettingsSaBuy.SetActive(true);
            }
        }

    }
}
