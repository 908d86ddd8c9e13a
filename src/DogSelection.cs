/*
 * Runs the dog selection screen, where each of the four DialogButtons plays a click sound on touch
 * down. On touch up, Back and Select load scenes, while Forward and Backward step
 * StaticVariables.DogId by one. Every frame, Update reads DogId to show only the arrows that lead
 * to another choice. It also glides MainCamera toward that dog's position. ClickListeners.Awake
 * reads the chosen DogId later to texture the player's model.
 */
using UnityEngine;

public class DogSelection : MonoBehaviour 
{
	public GameObject Back;
	public GameObject Select;
	public GameObject Forward;
	public GameObject Backward;

	AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
		// A pause in another scene leaves Time.timeScale at 0 across loads, so it is restored
		// here.
		Time.timeScale = 1;

		Back.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (BackClickListener);
		Back.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (BackUpClickListener);

		Select.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (SelectUsClickListener);
		Select.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (SelectUsUpClickListener);

		Forward.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (ForwardClickListener);
		Forward.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (ForwardUpClickListener);
		
		Backward.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (BackwardUsClickListener);
		Backward.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (BackwardUsUpClickListener);

		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

		mAudioScript.playMusic(-1);
	}

	void BackClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}

	void BackUpClickListener (GameObject sender)
	{
		Application.LoadLevel("MainMenuScene");
	}


	void SelectUsClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void SelectUsUpClickListener (GameObject sender)
	{
		Application.LoadLevel("LevelSelection");
	}


	void ForwardClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void ForwardUpClickListener (GameObject sender)
	{
		// DogId stays within 1 to 3 because Update hides Forward at 3 and Backward at 1.
		StaticVariables.DogId++;

	}

	void BackwardUsClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void BackwardUsUpClickListener (GameObject sender)
	{
		StaticVariables.DogId--;
		
	}

	// Update is called once per frame
	void Update () 
	{
		
		// DogId 1 hides Backward, 2 shows both arrows and 3 hides Forward.
		if(StaticVariables.DogId == 1)
		{
			Backward.SetActive(false);
			Forward.SetActive(true);
			// Lerp with Time.deltaTime as t moves the camera a fraction of the remaining gap each
			// frame, so it slows as it nears the target. At 60 fps t is about 0.017, closing
			// roughly 1.7% of the gap per frame.
			GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp((GameObject.Find("MainCamera").transform.localPosition), new Vector3(-2172.1f, -74.2f, -993.5f), Time.deltaTime);
		}

		if(StaticVariables.DogId == 2)
		{
			Forward.SetActive(true);
			Backward.SetActive(true);
			GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp((GameObject.Find("MainCamera").transform.localPosition), new Vector3(-2212.2f, -74.2f, -992.75f), Time.deltaTime);
		}

		if(StaticVariables.DogId == 3)
		{
			Forward.SetActive(false);
			Backward.SetActive(true);
			GameObject.Find("MainCamera").transform.localPosition = Vector3.Lerp((GameObject.Find("MainCamera").transform.localPosition), new Vector3(-2257.7f, -74.2f, -992.75f), Time.deltaTime);
		}


	}
}
