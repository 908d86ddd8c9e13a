/*
 * Counts Bag-tagged arrivals in StaticVariables.LookAtIndex and, while ArrowToggle is on, points
 * Arrow at this object.
 */
using UnityEngine;

public class GoalScript : MonoBehaviour {
	public GameObject Arrow;
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Bag"){			
			StaticVariables.LookAtIndex++;
		}
		
	}

	void Update(){
		if(StaticVariables.ArrowToggle){
			Arrow.transform.LookAt(gameObject.transform);
		}
	}
}
