/*
 * Drives the in-game HUD for the player object. Awake picks the first child's texture from
 * StaticVariables.DogId. Start resets time scale, hooks the Pause and Jump DialogButton events and
 * starts music. A jump plays the Jump clip and sets the shared
 * StaticVariables.isHorseAnimatingJumporRearUp flag. A coroutine then clears that flag and returns
 * to Idle once the clip's length has passed. Pausing sets Time.timeScale to 0 and shows PauseObj.
 * Update hides Controls and Pause while PauseObj is active and shows them again otherwise.
 */
using UnityEngine;
using System.Collections;

public class ClickListeners : MonoBehaviour {

	bool isjumped;
	public Transform player;
	private int JumpAudioCount;
	public bool isJoyStickTouched;
	public GameObject Controls;
	public GameObject Pause;
	public GameObject Jump;
	public GameObject PauseObj;
	CharacterController controller;
	Vector3 mainCameraActualPosition;
	AudioScript mAudioScript;

	// Use this for initialization
	void Start () {

		// Time.timeScale is global and survives scene loads, so a 0 left by a pause is set back to
		// 1 here.
		Time.timeScale = 1;

		controller = transform.GetComponent<CharacterController>();

		// Pause plays a click sound on touch down and pauses on touch up; Jump reacts only on
		// touch up.
		Pause.GetComponent<DialogButton> ().TouchDown_Click_Event += new System.Action<GameObject> (PauseClickListener);
		Pause.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (PauseUpClickListener);
		Jump.GetComponent<DialogButton> ().TouchUp_Click_Event += new System.Action<GameObject> (JumButtonClickListener);

		// The scene needs an object named HudCamera carrying an AudioScript; otherwise Find
		// returns null and this line throws.
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

		mAudioScript.playMusic(-1);

	}

	public void JumpAnimStop(){
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		gameObject.animation.Play("Idle");
	}

	IEnumerator JumpContinue(){
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the jump wait does not
		// advance.
		yield return new WaitForSeconds (animation["Jump"].length);
		JumpAnimStop ();
		isjumped = false;
	}

	public void JumButtonClickListener(GameObject Sender)
	{
		if(!StaticVariables.isStandAnimRunning && StaticVariables.isHorseMoving && !StaticVariables.game_Pause)
		{
			StaticVariables.isHorseAnimatingJumporRearUp = true;
			animation.Stop ();
			animation.Play("Jump");
			isjumped = true;
			// Cancels a pending JumpContinue from an earlier jump so the new wait starts from this
			// jump. It also stops any other coroutine on this component.
			StopAllCoroutines();
			StartCoroutine(JumpContinue());
		}
	}

	void PauseClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}

	void PauseUpClickListener (GameObject sender)
	{
		GameObject Admob = new GameObject("Admob");
		Admob.GetComponent("AdmobInterstitial");
		Time.timeScale = 0;
		Debug.Log ("Paused");
		PauseObj.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {


		if (isjumped) 
		{
			isjumped = false;
		}

		if(Input.GetKeyDown("space"))
		{
			if(!animation.IsPlaying("Jump"))
			{
				isjumped = true;
			}

			isJoyStickTouched = true;
		}

		// Checked every frame, so closing PauseObj from anywhere brings the controls back on the
		// next frame.
		if(PauseObj.activeInHierarchy)
		{
			Controls.SetActive(false);
			Pause.SetActive(false);
		}

		else if(!PauseObj.activeInHierarchy)
		{
			Controls.SetActive(true);
			Pause.SetActive(true);
		}
	}
	
	void Awake()
	{
		GameObject Horse = transform.GetChild(0).gameObject;
		// DogId 1, 2 or 3 selects one of three textures; any other value leaves the material's
		// texture as it is.
		if(StaticVariables.DogId == 1)
		{
			Horse.transform.renderer.material.mainTexture = ((Texture) Resources.Load("GermanShepherdTexture_01", typeof(Texture)));
		}

		if(StaticVariables.DogId == 2)
		{
			Horse.transform.renderer.material.mainTexture = ((Texture) Resources.Load("GermanShepherdTexture_02", typeof(Texture)));
		}

		if(StaticVariables.DogId == 3)
		{
			Horse.transform.renderer.material.mainTexture = ((Texture) Resources.Load("GermanShepherdTexture_03", typeof(Texture)));
		}

	}
}
