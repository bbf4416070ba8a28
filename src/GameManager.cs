/*
 * Holds the shared PlayerPrefs key names, each built by appending a suffix to Gamerate, which MEnu
 * also uses as the store id in its rate link. On Start it checks a first-run flag, and only on
 * that first run it writes 1 to the eight game_all keys and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Changing this prefix renames every key below, so values saved under the old keys would no
	/// longer be read.
	/// </summary>
	public static string Gamerate="com.Balloons.risemat.goup";
	public static string audioManager=Gamerate+"gameaudio";
	public static string game_CURR_LEVEL = Gamerate + ".gameLevelCUrrent";
	public static string Game_MAX_LEVEL = Gamerate + ".gameLevelMAx";
	public static string GameStoreScore = Gamerate + ".gameFirstScore";
	public static string GAmeFirstClickStore = Gamerate + ".gameClickFirstRise1";
	public static string SoundToggleRise = Gamerate + ".gamemaintainAudioRise";
	public static string First_SoundCliker= Gamerate + ".gameAllsoundcheckstatus";
	public static string All_game2=Gamerate+ "game_all_2";
	public static string All_Game3=Gamerate+ "game_all_3";
	public static string All_game4=Gamerate+ "game_all_4";
	public static string All_game5=Gamerate+ "game_all_5";
	public static string All_game6=Gamerate+ "game_all_6";
	public static string All_game7=Gamerate+ "game_all_7";
	public static string All_game8=Gamerate+ "game_all_8";
	public static string All_game9=Gamerate+ "game_all_9";
	/// <summary>
	/// Static, so the chosen value persists across scene loads for the rest of the app session.
	/// </summary>
	public static int SelectedBalloonNumber= 0;
	public static string TotalCoin = Gamerate + "balloons_Go_UP_Total coin Strore";
	void Start()
	{
		OnClickAud ();


	}
	public void OnClickAud()
	{
		// A missing key reads as 0, so a fresh install takes the second branch once; after that
		// sets 1, later starts only rewrite 1.
		if(PlayerPrefs.GetInt(GAmeFirstClickStore) ==1 )
		{
			PlayerPrefs.SetInt(GAmeFirstClickStore,1);

		}
		else if(PlayerPrefs.GetInt(GAmeFirstClickStore) ==0)
		{
			PlayerPrefs.SetInt(GAmeFirstClickStore,1);
			CAllZoogad ();

		}
		PlayerPrefs.Save();
	}


	void CAllZoogad()
	{
		PlayerPrefs.SetInt (All_game2, 1);PlayerPrefs.SetInt (All_Game3, 1);PlayerPrefs.SetInt (All_game4, 1);
		PlayerPrefs.SetInt (All_game5, 1);PlayerPrefs.SetInt (All_game6, 1);PlayerPrefs.SetInt(All_game7, 1);
		PlayerPrefs.SetInt (All_game8, 1);PlayerPrefs.SetInt (All_game9, 1);
		PlayerPrefs.Save ();
	}


}
