/*
 * Runs the reward video panel: a loading bar fills over loadingTime seconds, then a rewarded ad is
 * requested once. A finished ad adds 500 to the stored coin total and returns to the main menu. If
 * no ad is ready, a loading message shows and the menu returns after 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;

public class ShoW_vide_COin : MonoBehaviour 
{
	public float loadingTime;
	public Image loadingBar;
	public static int coin;
	public GameObject LoadingMSG;
	int videocount;

	// Use this for initialization
	void Start () 
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		coin = PlayerPrefs.GetInt (GameManager.TotalCoin, 0);
		loadingBar.fillAmount = 0;

	}
	
	// Update is called once per frame
	void Update () 
	{
		// fillAmount stays within 0..1, so the bar halts at 1 and videocount then grows every
		// frame; the ad is requested only on the frame where it equals 1, which is about 3 s after
		// enabling when loadingTime is 3.
		if (loadingBar.fillAmount <= 1)
			loadingBar.fillAmount += (1f / loadingTime) * Time.deltaTime;
		
		if (loadingBar.fillAmount == 1) {
			videocount++;
			ShowADS_count ();
		}
	}

	void ShowADS_count()
	{
		if (videocount == 1) {
			ShowRewardedAd ();

			print ("Display video");
		}
	}

	public void OnNoclick()
	{
		GameObject.Find ("MainMenu").transform.GetChild(0).gameObject.SetActive(true);
		// Resetting both lets the bar refill and request an ad again the next time this panel is
		// enabled.
		loadingBar.fillAmount = 0;
		videocount = 0;
		this.gameObject.SetActive(false);
	}
	public void Yes_Clickbtn()
	{
		ShowRewardedAd ();
	}

	void CoinPurches()
	{
		PlayerPrefs.SetInt (GameManager.TotalCoin, PlayerPrefs.GetInt (GameManager.TotalCoin) + 500);
		PlayerPrefs.Save ();
		OnNoclick ();

	}
	 
	 public void ShowRewardedAd()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {

			ShowOptions options = new ShowOptions {

				resultCallback = HandleShowResult

			};
			Advertisement.Show ("rewardedVideo", options);
			LoadingMSG.gameObject.SetActive (false);
			print ("FAlse");
		} else {
			LoadingMSG.gameObject.SetActive (true);
			print ("true");
			StartCoroutine (BackToMM ());
		}
	}
	private IEnumerator BackToMM()
	{
		yield return new WaitForSeconds (1.5f);
		print ("Back To MM");

		OnNoclick ();
		StopAllCoroutines ();

	}

    void HandleShowResult(ShowResult result)

	{
		// Skipped and Failed only log, so coins are added on Finished alone.
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			CoinPurches ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
}
