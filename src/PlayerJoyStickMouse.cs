/*
 * Drives an on-screen joystick knob that steers the horse. Update detects a touch or mouse press
 * on the knob's GUI texture. While it is held, moveJoyStick clamps the knob toward the pointer and
 * picks a speed tier and walk clip, then moveHorseWithRotation turns and moves the player's
 * CharacterController. Release snaps the knob back, clears StaticVariables.isHorseMoving and plays
 * an idle clip.
 */
using UnityEngine;
public class PlayerJoyStickMouse : MonoBehaviour
{
	void Start()
	{
		mClickListener = player.GetComponent<ClickListeners>();
		joyTrans = transform;
		joystickOrigionalpos = transform.position;
		AnimationClipsIdle = new string[] { "Idle", "Idle", "Idle", "Idle", "Idle", "Idle" };
		AnimationClipsWalk = new string[] { "Walk", "Walk", "Run" };
	}
	float speed = 1.0f;
	public Transform player;
	public float playerSpeed = 0.5f;
	public float maxJoyDelta = 0.05f;
	public bool isMovingBackWard;
	public GameObject MainCamera;
	Vector3 joystickOrigionalpos;
	Vector3 joyDelta;
	Transform joyTrans;
	bool isJoyStickTouched = false;
	float distanceSpeed;
	ClickListeners mClickListener;
	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
	int animIndex = 3;
	Vector3 TouchPosition;
	CharacterController controller;
	int fingerId;
	AudioScript mAudioScript;
	void Update()
	{
		controller = (CharacterController)player.GetComponent("CharacterController");
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On mobile the flag is rebuilt from scratch every frame, whereas the mouse path keeps
			// it from press until release.
			isJoyStickTouched = false;
			
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Only the first touch over the knob in this frame is taken; a finger that slides
				// off the texture stops driving the knob, though the knob is not snapped back.
				if (guiTexture != null)
					if (guiTexture.HitTest(Input.GetTouch(i).position) && isJoyStickTouched == false)
				{
					TouchPosition = Input.GetTouch(i).position;	
					isJoyStickTouched = true;
					fingerId = Input.GetTouch(i).fingerId;
				}
				
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					if (Input.GetTouch(i).fingerId == fingerId)
					{	
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						fingerId = -1;
						StaticVariables.isHorseMoving = false;
						runIdleAnim();
					}
				}
			}
		}
		
		else if (Input.GetMouseButtonDown(0))
		{
			if (guiTexture != null)
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					isJoyStickTouched = true;
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			isJoyStickTouched = false;
			joyTrans.position = joystickOrigionalpos;
			StaticVariables.isHorseMoving = false;
			runIdleAnim();
		}
		if (isJoyStickTouched)
		{
			joyTrans.position = moveJoyStick();
			moveHorseWithRotation();
		}
	}
	
	Vector3 moveJoyStick()
	{
		float xPos = Input.mousePosition.x / Screen.width;
		float yPos = Input.mousePosition.y / Screen.height;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			xPos = TouchPosition.x / Screen.width;
			yPos = TouchPosition.y / Screen.height;
		}

		// Example: with rest at (0.1, 0.15) and pointer at (0.2, 0.15), the offset (0.1, 0) is
		// clamped to maxJoyDelta 0.05, giving (0.15, 0.15) and a distance of 0.05.
		Vector3 tempPos = Vector3.ClampMagnitude(new Vector3(xPos - joystickOrigionalpos.x, yPos - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
		// Only the z part, the horizontal knob offset, is read later, to turn the horse.
		joyDelta = new Vector3(-1 * (tempPos.y - joystickOrigionalpos.y), 0, tempPos.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance(tempPos, joystickOrigionalpos);
		
		// This reads the knob's position from the previous frame, since Update assigns the new one
		// only after this method returns.
		if (joyTrans.position.y < 0.11)
		{
			isMovingBackWard = true;
		}
		else
		{
			isMovingBackWard = false;
		}
	
		// distanceSpeed never exceeds maxJoyDelta, so the Run tier above 0.07 needs maxJoyDelta
		// raised above its 0.05 default.
		if (distanceSpeed < 0.04 || isMovingBackWard == true)
		{
			speed = 0.5f;
			runWalkAnim(1);
		}
		else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
		{
			speed = 1.5f;
			runWalkAnim(0);
		}
		else if (distanceSpeed > 0.07)
		{
			speed = 3.0f;
			runWalkAnim(2);
		}
		return tempPos;
	}
	
	public void runIdleAnim()
	{
		if (!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			// The index cycles 3, 4, 5, then wraps to 1, so entry 0 is skipped.
			player.animation.Play(AnimationClipsIdle[animIndex]);
			animIndex++;
			if (animIndex > 5)
				animIndex = 1;
		}
	}
	public void runWalkAnim(int clipIndex)
	{
		if (!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			player.animation.Play(AnimationClipsWalk[clipIndex]);
		}
	}
	
	public void moveHorseWithRotation()
	{
		if (!StaticVariables.isStandAnimRunning)
		{
			// The turn is in degrees per frame, not scaled by deltaTime: with z 0.05 and speed 1.5
			// that is 0.75 degrees.
			player.Rotate(player.up * (joyDelta.z * speed * 10));

			if (isMovingBackWard==true) {
				// Backward motion is a fixed 20 units per second, ignoring playerSpeed and the
				// speed tier.
				controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * 20 * -1);
			} else {
				controller.Move(player.TransformDirection(Vector3.forward) * Time.deltaTime * playerSpeed * speed);
			}        
			StaticVariables.isHorseMoving = true;
		}
	}
}
