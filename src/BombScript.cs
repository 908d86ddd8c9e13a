/*
 * On touching the player this plays its smell animation, then removes this object and advances
 * StaticVariables.LookAtIndex once.
 */
using UnityEngine;
using System.Collections;

public class BombScript : MonoBehaviour {
	
	private bool OneAnin = true;
	void OnCollisionEnter(Collision other)
	{	
		if(other.gameObject.tag == "Player")
		{
			GameObject.FindWithTag("Player").animation.Play("Smell");
			StartCoroutine(EndSmell());
		}	
    }
	IEnumerator EndSmell()
	{	 	
		yield return new WaitForSeconds(GameObject.FindWithTag("Player").animation["Smell"].length-0.5f);
		// Repeated touches start several coroutines; only the first to finish destroys the object
		// and increments the index.
		if(OneAnin)
		{
			OneAnin = false;
		  Destroy(this.gameObject,1);	
		  StaticVariables.LookAtIndex++; 
	    }	
     }	
}
