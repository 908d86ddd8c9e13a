/*
 * Drives the completion screen. Next plays a click sound on touch down and loads LevelSelection on
 * touch up. mainMenu, referenced as a DialogButton, loads build index 1 on touch up with no click
 * sound.
 */
using UnityEngine;


public class GameCompletionClickListeners : MonoBehaviour {

	AudioScript mAudioScript;
	public GameObject Next;
	public DialogButton mainMenu;

	// Use this for initialization
	void Start () 
	{
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		Next.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (NextClickListener);
		Next.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (NextUpClickListener);
		mainMenu.TouchUp_Click_Event+=new System.Action<GameObject>(MainMenu_Click_Event);
	}

	void MainMenu_Click_Event (GameObject obj)
	{
		Application.LoadLevel (1);
	}
	
	void NextClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void NextUpClickListener (GameObject sender)
	{
		Application.LoadLevel("LevelSelection");
	}
}
