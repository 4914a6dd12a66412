/*
 * While enabled, sets KontrolaMacke.Kuhinja. It activates every slot only when PlayerPrefs has a
 * "tutorijal" key. Disabling hides all slots and clears the flag.
 */
using UnityEngine;

public class kuhinja : MonoBehaviour
{
    public GameObject[] slotovi;
    // Use this for initialization
    void OnEnable()
    {
        KontrolaMacke.Kuhinja = true;
        if (PlayerPrefs.HasKey("tutorijal"))
        {
            for (int i = 0; i < slotovi.Length; i++)
            {
                slotovi[i].SetActive(true);
            }
        }
    }
    void OnDisable()
    {
        for (int i = 0; i < slotovi.Length; i++)
        {
            slotovi[i].SetActive(false);
        }
        KontrolaMacke.Kuhinja = false;
    }
}
