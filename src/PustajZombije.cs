/*
 * Spawns objects on a timer by activating inactive children of obicniHolder and placing them at
 * the centre of one or two of five equal-width columns across the screen. Update advances timer
 * during unpaused play and wraps it to 0 after 67 seconds. Baci re-invokes itself after
 * brzinaPadanja seconds and reads timer to pick a window, which sets the child index range, the
 * delay, and single or paired placement. Pokreni collects the inactive children in that range and
 * activates random ones. TreciKrug and the static drugiKrug and treciKrug flags shorten the delay
 * in the last two windows, and glavnaKontrola.KrajIgre ends the loop.
 */
using UnityEngine;
using System.Collections;

public class PustajZombije : MonoBehaviour {

    /// <summary>
    /// Children are pooled here: the code never creates objects, it only moves and activates
    /// existing inactive children. GetChild throws on an index past the child count, so there must
    /// be at least max children, which is 84 in the last window.
    /// </summary>
    public Transform obicniHolder;

    /// <summary>
    /// Static, so it keeps its value across a scene reload, and Start clears it for each game.
    /// Update sets it on the first wrap of timer and TreciKrug clears it. While it or treciKrug is
    /// set, the last two windows use a shorter delay.
    /// </summary>
    public static bool drugiKrug = false;
    /// <summary>
    /// World x of the left screen edge, set once in Start.
    /// </summary>
    float sirinaLevo;
    float sirinaDesno;
    /// <summary>
    /// Width of one of five columns. Column k (0 to 4) is centred at sirinaLevo + razmak/2 +
    /// k*razmak.
    /// </summary>
    float razmak;
    /// <summary>
    /// Delay in seconds before the next Baci call. Each window overwrites it, and in the gaps
    /// between windows the last value stays.
    /// </summary>
    float brzinaPadanja;
    /// <summary>
    /// Seconds of play in the current cycle. It is public, so the inspector can give it a starting
    /// value, and Update resets it to 0 after 67.
    /// </summary>
    public float timer;
    /// <summary>
    /// Together with min, forms the half-open range [min, max) of child indices that Pokreni may
    /// use.
    /// </summary>
    int max;
    int min;
    /// <summary>
    /// Indices of the inactive children found by the latest Pokreni call, rebuilt on every call.
    /// </summary>
    int[] pomocniNiz;
    /// <summary>
    /// True while timer lies outside every window, which skips spawning for that call.
    /// </summary>
    bool stani;
    /// <summary>
    /// True for the 4 seconds before treciKrug turns on, and blocks spawning for that span.
    /// </summary>
    bool staniPredTreciKrug;
    /// <summary>
    /// Selects paired placement (patterns 6 to 15) instead of single placement (1 to 5).
    /// </summary>
    bool DvaURedu;
    public static bool treciKrug;
    /// <summary>
    /// Lets the last window start TreciKrug only once per component instance.
    /// </summary>
    bool jednom = true;
    /// <summary>
    /// Lets only the first wrap of timer set drugiKrug.
    /// </summary>
    bool jednomDrugiKrug = true;

	void Start () {

        // Static flags keep their values across scene loads, so they are reset here for each new
        // game.
        DvaURedu = false;
        drugiKrug = false;
        treciKrug = false;


        // Converts the screen edges to world x. For example, edges at -5 and 5 give razmak 2, with
        // column centres at -4, -2, 0, 2 and 4.
        sirinaLevo = Camera.main.ScreenToWorldPoint(new Vector3(0, 0)).x;
        sirinaDesno = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0)).x;
        razmak = (sirinaDesno - sirinaLevo) / 5;
        brzinaPadanja = 0.85f;
        max = 15; // max za prvi krug

        // Starts the self-rescheduling Baci loop after an initial 0.85 seconds.
        Invoke("Baci", brzinaPadanja);

      
	}
    /// <summary>
    /// Started once, from the last window. WaitForSeconds uses scaled time, so a pause at timeScale
    /// 0 stretches these waits. After 128 seconds it blocks spawning for 4 more seconds, then swaps
    /// drugiKrug for treciKrug. In this class both flags have the same effect on the delay.
    /// </summary>
    IEnumerator TreciKrug()
    {
        yield return new WaitForSeconds(128);
        staniPredTreciKrug = true;
        yield return new WaitForSeconds(4);
        staniPredTreciKrug = false;
        drugiKrug = false;
        treciKrug = true;
    
    }
    /// <summary>
    /// Picks a window from timer, spawns at most one pattern, then schedules itself again. The
    /// windows are open intervals with gaps between them, so timer 9, or exactly 10, takes the else
    /// branch and nothing spawns. Example: timer 20 gives paired placement from children 25 to 39,
    /// with the next call 0.6 seconds later.
    /// </summary>
    void Baci() {
        
        // This window also covers the start of every cycle after timer wraps to 0.
        if (timer < 8) {
            DvaURedu = true;
            stani = false;
            brzinaPadanja = 0.8f;
            min = 0;
            max = 15;
        }
        else if (timer > 10 && timer < 16)
        {
            DvaURedu = false;
            stani = false;
            brzinaPadanja = 0.65f;
            min = 15;
            max = 25;
           
        }
        else if (timer > 17 && timer < 26)
        {
            DvaURedu = true;
            stani = false;
            brzinaPadanja = 0.6f;
            min = 25;
            max = 40;
        }
        else if (timer > 28 && timer < 35)
        {
            DvaURedu = false;
            stani = false;
            brzinaPadanja = 0.65f;
            min = 40;
            max = 50;
        }
        else if (timer > 37 && timer < 47)
        {
            DvaURedu = true;
            stani = false;
            // Once either later flag is set, the delay drops from 0.5 to 0.4 seconds.
            if (drugiKrug || treciKrug)
            {
                brzinaPadanja = 0.4f;
            }
            else
            {
                brzinaPadanja = 0.5f;
            }
            min = 50;
            max = 70;
        }
        else if (timer > 50 && timer < 63)
        {
            DvaURedu = true;
            stani = false;
            if (drugiKrug || treciKrug)
            {
                brzinaPadanja = 0.4f;
            }
            else
            {
                brzinaPadanja = 0.45f;
            }
            // Children 65 to 69 also belong to the previous window's range of 50 to 69.
            min = 65;
            max = 84;
            // Keeps each later entry into this window from starting another TreciKrug.
            if (jednom)
            {
                jednom = false;
                StartCoroutine("TreciKrug");
            }                       
        }
        else
        {           
            // Leaves min, max, DvaURedu and brzinaPadanja as the last window set them; only
            // spawning is skipped.
            stani = true;
        }
       
        // Even inside a window, staniPredTreciKrug holds back spawning.
        if (!stani && !staniPredTreciKrug)
        {
            
            if (DvaURedu)
            {
                // Integer Random.Range excludes its upper bound, so pustaj runs from 0 to 199.
                // Each of the ten pair patterns gets 20 values, a 10% chance, and the final < 201
                // test catches 180 to 199.
                int pustaj = Random.Range(0, 200);
                if (pustaj < 20)
                {
                    Pokreni(6);
                }
                else if (pustaj < 40)
                {
                    Pokreni(7);
                }
                else if (pustaj < 60)
                {
                    Pokreni(8);
                }
                else if (pustaj < 80)
                {
                    Pokreni(9);
                }
                else if (pustaj < 100)
                {
                    Pokreni(10);
                }
                else if (pustaj < 120)
                {
                    Pokreni(11);
                }
                else if (pustaj < 140)
                {
                    Pokreni(12);
                }
                else if (pustaj < 160)
                {
                    Pokreni(13);
                }
                else if (pustaj < 180)
                {
                    Pokreni(14);
                }
                else if (pustaj < 201)
                {
                    Pokreni(15);
                }
            }
            else
            {
                // Values 0 to 99 split into five runs of 20, so each single column has a 20%
                // chance.
                int pustaj = Random.Range(0, 100);
                if (pustaj < 20)
                {
                    Pokreni(1);
                }
                else if (pustaj < 40)
                {
                    Pokreni(2);
                }
                else if (pustaj < 60)
                {
                    Pokreni(3);
                }
                else if (pustaj < 80)
                {
                    Pokreni(4);
                }
                else if (pustaj < 101)
                {
                    Pokreni(5);
                }
            }
        }

        // Only one call is scheduled at a time, so a brzinaPadanja set in this call becomes the
        // next delay. Once KrajIgre is set the loop stops, and nothing in this class restarts it.
        if (glavnaKontrola.KrajIgre)
        {
            CancelInvoke("Baci");
        }
        else
        {
            Invoke("Baci", brzinaPadanja);
        }
	}

    /// <summary>
    /// Patterns 1 to 5 place one child in column arg - 1. Patterns 6 to 15 place two, in columns
    /// 0,1 / 1,2 / 2,3 / 3,4 / 0,4 / 1,3 / 0,3 / 1,4 / 2,4 / 0,2 in that order. Two passes over
    /// [min, max) first count and then list the inactive children, so the array is exactly full. If
    /// none are inactive, the method returns before picking.
    /// </summary>
    void Pokreni(int arg) {

        int dužinaNiza = 0;

        for (int i = min; i < max; i++)
        {
            if (!obicniHolder.GetChild(i).gameObject.activeInHierarchy)
            {
                dužinaNiza++;
            }
        }
        if (dužinaNiza == 0)
            return;
        pomocniNiz = new int[dužinaNiza];


        int brojac = 0;
        for (int i = min; i < max; i++)
        {
            if (!obicniHolder.GetChild(i).gameObject.activeInHierarchy)
            {
                pomocniNiz[brojac] = i;
                brojac++;
            }
        }

        if (arg == 1) {

            int Field;
            // Every listed inactive index has an equal chance.
            Field = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field]).gameObject.activeInHierarchy)
            {
                // Only x depends on the column. The y and z values come from obicniHolder's world
                // position, so every placement starts at the holder's height.
                obicniHolder.GetChild(pomocniNiz[Field]).position = new Vector3(sirinaLevo + (razmak / 2) + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field]).gameObject.SetActive(true);
            }
        }
        else if (arg == 2)
        {

            int Field;
            Field = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field]).position = new Vector3(sirinaLevo + (razmak / 2) + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field]).gameObject.SetActive(true);
            }
        }
        else if (arg == 3)
        {

            int Field;
            Field = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field]).position = new Vector3(sirinaLevo + (razmak / 2) + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field]).gameObject.SetActive(true);
            }
        }
        else if (arg == 4)
        {

            int Field;
            Field = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field]).position = new Vector3(sirinaLevo + (razmak / 2) + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field]).gameObject.SetActive(true);
            }
        }
        else if (arg == 5)
        {

            int Field;
            Field = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field]).position = new Vector3(sirinaLevo + (razmak / 2) + (arg - 1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field]).gameObject.SetActive(true);
            }
        }

        else if (arg == 6)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                // First of the pair, in column 0; the second goes to column 1.
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            // The two indices are drawn independently. If they match, this check finds the child
            // already active, and only the first column gets one.
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 7)
        {
            // prvo
            int Field1;
            // Adjacent columns 1 and 2.
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 8)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 9)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }
        else if (arg == 10)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                // The two outer columns, 0 and 4.
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }
        else if (arg == 11)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 12)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (3) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 13)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (1) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 14)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (4) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }

        else if (arg == 15)
        {
            // prvo
            int Field1;
            Field1 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field1]).position = new Vector3(sirinaLevo + (razmak / 2) + (0) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field1]).gameObject.SetActive(true);
            }

            // drugo
            int Field2;
            Field2 = Random.Range(0, pomocniNiz.Length);
            if (!obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.activeInHierarchy)
            {
                obicniHolder.GetChild(pomocniNiz[Field2]).position = new Vector3(sirinaLevo + (razmak / 2) + (2) * razmak, obicniHolder.position.y, obicniHolder.position.z);
                obicniHolder.GetChild(pomocniNiz[Field2]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Counts only unpaused play before the game ends, so timer, and with it the window choice,
    /// freezes while paused.
    /// </summary>
    void Update() {
        
        if (!glavnaKontrola.KrajIgre && !glavnaKontrola.upaljenaPauza)
        {
            timer += Time.deltaTime;
            if (timer > 67)
            {
                // Example: TreciKrug starts near timer 50 of the first cycle, and drugiKrug is set
                // at the first wrap at 67 s. About 182 s of play in (50 + 128 + 4), treciKrug
                // replaces it, while timer keeps cycling through the same windows.
                if (jednomDrugiKrug)
                {
                    jednomDrugiKrug = false;
                    drugiKrug = true;
                }
                timer = 0;
            }
        }
        
    }
}
