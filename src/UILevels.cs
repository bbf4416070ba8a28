/*
 * Steps through level labels on a timer. Each coroutine waits, adds 1 to the static
 * playerScripts.LevelScore, hides child n, shows child n+1 and starts the next one. Start adds the
 * first point, so from 0 the score stays at the shown child's index plus 1, and the sixteen steps
 * end on child 16 with LevelScore at 17, about 265 s in. The object needs at least 17 children, or
 * GetChild throws.
 */
using UnityEngine;
using System.Collections;

public class UILevels : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // WaitForSeconds runs on scaled time, so setting Time.timeScale to 0 pauses the whole
        // chain.
        StartCoroutine(seconds_Lvl());
        // Counts level 1 at once; the coroutine has only reached its 10 s wait when this runs.
        playerScripts.LevelScore +=1;

    }
    IEnumerator seconds_Lvl()
    {
        // Child 0 is hidden here but never shown by this script; this switch to child 1 happens 10
        // s after Start.
        yield return new WaitForSeconds(10);
        playerScripts.LevelScore += 1;

        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(true);
        print("seconde");
        StartCoroutine(thrd_Lvl());
        
    }
    IEnumerator thrd_Lvl()
    {
        // The longer 20 s wait puts child 2 at 30 s.
        yield return new WaitForSeconds(20);
        playerScripts.LevelScore +=1 ;

        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        print("thrd_Lvl");
        StartCoroutine(four_Lvl());
    }
    IEnumerator four_Lvl()
    {
        // Child 3 appears at 45 s; most later steps also wait 15 s.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(2).gameObject.SetActive(false);
        gameObject.transform.GetChild(3).gameObject.SetActive(true);
        print("four_Lvl");

        StartCoroutine(fIVE_Lvl());
    }
    IEnumerator fIVE_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(3).gameObject.SetActive(false);
        gameObject.transform.GetChild(4).gameObject.SetActive(true);
        print("five_Lvl");

        StartCoroutine(Six_Lvl());
    }
    IEnumerator Six_Lvl()
    {
        // This step waits 17 s, so child 5 appears at 77 s.
        yield return new WaitForSeconds(17);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(4).gameObject.SetActive(false);
        gameObject.transform.GetChild(5).gameObject.SetActive(true);
        print("sie_Lvl");

        StartCoroutine(Seven_Lvl());
    }
    IEnumerator Seven_Lvl()
    {
        // Child 6 appears at 92 s.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(5).gameObject.SetActive(false);
        gameObject.transform.GetChild(6).gameObject.SetActive(true);
        StartCoroutine(Eight_Lvl());
    }
    IEnumerator Eight_Lvl()
    {
        // The 38 s wait is the longest gap and brings in child 7 at 130 s.
        yield return new WaitForSeconds(38);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(6).gameObject.SetActive(false);
        gameObject.transform.GetChild(7).gameObject.SetActive(true);
        print("Eight_Lvl");

        StartCoroutine(Nine_Lvl());
    }
    IEnumerator Nine_Lvl()
    {
        // From here each step waits 15 s: child 8 at 145 s, child 9 at 160 s, and so on.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(7).gameObject.SetActive(false);
        gameObject.transform.GetChild(8).gameObject.SetActive(true);
        print("Nine_Lvl");

        StartCoroutine(Ten_Lvl());
    }
    IEnumerator Ten_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(8).gameObject.SetActive(false);
        gameObject.transform.GetChild(9).gameObject.SetActive(true);
        print("Ten_Lvl");

        StartCoroutine(Eleven_Lvl());
    }
    IEnumerator Eleven_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(9).gameObject.SetActive(false);
        gameObject.transform.GetChild(10).gameObject.SetActive(true);
        print("Elevan_Lvl");

        StartCoroutine(tweal_Lvl());
    }
    IEnumerator tweal_Lvl()
    {
        // Child 11 appears at 190 s, when LevelScore has reached 12 from a start of 0.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(10).gameObject.SetActive(false);
        gameObject.transform.GetChild(11).gameObject.SetActive(true);
        print("twelv_Lvl");

        StartCoroutine(Thirteen_Lvl());
    }
    IEnumerator Thirteen_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;

        gameObject.transform.GetChild(11).gameObject.SetActive(false);
        gameObject.transform.GetChild(12).gameObject.SetActive(true);
        print("thirty_Lvl");

        StartCoroutine(Fourteen_Lvl());
    }
    IEnumerator Fourteen_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(12).gameObject.SetActive(false);
        gameObject.transform.GetChild(13).gameObject.SetActive(true);
        print("Forty_Lvl");

        StartCoroutine(Fifteen_Lvl());
    }
    IEnumerator Fifteen_Lvl()
    {
        // Child 14 appears at 235 s with LevelScore at 15.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(13).gameObject.SetActive(false);
        gameObject.transform.GetChild(14).gameObject.SetActive(true);
        print("Fifty_Lvl");

        StartCoroutine(Sixteen_Lvl());
    }
    IEnumerator Sixteen_Lvl()
    {
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore +=  1;
        gameObject.transform.GetChild(14).gameObject.SetActive(false);
        gameObject.transform.GetChild(15).gameObject.SetActive(true);
        print("sixty_Lvl");

        StartCoroutine(Seventeen_Lvl());
    }
    IEnumerator Seventeen_Lvl()
    {
        // Last step: child 16 shows at 265 s and nothing further starts, so the label stays there
        // and LevelScore stops at 17.
        yield return new WaitForSeconds(15);
        playerScripts.LevelScore += 1 ;

        gameObject.transform.GetChild(15).gameObject.SetActive(false);
        gameObject.transform.GetChild(16).gameObject.SetActive(true);
        print("seventy_Lvl");
    }
}
