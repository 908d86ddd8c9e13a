using UnityEngine;

/// <summary>
/// The cut-scene after a catch: the camera circles the player at a steady rate, looking at it.
/// </summary>
public class CameraRotation : MonoBehaviour {

	public Transform target;
	public float degreesPerSecond = 30f;

	void Update () {
		Vector3 offset = transform.position - target.position;
		transform.position = target.position + Quaternion.Euler(0, degreesPerSecond * Time.deltaTime, 0) * offset;
		transform.LookAt(target);
	}
}
