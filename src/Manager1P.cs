/*
 * Plays tic-tac-toe against the computer on Manager2P's board. The player places X by tapping a
 * field, and after each X a coroutine waits half a second and places O. Unesi writes every move
 * into the shared Tabla.Stanje (-1 empty, 0 X, 1 O), then either starts the end coroutine for a
 * win or a full board, or hands over the turn. Igrac1 is true while the player may move. Totals
 * are kept in PlayerPrefs under the "Single" keys and shown in Rezultati.
 */
using UnityEngine;
using System.Collections;

// The one-player game (the Singleplayer object): the player is X, the game plays O on Manager2P's board.
public class Manager1P : MonoBehaviour
{

    public Manager2P Tabla;
    /// <summary>
    /// These three labels show X wins, O wins and draws, in that order.
    /// </summary>
    public TextMesh[] Rezultati;

    private int brojPobedaX;
    private int brojPobedaO;
    private int brojNereseno;

    private bool Igrac1;
    private int brojPoteza;

    // the lines of three, three fields each
    private int[] linije = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0, 3, 6, 1, 4, 7, 2, 5, 8, 0, 4, 8, 2, 4, 6 };

    private string rez = string.Empty;

    /// <summary>
    /// Missing keys read as 0. The statistics reset also reaches this method through SendMessage.
    /// </summary>
    void UcitajStatistiku()
    {
        brojPobedaX = PlayerPrefs.GetInt("brojPobedaXSingle");
        brojPobedaO = PlayerPrefs.GetInt("brojPobedaOSingle");
        brojNereseno = PlayerPrefs.GetInt("brojNeresenoSingle");

        Rezultati[0].text = brojPobedaX.ToString();
        Rezultati[1].text = brojPobedaO.ToString();
        Rezultati[2].text = brojNereseno.ToString();
    }

    void SacuvajStatistiku()
    {
        PlayerPrefs.SetInt("brojPobedaXSingle", brojPobedaX);
        PlayerPrefs.SetInt("brojPobedaOSingle", brojPobedaO);
        PlayerPrefs.SetInt("brojNeresenoSingle", brojNereseno);
    }

    /// <summary>
    /// Result codes: 1 means O won, 2 a draw, 3 X won. Field taps are ignored while Poruka shows,
    /// and after t seconds the next game starts.
    /// </summary>
    IEnumerator SacekajIResetuj(float t, int rez)
    {
        Tabla.PobedioText.SetActive(rez != 2);
        Tabla.NereshenoText.SetActive(rez == 2);
        Tabla.PorukaX.SetActive(rez == 3);
        Tabla.PorukaY.SetActive(rez == 1);
        switch (rez)
        {
            case 1:
                brojPobedaO++;
                break;
            case 2:
                brojNereseno++;
                break;
            case 3:
                brojPobedaX++;
                break;
        }
        SacuvajStatistiku();
        UcitajStatistiku();
        Tabla.Poruka.SetActive(true);
        yield return new WaitForSeconds(t);
        Tabla.Poruka.SetActive(false);
        // Resetuj(0) leaves Igrac1 as the last move set it, so whoever did not make the last move
        // opens the next game. After the player's winning X the computer starts; after a draw the
        // opener made move 9, so the other side starts.
        Resetuj(0);
    }

    void Unesi(int polje, int igrac)
    {
        Tabla.Stanje[polje] = igrac;
        // After O the turn goes to the player, and after X to the computer.
        Igrac1 = igrac == 1;
        if (igrac == 0)
            Tabla.PoljaXPolja[polje].SetActive(true);
        else
            Tabla.PoljaYPolja[polje].SetActive(true);
        PromeniPotez();
        Tabla.zvukPotez.Play();

        brojPoteza++;
        // X is checked before O, and nine moves count as a draw only if neither has won.
        if (Tabla.ProveriKrajIgre(0))
        {
            StartCoroutine(SacekajIResetuj(2f, 3));
        }
        else if (Tabla.ProveriKrajIgre(1))
        {
            StartCoroutine(SacekajIResetuj(2f, 1));
        }
        else if (brojPoteza == 9)
        {
            StartCoroutine(SacekajIResetuj(2f, 2));
        }
        else if (!Igrac1)
        {
            StartCoroutine(PotezIgre());
        }
    }

    // Resetuj(1) starts a new match with the player's move, Resetuj(0) the next game
    public void Resetuj(int tez)
    {
        Tabla.Resetuj(tez);
        brojPoteza = 0;
        if (tez == 1)
            Igrac1 = true;
        PromeniPotez();
        if (!Igrac1)
            StartCoroutine(PotezIgre());
    }

    void PromeniPotez()
    {
        Tabla.TurnZnakX.SetActive(Igrac1);
        Tabla.TurnZnakY.SetActive(!Igrac1);
    }

    // the game's move: its own line of three, else the player's blocked, else the middle, else any free field
    IEnumerator PotezIgre()
    {
        yield return new WaitForSeconds(0.5f);
        int polje = NadjiPolje(1);
        if (polje == -1)
            polje = NadjiPolje(0);
        if (polje == -1 && Tabla.Stanje[4] == -1)
            polje = 4;
        // The loop ends only when a random draw hits a free field.
        while (polje == -1)
        {
            int r = Random.Range(0, 9);
            if (Tabla.Stanje[r] == -1)
                polje = r;
        }
        Unesi(polje, 1);
    }

    // the free field that completes a line holding two of vrednost, or -1
    int NadjiPolje(int vrednost)
    {
        // Example: X at 0 and 1 with 2 empty gives isti 2 and slobodno 2, so NadjiPolje(0) returns
        // 2. If the third field holds the other mark, slobodno stays -1 and the line is skipped.
        for (int i = 0; i < linije.Length; i += 3)
        {
            int isti = 0, slobodno = -1;
            for (int j = i; j < i + 3; j++)
            {
                if (Tabla.Stanje[linije[j]] == vrednost)
                    isti++;
                else if (Tabla.Stanje[linije[j]] == -1)
                    slobodno = linije[j];
            }
            if (isti == 2 && slobodno != -1)
                return slobodno;
        }
        return -1;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
        }
        // A release counts only when the press hit something and the release hits the same name.
        if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            string rez0 = RaycastFunct(Input.mousePosition);
            if (rez == rez0)
            {
                if (rez0.StartsWith("Polje"))
                {
                    // "Polje3" gives Substring(5) "3", which is field 3.
                    int polje = int.Parse(rez0.Substring(5));
                    if (Igrac1 && Tabla.Stanje[polje] == -1 && !Tabla.Poruka.activeSelf)
                        Unesi(polje, 0);
                }
                else if (rez0 == "2PL")
                {
                    Tabla.DugmeZvuk.Play();
                    // Turning this object off also stops any running PotezIgre or SacekajIResetuj,
                    // so Poruka is hidden explicitly.
                    Tabla.Poruka.SetActive(false);
                    Tabla.SingleGornji.SetActive(false);
                    Tabla.GornjiMulti.SetActive(true);
                    Tabla.gameObject.SetActive(true);
                    Tabla.Resetuj(1);
                    Tabla.SendMessage("UcitajStatistiku");
                    this.gameObject.SetActive(false);
                }
                else if (rez0 == "ExitDugme")
                {
                    Tabla.DugmeZvuk.Play();
                    UnityEngine.GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "KrajIgrice:" + Application.loadedLevelName);
                    kontrolaEkrana.izIgrica = true;
                    Tabla.loaderGame.SetActive(true);
                    Application.LoadLevel(1);
                }
            }
        }
    }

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
