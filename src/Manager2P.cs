/*
 * Runs a two-player noughts-and-crosses round on one device. Update turns a press and release on
 * the same named collider into a move, Unesi writes it into the nine-cell Stanje board,
 * PromeniPolja shows the markers, and ProveriKrajIgre looks for three in a row. A finished round
 * starts the SacekajIResetuj coroutine, which bumps the win or draw counter, saves it to
 * PlayerPrefs, shows a message for two seconds and calls Resetuj to clear the board. KrajIgre
 * blocks moves from the end of a round until Resetuj runs, while Igrac1 tracks whose turn it is
 * and carries over between rounds. The same click handler also switches to the single-player
 * object or loads scene 1.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

public class Manager2P : MonoBehaviour
{

    public AudioSource zvukPotez;

    public GameObject PobedioText;
    public GameObject NereshenoText;
    public GameObject PorukaX;
    public GameObject PorukaY;
    public GameObject GornjiMulti;
    public GameObject TurnZnakX;
    public GameObject TurnZnakY;
    public GameObject SingleGornji;
    public GameObject Singleplayer;
    public GameObject Poruka;
    /// <summary>
    /// Scoreboard texts: index 0 is X wins, 1 is O wins, 2 is draws, and every refresh in this
    /// class writes them in that order.
    /// </summary>
    public TextMesh[] Rezultati;

    /// <summary>
    /// Running totals, read from and written to PlayerPrefs under the "Multi" keys; each finished
    /// round adds one to exactly one of them in SacekajIResetuj.
    /// </summary>
    private int brojPobedaX;
    private int brojPobedaO;
    private int brojNereseno;

    private string[] JePobedio = { "wins!" , "wins!" , "Gagne!" , "Gewinnt!" , "Vince!" , 
            "Gana!" , "Ganha!" , "выигранный!" , "Kazanır!" , "Wygrywa!" , "Vyhrává!" , "wint!" , 
            "vinner!" , "je pobedio" , "je pobedio" , "nyeri!" , "Vyhrá!" , "wins!" , "Victorii!" , 
            "печели" , "는 이긴다!", "の勝ち！" , "κερδίζει" , "Vinder!" , "Voittaa!" , "Vinner!" , 
            "Menang!" };
            
    private string[] Neresheno ={ "Draw", "Draw" , "Match nul" , "Remis" , "Pareggio" , "Sorteo" , 
            "Empate" , "обращает" , "Berabere" , "Remis" , "Remíza" , "Gelijkspel" , "Oavgjort" , 
            "Nerešeno" , "Neriješeno" , "Eldöntetlen" , "Remíza" , "Draw" , "Remiză"  , 
            "равен резултат" , "무승부" , "引き分け"  , "Ισοπαλία" , "Uafgjort" , "Tasapeli" , "Uavgjort" , 
            "Seri"};

    private bool PrviIgrac;
    /// <summary>
    /// True when X (cell value 0) is to move, false when O (value 1) is; Unesi flips it after each
    /// mark and Update reads it to pick the value the next click writes.
    /// </summary>
    private bool Igrac1;
    private bool igrac2;

    /// <summary>
    /// Eight strike-through lines in the order ProveriKrajIgre uses: 0 to 2 are rows, 3 to 5
    /// columns, 6 the 0-4-8 diagonal and 7 the 2-4-6 diagonal.
    /// </summary>
    public GameObject[] Linije;

    /// <summary>
    /// Marks placed this round; reaching 9 with no completed line means the board is full and the
    /// round is a draw.
    /// </summary>
    private int brojPoteza;
    /// <summary>
    /// Board cells in row-major order (index = row * 3 + column): -1 empty, 0 X, 1 O. Start
    /// replaces any inspector value with nine empty cells.
    /// </summary>
    public int[] Stanje;


    private Material save;
    /// <summary>
    /// Set the moment a round ends so Unesi ignores clicks during the two-second message; Resetuj
    /// clears it.
    /// </summary>
    private bool KrajIgre;

    int[][] mat;
    /// <summary>
    /// One marker object per cell index for each side; PromeniPolja only activates them and Resetuj
    /// only deactivates them.
    /// </summary>
    public GameObject[] PoljaXPolja;
    public GameObject[] PoljaYPolja;

    public GameObject loaderGame;
    public AudioSource DugmeZvuk;

    /// <summary>
    /// Collider name under the pointer at the last press; compared on release so dragging from one
    /// cell to another places nothing.
    /// </summary>
    private string rez = string.Empty;

    /// <summary>
    /// Only the X key is tested; when it is missing, all three keys are written as zero and the
    /// counters keep their default of zero before the scoreboard shows them.
    /// </summary>
    void UcitajStatistiku()
    {
        if (PlayerPrefs.HasKey("brojPobedaXMulti"))
        {
            brojPobedaX = PlayerPrefs.GetInt("brojPobedaXMulti");
            brojPobedaO = PlayerPrefs.GetInt("brojPobedaOMulti");
            brojNereseno = PlayerPrefs.GetInt("brojNeresenoMulti");
        }
        else
        {
            PlayerPrefs.SetInt("brojPobedaXMulti", 0);
            PlayerPrefs.SetInt("brojPobedaOMulti", 0);
            PlayerPrefs.SetInt("brojNeresenoMulti", 0);
        }

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();

    }

    /// <summary>
    /// Called after every finished round, so the next UcitajStatistiku reads the updated totals.
    /// </summary>
    void SacuvajStatistiku()
    {
        PlayerPrefs.SetInt("brojPobedaXMulti", brojPobedaX);
        PlayerPrefs.SetInt("brojPobedaOMulti", brojPobedaO);
        PlayerPrefs.SetInt("brojNeresenoMulti", brojNereseno);
    }


    void Start()
    {
        UcitajStatistiku();
        Stanje = new int[9];

        for (int i = 0; i < 9; i++)
        {
            Stanje[i] = -1;
        }

        mat = new int[3][];
        for (int i = 0; i < 3; ++i)
        {
            mat[i] = new int[3];
        }

        // Integer Random.Range excludes the upper bound, so rand3 is 0 to 99 and values below 50
        // give X the first move half the time; otherwise Igrac1 stays false and O starts.
        int rand3 = Random.Range(0, 100);


        if (rand3 < 50)
        {
            PrviIgrac = true;
            Igrac1 = true;
        }
        // Clears the board and shows the turn indicator for the side chosen above.
        Resetuj(1);

    }

    /// <summary>
    /// Result codes: 3 means X won, 1 means O won and 2 a draw, matching the order Unesi tests
    /// them. Any other value leaves messages and counters untouched but still saves, shows Poruka,
    /// waits and resets.
    /// </summary>
    IEnumerator SacekajIResetuj(float t, int rez)
    {
        // Set before the wait so moves are blocked at once rather than after t seconds.
        KrajIgre = true;
        switch (rez)
        {
            case 1:
                PobedioText.SetActive(true);
                NereshenoText.SetActive(false);
                PorukaX.SetActive(false);
                PorukaY.SetActive(true);
                brojPobedaO++;
                break;

            case 2:
                PobedioText.SetActive(false);
                NereshenoText.SetActive(true);
                PorukaX.SetActive(false);
                PorukaY.SetActive(false);
                brojNereseno++;
                break;
            case 3:
                PobedioText.SetActive(true);
                NereshenoText.SetActive(false);
                PorukaX.SetActive(true);
                PorukaY.SetActive(false);
                brojPobedaX++;
                break;
        }
        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();
        SacuvajStatistiku();
        Poruka.SetActive(true);
        // Poruka stays visible for t seconds (2 when started from Unesi) before the board clears.
        yield return new WaitForSeconds(t);
        Poruka.SetActive(false);
        Resetuj(0);
    }


    /// <summary>
    /// Tests three rows, then three columns, then two diagonals, and stops at the first full line
    /// of vrednost, so only that line's Linije object is shown even if one move completes two
    /// lines. Empty cells hold -1, so calling with 0 or 1 never matches an empty line. Example:
    /// cells 0, 1 and 2 all 0 with vrednost 0 shows Linije[0] and returns true.
    /// </summary>
    public bool ProveriKrajIgre(int vrednost)
    {

        // horizontalno
        if ((Stanje[0] == Stanje[1]) && (Stanje[1] == Stanje[2]) && (Stanje[2] == vrednost))
        {
            Linije[0].SetActive(true);
            return true;
        }
        if ((Stanje[3] == Stanje[4]) && (Stanje[4] == Stanje[5]) && (Stanje[5] == vrednost))
        {
            Linije[1].SetActive(true);
            return true;
        }
        if ((Stanje[6] == Stanje[7]) && (Stanje[7] == Stanje[8]) && (Stanje[8] == vrednost))
        {
            Linije[2].SetActive(true);
            return true;
        }

        //vertikalno 
        if ((Stanje[0] == Stanje[3]) && (Stanje[3] == Stanje[6]) && (Stanje[6] == vrednost))
        {
            Linije[3].SetActive(true);
            return true;
        }

        if ((Stanje[1] == Stanje[4]) && (Stanje[4] == Stanje[7]) && (Stanje[7] == vrednost))
        {
            Linije[4].SetActive(true);
            return true;
        }
        if ((Stanje[2] == Stanje[5]) && (Stanje[5] == Stanje[8]) && (Stanje[8] == vrednost))
        {
            Linije[5].SetActive(true);
            return true;
        }

        //Dijagonalno
        if ((Stanje[0] == Stanje[4]) && (Stanje[4] == Stanje[8]) && (Stanje[8] == vrednost))
        {
            Linije[6].SetActive(true);
            return true;
        }
        if ((Stanje[2] == Stanje[4]) && (Stanje[4] == Stanje[6]) && (Stanje[6] == vrednost))
        {
            Linije[7].SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Writes igrac's value into the cell, hands the turn to the other side, redraws and counts the
    /// move. Callers check that the cell is empty. X is tested before O and both before the move
    /// count, so a line made on the ninth move is a win, not a draw. Example: X's ninth mark in
    /// cell 8 completing 2-5-8 makes ProveriKrajIgre(0) true and starts SacekajIResetuj(2f, 3).
    /// </summary>
    void Unesi(int polje, int igrac)
    {
        if (KrajIgre)
            return;
        if (igrac == 0)
        {
            Stanje[polje] = 0;
            Igrac1 = false;
        }
        else
        {
            Stanje[polje] = 1;
            Igrac1 = true;
        }

        PromeniPolja();

        brojPoteza++;
        if (ProveriKrajIgre(0))
        {
            StartCoroutine(SacekajIResetuj(2f, 3));
        }
        else if (ProveriKrajIgre(1))
        {
            StartCoroutine(SacekajIResetuj(2f, 1));
        }
        else if (brojPoteza == 9)
        {
            StartCoroutine(SacekajIResetuj(2f, 2));
        }
    }

    /// <summary>
    /// Clears cells, markers and strike lines, zeroes the move count and reopens input. Igrac1 is
    /// left alone, so the side that did not make the last move of the previous round goes first.
    /// For example, after X wins, Igrac1 is false and O starts.
    /// </summary>
    public void Resetuj(int tez)
    {

        // Start creates nine cells before its call, so the loop runs there; an array of four or
        // fewer entries skips the clearing.
        if (Stanje.Length > 4)
            for (int i = 0; i < 9; i++)
            {
                Stanje[i] = -1;
                PoljaXPolja[i].SetActive(false);
                PoljaYPolja[i].SetActive(false);
                // Linije has eight entries, one fewer than the cells, so index 8 is skipped.
                if (i != 8)
                    Linije[i].SetActive(false);
            }
        brojPoteza = 0;
        KrajIgre = false;

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();

        if (Igrac1)
        {
            TurnZnakX.SetActive(true);
            TurnZnakY.SetActive(false);
        }
        else
        {
            TurnZnakX.SetActive(false);
            TurnZnakY.SetActive(true);
        }

    }

    /// <summary>
    /// Walks all nine cells on every move instead of only the new one; since markers are never
    /// turned off here, only Resetuj removes them. It then shows the turn indicator from Igrac1,
    /// which Unesi has already flipped, and plays the move sound.
    /// </summary>
    void PromeniPolja()
    {
        for (int i = 0; i < 9; i++)
        {
            if (Stanje[i] == 0)
            {
                PoljaXPolja[i].SetActive(true);
            }
            else if (Stanje[i] == 1)
            {
                PoljaYPolja[i].SetActive(true);
            }
        }

        if (Igrac1)
        {
            TurnZnakX.SetActive(true);
            TurnZnakY.SetActive(false);
        }
        else
        {
            TurnZnakX.SetActive(false);
            TurnZnakY.SetActive(true);
        }


        zvukPotez.Play();
    }

    /// <summary>
    /// A press stores the collider name under the pointer. On release the pointer is cast again,
    /// and the action runs only when both names match and are non-empty.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // klik 
            rez = RaycastFunct(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            // podigao sa dugmeta prst - da se ne bi aktiviralo ako prevuce deo@
            if (!(rez == string.Empty))
            {
                string rez0 = RaycastFunct(Input.mousePosition);
                if (rez == rez0)
                {
                    switch (rez0)
                    {
                        case "Polje0":
                            // An occupied cell is ignored so a mark cannot be overwritten; Polje1
                            // to Polje8 repeat this, with Igrac1 choosing value 0 for X or 1 for
                            // O.
                            if (Stanje[0] == -1)
                                if (Igrac1)
                                {
                                    Unesi(0, 0);
                                }
                                else
                                {
                                    Unesi(0, 1);
                                }
                            break;
                        case "Polje1":
                            if (Stanje[1] == -1)
                                if (Igrac1)
                                {
                                    Unesi(1, 0);
                                }
                                else
                                {
                                    Unesi(1, 1);
                                }

                            break;
                        case "Polje2":
                            if (Stanje[2] == -1)
                                if (Igrac1)
                                {
                                    Unesi(2, 0);
                                }
                                else
                                {
                                    Unesi(2, 1);
                                }
                            break;
                        case "Polje3":
                            if (Stanje[3] == -1)
                                if (Igrac1)
                                {
                                    Unesi(3, 0);
                                }
                                else
                                {
                                    Unesi(3, 1);
                                }
                            break;
                        case "Polje4":
                            if (Stanje[4] == -1)
                                if (Igrac1)
                                {
                                    Unesi(4, 0);
                                }
                                else
                                {
                                    Unesi(4, 1);
                                }
                            break;
                        case "Polje5":
                            if (Stanje[5] == -1)
                                if (Igrac1)
                                {
                                    Unesi(5, 0);
                                }
                                else
                                {
                                    Unesi(5, 1);
                                }
                            break;
                        case "Polje6":
                            if (Stanje[6] == -1)
                                if (Igrac1)
                                {
                                    Unesi(6, 0);
                                }
                                else
                                {
                                    Unesi(6, 1);
                                }
                            break;
                        case "Polje7":
                            if (Stanje[7] == -1)
                                if (Igrac1)
                                {
                                    Unesi(7, 0);
                                }
                                else
                                {
                                    Unesi(7, 1);
                                }
                            break;
                        case "Polje8":
                            if (Stanje[8] == -1)
                                if (Igrac1)
                                {
                                    Unesi(8, 0);
                                }
                                else
                                {
                                    Unesi(8, 1);
                                }
                            break;
                        // Hands control to the single-player object: shows it and asks it to reset
                        // and load its own statistics, where DontRequireReceiver means a missing
                        // handler raises no error. It then deactivates this object so its Update
                        // stops handling clicks.
                        case "1PL":
                            DugmeZvuk.Play();
                            Poruka.SetActive(false);
                            GornjiMulti.SetActive(false);
                            Singleplayer.SetActive(true);
                            SingleGornji.SetActive(true);
                            Singleplayer.SendMessage("Resetuj", 1, SendMessageOptions.DontRequireReceiver);
                            Singleplayer.SendMessage("UcitajStatistiku", SendMessageOptions.DontRequireReceiver);
                            this.gameObject.SetActive(false);
                            break;
                        case "ExitDugme":
                            DugmeZvuk.Play();
                            // Sends the end-of-scene event to the object named Komunikacija, sets
                            // the static kontrolaEkrana.izIgrica flag, shows the loader and loads
                            // scene index 1.
                            UnityEngine.GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajIgrice:" + Application.loadedLevelName);
                            kontrolaEkrana.izIgrica = true;
                            loaderGame.SetActive(true);
                            Application.LoadLevel(1);
                            break;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Casts from the main camera through the given screen point for up to 30 units and returns the
    /// name of the first transform hit, or an empty string on a miss. The click handler matches
    /// these names against "Polje0" to "Polje8", "1PL" and "ExitDugme", so renaming those objects
    /// stops their input.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hitInfo = new RaycastHit();
        Ray cursorRay = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(cursorRay, out hitInfo, 30f))
        {
            return hitInfo.transform.name;
        }
        return string.Empty;
    }
}
