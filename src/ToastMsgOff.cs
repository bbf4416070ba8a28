/*
 * Hides its object giveMeLife_inSeconds after each enable; deactivation stops the coroutine, so
 * each showing gets a fresh timer.
 */
using UnityEngine;
using System.Collections;

public class ToastMsgOff : MonoBehaviour {

    public float giveMeLife_inSeconds;
	
    void OnEnable()
    {
        StartCoroutine( LetMeleaveFor(giveMeLife_inSeconds));
    }

    IEnumerator LetMeleaveFor(float thistime)
    {
        yield return new WaitForSeconds(thistime);

        this.gameObject.SetActive(false);
    }
}
