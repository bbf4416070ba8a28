/*
 * Drives the main menu: Start applies the stored sound setting to AudioListener and to the Audio_B
 * button sprite. Its handlers load PlayGame after an interstitial, or open the PurchechBalloon,
 * UIGM and Reward Vid panels by showing their first child and hiding this object. Update redraws
 * the coin label from PlayerPrefs every frame and counts Escape presses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MEnu : MonoBehaviour
{
	/// <summary>
	/// Static, so a cleared flag survives scene reloads; balloon_Choice acts only while it is true.
	/// </summary>
	public static bool balloonchoi_bool = true;
	public static bool UIGameBool = true;
	Transform GettingTranfromt;
	public Sprite ON_Sounded,Off_ClickSounded;
	private bool playbtnbool = true;
	public Text cointxt;
	int _Count;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        // Cached before the sound calls, because they look up Audio_B under this transform.
        GettingTranfromt = gameObject.transform;
        MusicsClick_Checker();
        SoundSetAudioToggle();
        
    }
    public void privacy_Policy()
    {
        Application.OpenURL("http://privacy.example/policy.html");
    }
    void MusicsClick_Checker()
	{

		// On a first run this flag reads 0, so it gets set and OnClickMusics_btn flips the sound
		// key from 0 to 1, which turns sound on by default.
		if(PlayerPrefs.GetInt(GameManager.First_SoundCliker)==1)
		{
			PlayerPrefs.SetInt(GameManager.First_SoundCliker,1);

		}
		else if(PlayerPrefs.GetInt(GameManager.First_SoundCliker)==0)
		{
			PlayerPrefs.SetInt(GameManager.First_SoundCliker,1);
			OnClickMusics_btn();
		}
		PlayerPrefs.Save();
	}

	public void SoundSetAudioToggle()

	{

		// 1 means sound on; any other value, including a missing key, mutes the listener.
		if(PlayerPrefs.GetInt(GameManager.SoundToggleRise)== 1)
		{
			AudioListener.volume = 1;
			GettingTranfromt.Find("Audio_B").GetComponent<Image> ().sprite = ON_Sounded;
		}
		else
		{
			AudioListener.volume = 0;
			GettingTranfromt.Find("Audio_B").GetComponent<Image> ().sprite = Off_ClickSounded;
		}
	}
	public void OnClickMusics_btn()
	{

		if (PlayerPrefs.GetInt (GameManager.SoundToggleRise) == 1) {
			AudioListener.volume = 0;
			PlayerPrefs.SetInt(GameManager.SoundToggleRise,0);
			GettingTranfromt.Find("Audio_B").GetComponent<Image> ().sprite = Off_ClickSounded;
		}
		else if (PlayerPrefs.GetInt (GameManager.SoundToggleRise) == 0) {
			AudioListener.volume = 1;
			PlayerPrefs.SetInt(GameManager.SoundToggleRise,1);
			GettingTranfromt.Find("Audio_B").GetComponent<Image> ().sprite = ON_Sounded;
		}

		PlayerPrefs.Save ();
	}


	public void OnClickPlay()
	{
		// Stops a second tap from showing the ad and loading the scene again while this menu is
		// still up.
		if (playbtnbool) {
			GameObject.Find ("BalloonsAD").GetComponent<Balloons_Ads> ().ShowInterstitial ();
			playbtnbool = false;
			SceneManager.LoadScene ("PlayGame");
		}

	}
	public void OnRateus()
	{

		Application.OpenURL ("market://details?id="+GameManager.Gamerate);
	}

	public void balloon_Choice()
	{
		if (balloonchoi_bool) {
			GameObject.Find ("BalloonsAD").GetComponent<Balloons_Ads> ().GamePlay_Ads ();
			GameObject.Find ("PurchechBalloon").transform.GetChild (0).gameObject.SetActive (true);
			this.gameObject.SetActive (false);
			balloonchoi_bool = false;
		}
	}
	public void ON_UIGame()
	{
		GameObject.Find ("BalloonsAD").GetComponent<Balloons_Ads> ().GamePlay_Ads ();
		GameObject.Find ("UIGM").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}
	public void ON_ClickRewarde()
	{
		GameObject.Find("Reward Vid").transform.GetChild (0).gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}
	void Update()
	{

		cointxt.text = "$ "+PlayerPrefs.GetInt (GameManager.TotalCoin);

		// Presses count only while the MainMenu root's first child is showing; the second one
		// opens the UIGM panel and resets the count.
		if (Input.GetKeyDown (KeyCode.Escape) && Application.loadedLevelName == "MainMenu" && GameObject.Find ("MainMenu").transform.GetChild (0).gameObject.activeSelf)
		{
			_Count ++;
			if (_Count == 2) {
				GameObject.Find ("UIGM").transform.GetChild(0).gameObject.SetActive(true);
				this.gameObject.SetActive(false);
				_Count = 0;
			}
		}


	}
}
