/*
 * Sets the balloon sprite from the shop choice and runs the end of a round when the balloon hits
 * an Obstacle-tagged collider. Each such hit slows time to 0.3. The first hit, gated by static
 * RiseCheck, also plays a sound, hides the sprite, bursts three particle prefabs, sets
 * playerScripts.GameOver, banks the score as coins and shows an ad. After 1.5 scaled seconds a
 * coroutine restores time and opens the game-over panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Balloons : MonoBehaviour
{
    public Sprite[] balloons;
    public static int RiseCheck;
    public GameObject GetPositionOBj;
    public GameObject OrangeParticle;
    public GameObject GreenParticle;
    public GameObject BlueParticle;

    void Start()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);

        print("Other Object touch You Lose" + gameObject.name);
        // SelectedBalloonNumber must stay within 0..8 and the sprite array must hold at least nine
        // entries; any other value leaves the prefab's sprite.
        if(GameManager.SelectedBalloonNumber==0)
        { 
        GetComponent<SpriteRenderer>().sprite = balloons[0];
        }
        if (GameManager.SelectedBalloonNumber == 1)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[1];
        }
        if (GameManager.SelectedBalloonNumber == 2)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[2];
        }
        if (GameManager.SelectedBalloonNumber == 3)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[3];
        }
        if (GameManager.SelectedBalloonNumber == 4)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[4];
        }
        if (GameManager.SelectedBalloonNumber == 5)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[5];
        }
        if (GameManager.SelectedBalloonNumber == 6)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[6];
        }
        if (GameManager.SelectedBalloonNumber == 7)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[7];
        }
        if (GameManager.SelectedBalloonNumber == 8)
        {
            GetComponent<SpriteRenderer>().sprite = balloons[8];
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Obstacle")
        {

            print("Other Object touch You Lose");
            Time.timeScale = 0.3f;


            // RiseCheck is static, so it outlives this object and scene loads, and nothing in this
            // class sets it back to 0; once it is 1, later hits skip this block.
            if (RiseCheck == 0)
            {
                RiseCheck = 1;
                this.gameObject.GetComponent<AudioSource>().Play();
                this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                Instantiate(OrangeParticle, GetPositionOBj.transform.position, GetPositionOBj.transform.rotation);
                Instantiate(BlueParticle, GetPositionOBj.transform.position, GetPositionOBj.transform.rotation);
                Instantiate(GreenParticle, GetPositionOBj.transform.position, GetPositionOBj.transform.rotation);
                playerScripts.GameOver = true;
                GameOVerCheck();
                ShowUnityAd();
            }
            // Started on every Obstacle hit, not only the first, so each hit schedules its own
            // time restore and panel.
            StartCoroutine(GameOver_back());
        }
    }
    /// <summary>
    /// Static counter that alternates game overs between two ad paths: 1 calls GamePlay_Ads on the
    /// BalloonsAD object, and 2 shows a Unity ad if one is ready. It flips even when no ad is
    /// shown.
    /// </summary>
    static int vidCountBalloons = 1;
    public void ShowUnityAd()
    {
        if (vidCountBalloons == 1)
        {
            GameObject.Find("BalloonsAD").GetComponent<Balloons_Ads>().GamePlay_Ads();
            vidCountBalloons = 2;
        }
        else if (vidCountBalloons == 2)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            vidCountBalloons = 1;
        }
    }
    void GameOVerCheck()
    {
       
        // A missing key reads as 0; with 120 stored and a score of 15, 135 is saved.
        int totalcoin = PlayerPrefs.GetInt(GameManager.TotalCoin) + playerScripts.score;
        PlayerPrefs.SetInt(GameManager.TotalCoin, totalcoin);
        PlayerPrefs.Save();
      

    }
    IEnumerator GameOver_back()
    {
        // WaitForSeconds uses scaled time, so at the 0.3 scale set on impact this waits about 5
        // real seconds.
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 1f;
        MEnu.balloonchoi_bool = true;
        Check_Game_Over();
    }
    void Check_Game_Over()
    {
        // GameObject.Find only sees active objects, so UIGameOver must be active for its first
        // child to be shown.
        GameObject.Find("UIGameOver").transform.GetChild(0).gameObject.SetActive(true);

    }


}
