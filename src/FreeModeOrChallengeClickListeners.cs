/*
 * Wires the mode menu's three DialogButtons, each playing a click sound on touch down. On touch
 * up, FreeMode loads FreeModeScene, Challenge loads LevelSelection and Back returns to
 * DogSelection. Start also restores Time.timeScale and restarts the music. Update sends the Escape
 * key to the same scene as Back.
 */
using UnityEngine;

public class FreeModeOrChallengeClickListeners  : MonoBehaviour {

	AudioScript mAudioScript;
	public GameObject FreeMode;
	public GameObject Challenge;
	public GameObject Back;
	
	// Use this for initialization
	void Start () 
	{
		// A pause elsewhere sets Time.timeScale to 0 and that value survives scene loads, so it is
		// reset to 1 here.
		Time.timeScale = 1;
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		FreeMode.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (FreeModeClickListener);
		FreeMode.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (FreeModeUpClickListener);
		
		Challenge.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (ChallengeClickListener);
		Challenge.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (ChallengeUpClickListener);

		Back.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (BackClickListener);
		Back.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (BackUpClickListener);

		mAudioScript.playMusic(-1);
	}
	
	void FreeModeClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}

	void FreeModeUpClickListener (GameObject sender)
	{
		Application.LoadLevel("FreeModeScene");
	}

	void ChallengeClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void ChallengeUpClickListener (GameObject sender)
	{
		Application.LoadLevel("LevelSelection");
	}

	void BackClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void BackUpClickListener (GameObject sender)
	{
		Application.LoadLevel("DogSelection");
	}


	// Update is called once per frame
	void Update () 
	{

		// On Android the system back key is reported as KeyCode.Escape, so the device back key
		// also returns to DogSelection.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			// Escape goes where the Back button goes.
			Application.LoadLevel("DogSelection");
		}
	}
}
