/*
 * Moves the player body to the pointer's world position every frame. Until the static GameOver is
 * set, it adds 1 to score in each LateUpdate, so at 60 fps the score grows by 60 per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerScripts : MonoBehaviour 
{
	public Rigidbody2D rb;
	public Text scortxt,LvLtxt;
	public static int score=0;
	public static int LevelScore=0;
	public static bool GameOver;

	Vector2 screenPoint;
	Vector2 offset;

	// Use this for initialization
	void Start () 
	{
		GameOver = false;
		Time.timeScale = 1;
		rb.GetComponent<Rigidbody2D> ();

	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector2 playerPos= Camera.main.ScreenToWorldPoint(Input.mousePosition);

		rb.position =  new Vector3(playerPos.x,playerPos.y);

	}
	void LateUpdate()
	{
		if (!GameOver) {
			score++;
		}
		scortxt.text = string.Empty+score;
		LvLtxt.text = string.Empty+LevelScore;
	}
	
}
