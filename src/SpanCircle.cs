/*
 * Spawns the Obstacle prefab at this transform's position and rotation, first after FirstTime
 * seconds and then every 4 seconds while this object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SpanCircle : MonoBehaviour
{

	public GameObject Obstacle;
	public float FirstTime;// Use this for initialization
	void Start()
	{
		StartCoroutine (first_Call ());
	}

	IEnumerator first_Call()
    {
		yield return new WaitForSeconds (FirstTime);
		Instantiate(Obstacle, transform.position, transform.rotation);
		StartCoroutine(second_Call());
	}
	IEnumerator second_Call()
	{
		yield return new WaitForSeconds(4);
		Instantiate(Obstacle, transform.position, transform.rotation);
		StartCoroutine (second_Call ());
	}
	
	
}
