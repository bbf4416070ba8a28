using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The "BalloonsAD" object: shows Unity Ads' default placement between screens and after a lost
/// round, when an ad is ready.
/// </summary>
public class Balloons_Ads : MonoBehaviour
{
	void Start()
	{
		Advertisement.Initialize("YOUR_GAME_ID", false);
	}
	public void ShowInterstitial()
	{
		if (Advertisement.IsReady())
		{
			print("BalloonsAD interstitial");
			Advertisement.Show();
		}
	}
	public void GamePlay_Ads()
	{
		ShowInterstitial();
	}
}
