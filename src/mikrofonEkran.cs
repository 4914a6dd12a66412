/*
 * Leaves this scene for build index 1 on Escape or on a tap of "OKDugme"; the tap also plays the
 * dugme sound first. Before leaving, if at least one microphone exists, the first device is
 * started into this object's AudioSource, the source is stopped and the device is ended. Taps are
 * resolved by raycasting from Camera.main at press and at release.
 */
using System;
using UnityEngine;

public class mikrofonEkran : MonoBehaviour
{
    public AudioSource dugme;
    string rez = string.Empty;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Microphone.devices.Length > 0)
            {
                String z = Microphone.devices[0].ToString();
                // Starts recording into a looping one-second clip at 44100 Hz; Stop and
                // Microphone.End then shut it down again before the scene loads.
                GetComponent<AudioSource>().clip = Microphone.Start(z, true, 1, 44100);
                GetComponent<AudioSource>().Stop();
                Microphone.End(z);
            }
            // The scene loads whether or not a microphone was found.
            Application.LoadLevel(1);
        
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
                // Only a release on the same object name as the press counts as a tap.
                if (rez == rez1)
                {
                    if (rez1 == "OKDugme")
                    {
                        Debug.Log("kliknuo ok");
                        dugme.Play();
                        if (Microphone.devices.Length > 0)
                        {
                            String z = Microphone.devices[0].ToString();
                            GetComponent<AudioSource>().clip = Microphone.Start(z, true, 1, 44100);
                            GetComponent<AudioSource>().Stop();
                            Microphone.End(z);
                        }
                        Application.LoadLevel(1);
                    }
                }
            }
        }
    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
