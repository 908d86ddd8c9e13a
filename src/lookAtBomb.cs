using UnityEngine;

public class lookAtBomb : MonoBehaviour
{
	public Transform TargetBomb;
	
	void Update ()
	{
		// Turns only about the vertical axis, as lookAt does.
		transform.LookAt (new Vector3(TargetBomb.position.x, transform.position.y, TargetBomb.position.z));
	}
}
