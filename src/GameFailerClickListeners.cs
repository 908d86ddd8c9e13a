/*
 * Wires the failure dialog's Restart and MainMenu buttons. Touching down on either plays the click
 * sound from the AudioScript on the HudCamera object, and releasing Restart reloads the current
 * level while releasing MainMenu loads MainMenuScene. Start must run before any touch, because it
 * fetches the audio script and subscribes all four handlers.
 */
using UnityEngine;

public class GameFailerClickListeners : MonoBehaviour {
	private AudioScript mAudioScript;
	public GameObject Restart;
	public GameObject MainMenu;
	
	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		Restart.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(RestartClickListener);
		Restart.GetComponent<DialogButton>().TouchUp_Click_Event += new System.Action<GameObject>(RestartUpClickListener);
		MainMenu.GetComponent<DialogButton>().TouchDown_Click_Event += new System.Action<GameObject>(MainMenuClickListener);
		MainMenu.GetComponent<DialogButton>().TouchUp_Click_Event += new System.Action<GameObject>(MainMenuUpClickListener);
	}
	
	private void MainMenuClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}

	private void MainMenuUpClickListener(GameObject sender){
		Application.LoadLevel("MainMenuScene");
	}
	
	private void RestartClickListener(GameObject sender){
		mAudioScript.playButtonClickSound();
	}
	
	private void RestartUpClickListener(GameObject sender){
		// Reloading by the loaded level's index restarts whichever scene hosts this dialog.
		Application.LoadLevel( Application.loadedLevel );
	}
}
