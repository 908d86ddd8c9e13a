using UnityEngine;

public class ScreenShotsScript : MonoBehaviour {

	public GameObject Player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Player.animation.IsPlaying("Run"))
		{
			// Slows the Run clip to a tenth of normal speed whenever it plays.
			Player.animation["Run"].speed = 0.1f;
		}
		
		if (Input.GetKey ("f")) {
			print("Screen Shot");
			// A supersize of 4 renders the capture at four times the screen resolution.
			Application.CaptureScreenshot("Screenshot.png",4);
		}
	}
}
