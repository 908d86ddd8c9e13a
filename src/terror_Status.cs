/*
 * Holds one flag for a terrorist object, IsAlive, which starts true.
 */
using UnityEngine;

public class terror_Status : MonoBehaviour {

	public bool IsAlive = true;
}
