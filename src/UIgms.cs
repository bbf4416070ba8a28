/*
 * Backs an exit and cross-promotion panel: Onyeclick quits the application, OnNoclick returns to
 * the main menu, and each other public method opens one fixed store link through
 * Application.OpenURL. Each link method reads only its own string field and keeps no state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIgms : MonoBehaviour {
	
	string LearnKidsAbcdE="market://details?id=com.learn.puzzle.kids.ed";
	string ABCDEFKids="market://details?id=com.abc.alphabets.puzzle.kids";
	string PuzzleFRUIT="market://details?id=com.fruit.vegetable.puzzle.mt";
	string PUZZLESHAP="market://details?id=com.kids.puzzle.shape";
	string PUZZLEANIMALE="market://details?id=com.animal.puzzle.kids.mat";
	string Educational="market://details?id=com.bellevia.all.soundabcalghbt.fruitsanimale";
	string PuzzleAlphabets="market://details?id=com.kids.alphabets.puzzle.mat";
	string SHOOTERBALLOONS="market://details?id=com.balloon.shoot.archery.xp";
	string SHOOTERBirds="market://details?id=com.bird.hunting.shooter.matrix";
	string junglLion="market://details?id=com.lion.run.bellevia.runner";
	string KnifeHit="market://details?id=com.knife.coin.hit.rush";
	string RiseGoUp="market://details?id=com.rise.goup.bellevia";
	string AbcSoundKids="market://details?id=com.bellevia.soundabcplay.phonic";
	string floppyBall="market://details?id=com.drem.falppy.ball";
	string MatukiGame="market://details?id=com.janmashtami.matki.arrow.met";
	string HelixGames3d="market://details?id=com.helix.jump.hit.ball";
	 
	public void Onyeclick()
	{
		// Application.Quit does nothing in the Unity editor, so this can only be checked in a
		// build.
		Application.Quit ();
	}

	public void OnNoclick()
	{
		MEnu.UIGameBool = true;
		// GameObject.Find returns only active objects, so MainMenu itself must be active for this
		// lookup to succeed.
		GameObject.Find ("MainMenu").transform.GetChild(0).gameObject.SetActive(true);
		this.gameObject.SetActive(false);
	}

	public void Pzle_AnimaleClick()
	{
		Application.OpenURL(PUZZLEANIMALE);
	}
	public void On_EducaiotnalClick()
	{
		Application.OpenURL(Educational);
	}
	public void Pzle_ShapClick()
	{
		Application.OpenURL(PUZZLESHAP);
	}

	public void ABCDKids_Click()
	{
		Application.OpenURL(ABCDEFKids);
	}
	public void pzle_fruitClick()
	{
		Application.OpenURL(PuzzleFRUIT);
	}

	public void Shot_BirdshotClick()
	{
		Application.OpenURL(SHOOTERBirds);

	}
	public void Shot_BalloonClick()
	{
		Application.OpenURL(SHOOTERBALLOONS);

	}

	/// <summary>
	/// The method and field names differ here: LerarnKids_Click opens the LearnKidsAbcdE link.
	/// </summary>
	public void LerarnKids_Click()
	{
		Application.OpenURL(LearnKidsAbcdE);
	}
	public void Pzle_AlphabtesClick()
	{
		Application.OpenURL(PuzzleAlphabets);
	}
	public void Jungle_LionClick()
	{
		Application.OpenURL(junglLion);
	}

	public void abcNEWSoundClcik()
	{
		Application.OpenURL(AbcSoundKids);
	}
	public void riseGoClick()
	{
		Application.OpenURL(RiseGoUp);
	}
	public void floppyBallclick()
	{
		Application.OpenURL(floppyBall);
	}
	public void KnifeHitClick()
	{
		Application.OpenURL(KnifeHit);
	}
	public void MatukiClick()
	{
		Application.OpenURL(MatukiGame);
	}
	public void HelixOnClick()
	{
		Application.OpenURL(HelixGames3d);
	}
}
