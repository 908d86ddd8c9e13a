/*
 * Each frame turns this object about its vertical axis, keeping its own height, to face Target on
 * levels 1, 3, 5 and 6, or evidence on level 4.
 */
using UnityEngine;

public class lookAt : MonoBehaviour
{
	public Transform Target;
	public Transform evidence;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		if (StaticVariables.levelId==3 || StaticVariables.levelId==5 || StaticVariables.levelId==1|| StaticVariables.levelId==6)
		{
			transform.LookAt (new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z));	
		}
		
		if (StaticVariables.levelId==4)
		{
			transform.LookAt (new Vector3(evidence.transform.position.x, transform.position.y, evidence.transform.position.z));	
		}
	}
}
