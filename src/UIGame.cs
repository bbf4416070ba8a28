/*
 * Game-over panel: it copies the static score once at Start so the label stays fixed, and it
 * activates the native ad object only when a network appears reachable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIGame : MonoBehaviour 
{
	public Text display_Last_score;
	int lastScore;
	public GameObject NativADS;
	// Use this for initialization
	void Start () 
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log ("@@@@@Error. Check internet connection!");

		}
		else
		{
			Debug.Log ("@@@@@internet connection!");

			NativADS.SetActive (true);
		}
		lastScore = playerScripts.score;
	}

	void LateUpdate()
	{
		display_Last_score.text = "Score " + lastScore;
	}
	public void Restart_btn()
	{
		// These statics outlive scene loads, so without zeroing them the new run would start from
		// the old values.
		playerScripts.score = 0;
		playerScripts.LevelScore = 0;
		Balloons.RiseCheck = 0;
		SceneManager.LoadScene ("PlayGame");
	}
	public void Back_Menu_btn()
	{
		playerScripts.LevelScore = 0;
		Balloons.RiseCheck = 0;
		playerScripts.score = 0;

		SceneManager.LoadScene ("MainMenu");
	}

}
