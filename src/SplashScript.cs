/*
 * Sets showsplashadd to 1, waits 0.1 seconds in a coroutine, then loads build-index scene 1.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour
{
	void Start ()
	{
		PlayerPrefs.SetInt ("showsplashadd", 1);
		StartCoroutine (WaitAndLoadScene (0.1f));
	}
	
	IEnumerator WaitAndLoadScene (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel (1);
	}
}
