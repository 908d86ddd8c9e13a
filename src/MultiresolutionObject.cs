/*
 * Caches this object's GUITexture component in a private field when Start runs.
 */
using UnityEngine;

public class MultiresolutionObject: MonoBehaviour
{
	GUITexture texture;	
	
	void Start()
	{

		texture = transform.GetComponent<GUITexture>();
	}
}
