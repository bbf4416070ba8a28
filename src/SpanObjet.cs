/*
 * Spawns one Obstacle at this transform on Start and then another every FirstTime seconds, with
 * each coroutine starting the next one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
public class SpanObjet : MonoBehaviour 
{
	public GameObject Obstacle;
	public float FirstTime;
	void Start()
	{
		

		SpwanObstacle ();
	}
	void SpwanObstacle()
	{
		
		Instantiate(Obstacle, transform.position, transform.rotation);
		StartCoroutine(first_Call());
	}
	IEnumerator first_Call()
	{
		yield return new WaitForSeconds(FirstTime);

		Instantiate (Obstacle, transform.position, transform.rotation);
		StartCoroutine (first_Call ());
	}
}
