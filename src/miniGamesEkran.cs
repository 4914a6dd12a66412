using UnityEngine;

public class miniGamesEkran : MonoBehaviour
{
    public static float GranicaGore = 6.69f;
    public ZvuciSve ctrlZvuka;
    public Camera HudCamera;

    float Vreme;
    public Transform HolderSlider;
    float granicaDole = 0.16f;
    float PocetnaMis;
    float PocetnaSlider;

    bool PoceoScroll;
    string rez = string.Empty;

    void OnEnable()
    {
        KontrolaMacke.aktivnidodatniekrani = true;
    
    }
    void OnDisable()
    {
        KontrolaMacke.paliMiniGamesizLevoMenija = false;
        KontrolaMacke.aktivnidodatniekrani = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (KontrolaMacke.paliMiniGamesizLevoMenija == false)
            {
                GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 2);
            }
            else if (KontrolaMacke.paliMiniGamesizLevoMenija == true)
            {
                GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 5);
            }

        }
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
            Vreme = Time.realtimeSinceStartup;
            PocetnaSlider = HolderSlider.localPosition.y;
            PocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition).y;
            if (rez != "BlokMain" && rez != "Blok")
            {
                PoceoScroll = true;
            }
        }
        if (Input.GetMouseButton(0))
        {

            if (PoceoScroll)
            {
                float YPOmeraj = 0;
                YPOmeraj = PocetnaSlider - (PocetnaMis - HudCamera.ScreenToWorldPoint(Input.mousePosition).y);
                HolderSlider.localPosition = Vector3.MoveTowards(HolderSlider.localPosition, new Vector3(HolderSlider.localPosition.x, Mathf.Clamp(YPOmeraj, granicaDole, GranicaGore), HolderSlider.localPosition.z), .4f);
            }



        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                PoceoScroll = false;
                if (rez != string.Empty)
                {
                    string rez1;
                    rez1 = RaycastFunct(Input.mousePosition);
                    if (rez == rez1)
                    {
                        if (Time.realtimeSinceStartup - Vreme < 0.15f)
                        {
                            if (rez == rez1)
                            {
                                if (rez1 == "MiniDuugmmeClose")
                                {
                                    ctrlZvuka.PustiZvuk(0);
                                    if (KontrolaMacke.paliMiniGamesizLevoMenija == false)
                                    {
                                        GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 2);
                                    }
                                    else
                                    {
                                        GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 5);
                                    }
                                }
                                else if (rez1 == "JumpIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Jumping");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:6dogJump");
                                    Debug.Log("JumpIgra");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(6);
                                }
                                else if (rez1 == "FlappyIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Flappy");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:2flappyDog");
                                    Debug.Log("2Igra");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(2);
                                }
                                else if (rez1 == "FoodIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Food");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:3foodDrop");
                                    Debug.Log("3Igra");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(3);
                                }
                                else if (rez1 == "WatchIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "WatchOut");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:4watchOut");
                                    Debug.Log("4Igra");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(4);
                                }
                                else if (rez1 == "SpikesIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Spikes");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:5DogSpikes");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(5);
                                }
                                else if (rez1 == "MasterMindIgra")
                                {
                                    KontrolaMacke.UsaoUMiniIgricu = true;
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Master");
                                    PocetniMastermind.IzMastermind = false;
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:7Mastermind");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(7);
                                }
                                else if (rez1 == "SmashIgra")
                                {
                                    KontrolaMacke.UsaoUMiniIgricu = true;
                                    KontrolaMacke.PoceoDaIgraMiniIgricu = true;
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "Smash");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:9Smash");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(9);
                                }
                                else if (rez1 == "XOIgra")
                                {
                                    KontrolaMacke.UsaoUMiniIgricu = true;
                                    KontrolaMacke.PoceoDaIgraMiniIgricu = true;
                                    GameObject.Find("Komunikacija").SendMessage("UcitajReklame", "TicTac");
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "PocetakIgrice:8IksOks");
                                    ctrlZvuka.PustiZvuk(0);
                                    Application.LoadLevel(8);
                                }
                                else if (rez1 == "TalkingSantaIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:TalkingSanta");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("SantaClaus");
                                
                                }
                                else if (rez1 == "TalkingPigIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:TalkingPig");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("TalkingPig");
                                }
                                else if (rez1 == "Majice")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "IdeNaMajice");
                                    ctrlZvuka.PustiZvuk(0);
                                    Majice();
                                }
                                else if (rez1 == "TalkingMonkeyIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:TalkingMonkey");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("TalkingMankey");
                                }
                                else if (rez1 == "TalkingCatIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:TalkingCat");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("TalkingCat");
                                
                                }
                                else if (rez1 == "TalkingDogIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:TalkingDog");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("TalkingDog");
                                }
                                else if (rez1 == "MyKittyIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:MyTalkingKitty");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("MyTalkingCat");
                                }
                                else if (rez1 == "MyPinocchioIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:MyPinocchio");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("MyPinocchio");
                                }
                                else if (rez1 == "MyEliIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:MyEli");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("MyEli");
                                }
                                else if (rez1 == "MyGuIgra")
                                {
                                    GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "OtvaraIgricu:MyGu");
                                    ctrlZvuka.PustiZvuk(0);
                                    MiniIgrica("MyGu");
                                }

                            }
                        }
                    }
                }
            }

        }
    }
    void Majice()
    {
        Debug.Log("majice");
#if UNITY_ANDROID
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OtvoriMajice");
            }
        }
#endif



    }

    void MiniIgrica(string ime)
    {
#if UNITY_ANDROID
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OtvoriIgricu", ime);
            }
        }
#endif


    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;

        }
        return string.Empty;
    }
}
