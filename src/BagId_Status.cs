using UnityEngine;

public class BagId_Status : MonoBehaviour {

	// Which suspicious bag this is; set in the scene and matched against GameManager.BgId.
	public int Status;
}
