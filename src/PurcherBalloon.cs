/*
 * Runs the balloon shop screen: it shows which balloons are unlocked, sells locked ones for stored
 * coins, grants coins for a finished rewarded ad and starts play with the chosen balloon. Unlock
 * state and the coin total live in PlayerPrefs, and Update redraws both from there every frame.
 * Buying takes two steps: a BalloonsN handler marks one balloon as pending and shows its price,
 * then video_Check pays for it and Result_Knife writes its key to 0, which All_Check reads as
 * unlocked. The Balloons1 and Balloons_Selected_N handlers store index N-1 in
 * GameManager.SelectedBalloonNumber and load the play scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class PurcherBalloon : MonoBehaviour

{

    public Image UIDisplayBalloons;
    /// <summary>
    /// Coin prices for balloons 2 to 9, set in the Inspector. Each is shown as the unlock price and
    /// subtracted from the stored total in video_Check, so a price of 0 makes that balloon free.
    /// </summary>
    public int video2_Balloons2;
    public int video3_Balloons3;
    public int video4_Balloons4;
    public int video5_Balloons5;
    public int video6_Balloons6;
    public int video7_Balloons7;
    public int video8_Balloons8;
    public int video9_Balloons9;
    /// <summary>
    /// Shows the pending balloon's price; Result_Knife empties it after a purchase.
    /// </summary>
    public Text selectedMSG ;
    public Text Video_Msg;
    public Text cointxt;
 
    public GameObject OrangeParticle;
    public GameObject GreenParticle;
    public GameObject BlueParticle;

    /// <summary>
    /// Template that is cloned at its own position each time a purchase lacks coins, giving a new
    /// object per failed attempt.
    /// </summary>
    public GameObject Rising_TXT;
    /// <summary>
    /// Holds two groups of per-balloon entries, child 0 and child 1, where entry i in each group
    /// matches balloon i+1 and its All_game key.
    /// </summary>
    public GameObject Penel1;
    /// <summary>
    /// Shown while no rewarded ad is ready and hidden once one starts.
    /// </summary>
    public GameObject LoadingMSG;
    public GameObject LoadingLevel_Obj;
 
    /// <summary>
    /// Pending-purchase flags for balloons 2 to 9. Each BalloonsN handler sets its own flag and
    /// clears the rest, and Result_Knife clears it after a purchase, so at most one is true at a
    /// time.
    /// </summary>
    private bool Balloons_bool_2;
    private bool Balloons_bool_3;
    private bool Balloons_bool_4;
    private bool Balloons_bool_5;
    private bool Balloons_bool_6;
    private bool Balloons_bool_7;
    private bool Balloons_bool_8;
    private bool Balloons_bool_9;


    /// <summary>
    /// GameObject.Find only sees active objects, so MainMenu must be active; its first child is
    /// shown before this shop object hides itself.
    /// </summary>
    public void BackMenu()
    {
        MEnu.balloonchoi_bool = true;
        GameObject.Find("MainMenu").transform.GetChild(0).gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Polling every frame means a purchase or ad reward shows up on the next frame without an
    /// explicit refresh.
    /// </summary>
    void Update()
    {
        All_Check();
        cointxt.text = "$ " + PlayerPrefs.GetInt(GameManager.TotalCoin);
    }

    /// <summary>
    /// A key equal to 0 means the balloon is owned: its entry under child 0 is switched on and its
    /// match under child 1 is switched off. PlayerPrefs returns 0 for a key never written, so a
    /// balloon shows as locked only while its key holds a nonzero value. A nonzero value leaves
    /// both entries as they are, so this only ever switches one way. Entry 0 of each group, the
    /// first balloon, has no key and is never touched.
    /// </summary>
    public void All_Check()
    {
      
        if (PlayerPrefs.GetInt(GameManager.All_game2) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(1).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(1).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_Game3) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(2).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(2).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_game4) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(3).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(3).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_game5) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(4).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(4).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_game6) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(5).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(5).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_game7) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(6).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(6).transform.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameManager.All_game8) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(7).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(7).transform.gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt(GameManager.All_game9) == 0)
        {
            Penel1.transform.GetChild(0).transform.GetChild(8).transform.gameObject.SetActive(true);
            Penel1.transform.GetChild(1).transform.GetChild(8).transform.gameObject.SetActive(false);
        }
     

    }
    /// <summary>
    /// The first balloon needs no key and keeps the current preview sprite; index 0 matches
    /// balloons[0] in Balloons.
    /// </summary>
    public void Balloons1()
    {
        GameManager.SelectedBalloonNumber = 0;

        Loading_level();
    }
    /// <summary>
    /// Each Balloons_Selected_N handler loads Balloons/Balloons_N from a Resources folder for the
    /// preview and stores N-1. For example, Balloons_Selected_5 leaves 4, and the play scene picks
    /// balloons[4]. Resources.Load returns null when the path is missing.
    /// </summary>
    public void Balloons_Selected_2()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_2");
        GameManager.SelectedBalloonNumber = 1;
        Loading_level();
    }
    public void Balloons_Selected_3()
    {

        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_3");
        GameManager.SelectedBalloonNumber = 2;
        Loading_level();
    }
    public void Balloons_Selected_4()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_4");
        GameManager.SelectedBalloonNumber = 3;
        Loading_level();
    }
    public void Balloons_Selected_5()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_5");
        GameManager.SelectedBalloonNumber = 4;
        print("$$$$$$" + GameManager.SelectedBalloonNumber);
        Loading_level();
    }
    public void Balloons_Selected_6()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_6");
        GameManager.SelectedBalloonNumber = 5;
       
        Loading_level();
    }
    public void Balloons_Selected_7()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_7");
        GameManager.SelectedBalloonNumber = 6;
      
        Loading_level();
    }
    public void Balloons_Selected_8()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_8");
        GameManager.SelectedBalloonNumber = 7;
        Loading_level();
    }
    public void Balloons_Selected_9()
    {
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_9");
        GameManager.SelectedBalloonNumber = 8;
        Loading_level();
    }
    /// <summary>
    /// Loading a scene replaces this one, so only static fields such as
    /// GameManager.SelectedBalloonNumber carry the choice into play.
    /// </summary>
    void Loading_level()
    {
        SceneManager.LoadScene("PlayGame");
    }
  
    /// <summary>
    /// Marks balloon 2 as pending, shows its price and preview, and clears every other flag so the
    /// else-if chain in video_Check sees only this one. Calling it again just repeats the same
    /// state.
    /// </summary>
    public void Balloons2()
    {
        Balloons_bool_2 = true;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_2");
        selectedMSG.text = "Unlock Coin " + video2_Balloons2;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
       
      
    }
    public void Balloons3()
    {
        Balloons_bool_3 = true;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_3");
        selectedMSG.text = "Unlock Coin " + video3_Balloons3;
        Balloons_bool_2 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
       

    }
    public void Balloons4()
    {
        Balloons_bool_4 = true;
        selectedMSG.text = "Unlock Coin " + video4_Balloons4;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_4");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
       
    }
    public void Balloons5()
    {
        Balloons_bool_5 = true;
        selectedMSG.text = "Unlock Coin " + video5_Balloons5;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_5");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
    }
    public void Balloons6()
    {
        Balloons_bool_6 = true;
        selectedMSG.text = "Unlock Coin " + video6_Balloons6;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_6");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
    }
    public void Balloons7()
    {
        Balloons_bool_7 = true;
        selectedMSG.text = "Unlock Coin " + video7_Balloons7;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_7");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_8 = false;
        Balloons_bool_9 = false;
    }
    public void Balloons8()
    {
        Balloons_bool_8 = true;
        selectedMSG.text = "Unlock Coin " + video8_Balloons8;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_8");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_9 = false;
    }
    /// <summary>
    /// Balloon 9 maps to All_game9 in Result_Knife and to index 8 through Balloons_Selected_9.
    /// </summary>
    public void Balloons9()
    {
        Balloons_bool_9 = true;
        selectedMSG.text = "Unlock Coin " + video9_Balloons9;
        UIDisplayBalloons.sprite = Resources.Load<Sprite>("Balloons/Balloons_9");
        Balloons_bool_2 = false;
        Balloons_bool_3 = false;
        Balloons_bool_4 = false;
        Balloons_bool_5 = false;
        Balloons_bool_6 = false;
        Balloons_bool_7 = false;
        Balloons_bool_8 = false;
    }
    /// <summary>
    /// Pays for the one pending balloon. The chain tests flags 2 to 9 in order and acts on the
    /// first true one. If the stored total is at least the price, the price is subtracted and saved
    /// before Result_Knife unlocks the balloon; with 700 coins and a price of 500, 200 is saved.
    /// Short of coins, only the Rising_TXT clone appears and the flag stays set, so a retry after
    /// earning coins needs no reselection.
    /// </summary>
    public void video_Check()
    {


        if (Balloons_bool_2)
        {
            // With 300 coins and a price of 500 this check fails and no coins move.
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video2_Balloons2)
            {
                print("***************GET COin*************");
                // The total is read again here; nothing between the two reads changes it, so the
                // check and the subtraction use the same value.
                int Balloons_Purcher2 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video2_Balloons2;
                print("Total Coin Display" + Balloons_Purcher2);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher2);
                PlayerPrefs.Save();

                // Called only after the new total is saved, so the unlock key is written only once
                // the coins are gone.
                Result_Knife();
            }
            else
            {

                // The clone appears at the template's own position and rotation; coins and the
                // pending flag are unchanged.
                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_3)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video3_Balloons3)
            {
                print("***************GET COin*************");
                int Balloons_Purcher3 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video3_Balloons3;
                print("Total Coin Display" + Balloons_Purcher3);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher3);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }

        }


        else if (Balloons_bool_4)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video4_Balloons4)
            {
                print("***************GET COin*************");
                int Balloons_Purcher4 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video4_Balloons4;
                print("Total Coin Display" + Balloons_Purcher4);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher4);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_5)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video5_Balloons5)
            {
                print("***************GET COin*************");
                int Balloons_Purcher5 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video5_Balloons5;
                print("Total Coin Display" + Balloons_Purcher5);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher5);
                PlayerPrefs.Save();


                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_6)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video6_Balloons6)
            {
                print("***************GET COin*************");
                int Balloons_Purcher6 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video6_Balloons6;
                print("Total Coin Display" + Balloons_Purcher6);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher6);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_7)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video7_Balloons7)
            {
                print("***************GET COin*************");
                // The variable name repeats across branches; each branch still uses its own price,
                // here video7_Balloons7.
                int Balloons_Purcher6 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video7_Balloons7;
                print("Total Coin Display" + Balloons_Purcher6);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher6);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_8)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video8_Balloons8)
            {
                print("***************GET COin*************");
                int Balloons_Purcher6 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video8_Balloons8;
                print("Total Coin Display" + Balloons_Purcher6);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher6);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else if (Balloons_bool_9)
        {
            if (PlayerPrefs.GetInt(GameManager.TotalCoin) >= video9_Balloons9)
            {
                print("***************GET COin*************");
                int Balloons_Purcher6 = PlayerPrefs.GetInt(GameManager.TotalCoin) - video9_Balloons9;
                print("Total Coin Display" + Balloons_Purcher6);
                PlayerPrefs.SetInt(GameManager.TotalCoin, Balloons_Purcher6);
                PlayerPrefs.Save();

                Result_Knife();
            }
            else
            {

                Instantiate(Rising_TXT, Rising_TXT.transform.position, Rising_TXT.transform.rotation);
            }
        }


        else
        {
            // Reached when no balloon is pending, including right after a purchase, since
            // Result_Knife clears the flag; nothing in this class hides the message again.
            Video_Msg.transform.gameObject.SetActive(true);
            Video_Msg.text = "Select Balloons";
           
        }

    }
    /// <summary>
    /// Adds a fixed 500 coins to the stored total, so 200 becomes 700; HandleShowResult calls it
    /// when a rewarded ad finishes.
    /// </summary>
    public void CoinPurches()
    {
       
        int Coin = PlayerPrefs.GetInt(GameManager.TotalCoin) + 500;
        PlayerPrefs.SetInt(GameManager.TotalCoin, Coin);
        PlayerPrefs.Save();

    }
    /// <summary>
    /// Coins are credited in HandleShowResult, not here. When the rewardedVideo placement is not
    /// ready, only LoadingMSG is shown, and the next successful call hides it.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The callback runs after the ad closes and receives how it ended.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            LoadingMSG.gameObject.SetActive(false);
        }
        else
        {
            LoadingMSG.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Only a finished ad credits coins; skipped or failed views just log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:

                Debug.Log("The ad was successfully shown.");
                CoinPurches();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// All three particle clones spawn at OrangeParticle's own position, and an active object named
    /// UnlockSound must exist for GameObject.Find to return it.
    /// </summary>
    void Result_Knife()
    {

        Instantiate(OrangeParticle, OrangeParticle.transform.position, OrangeParticle.transform.rotation);
        Instantiate(BlueParticle, OrangeParticle.transform.position, OrangeParticle.transform.rotation);
        Instantiate(GreenParticle, OrangeParticle.transform.position, OrangeParticle.transform.rotation);
        GameObject.Find("UnlockSound").GetComponent<AudioSource>().Play();
        



        // Writing 0 marks the balloon as owned for All_Check on the next frame. Since at most one
        // flag is true, only one key is written and its flag cleared, leaving video_Check with
        // nothing pending.
        if (Balloons_bool_2)
        {
            PlayerPrefs.SetInt(GameManager.All_game2, 0);
            PlayerPrefs.Save();
            Balloons_bool_2 = false;
        }
        if (Balloons_bool_3)
        {
            PlayerPrefs.SetInt(GameManager.All_Game3, 0);
            PlayerPrefs.Save();
            Balloons_bool_3 = false;
        }
        if (Balloons_bool_4)
        {
            PlayerPrefs.SetInt(GameManager.All_game4, 0);
            PlayerPrefs.Save();
            Balloons_bool_4 = false;
        }
        if (Balloons_bool_5)
        {
            PlayerPrefs.SetInt(GameManager.All_game5, 0);
            PlayerPrefs.Save();
            Balloons_bool_5 = false;
        }
        if (Balloons_bool_6)
        {
            PlayerPrefs.SetInt(GameManager.All_game6, 0);
            PlayerPrefs.Save();
            Balloons_bool_6 = false;
        }
        if (Balloons_bool_7)
        {
            PlayerPrefs.SetInt(GameManager.All_game7, 0);
            PlayerPrefs.Save();
            Balloons_bool_7 = false;
        }
        if (Balloons_bool_8)
        {
            PlayerPrefs.SetInt(GameManager.All_game8, 0);
            PlayerPrefs.Save();
            Balloons_bool_8 = false;
        }
        if (Balloons_bool_9)
        {
            PlayerPrefs.SetInt(GameManager.All_game9, 0);
            PlayerPrefs.Save();
            Balloons_bool_9 = false;
        }

      
       

        // Clears the price text; the preview sprite stays on the bought balloon.
        selectedMSG.text = string.Empty;
    }
}
