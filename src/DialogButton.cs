using UnityEngine;


/// <summary>
/// Renders a sprite button that raises TouchDown and TouchUp events from touch or mouse input and
/// rescales itself to the screen aspect.
/// </summary>
[RequireComponent (typeof(SpriteRenderer))]


public class DialogButton : MonoBehaviour {
	
	//Defining 2 textures for the states of the button
	public Sprite texture1;
	public Sprite texture2;

	bool isActive=true;
	bool isTouchDown = false;
	public bool hasTexture;
	bool disabled = false;
	
	SpriteRenderer render;
	
	//Cam is the cam that renders the gui in 3d space.
	public Camera cam;
	
	//Position of the selected Object
	Transform selected;
	
	float px;
	float py;
	public float offsetX = 0.5f;
	public float offsetY = 0.5f;
	//Will the button change its position according to the resolution
	public bool MultiresPosition = true;
	//Will the button be resized according to the resolution
	public bool MultiresScale = true;
	
	/*If the button is resized or moved according to the resolution, this is the vertical and horizontal 
	resolution that the button will be multiplied to reach multiresolution, 
	at other resolutions the button will change its size or position in order to be the same as if it would 
	have the specified resolution*/
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;
	
	public int Tagging;
	
	//2 Actions, one for when the button is being clicked(TouchDown) and one for when it stops being 
	//clicked(TouchUp).
	public event System.Action<GameObject> TouchDown_Click_Event;
	public event System.Action<GameObject> TouchUp_Click_Event;
	
	// Use this for initialization
	void Start () 
	{


		
		Screen.orientation =  ScreenOrientation.LandscapeLeft;
		//Checking for the HUD Camera
		if(cam == null)
		{
			// Requires an object tagged HUDCamera in the scene when no camera is assigned.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		
		if(MultiresScale && MultiresPosition)
		{
			makeMultiresolution(true,true);
		}
		else if(MultiresPosition)
		{
			makeMultiresolution(false,true);
		}
		else if(MultiresScale)
		{
			makeMultiresolution(true,false);
		}


		// Base scale is captured after the multiresolution resize, so press and release tweens
		// return to the adjusted size.
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}
	
	public void SetDisable(bool s)
	{
		disabled = s;
	}
	
	public bool isDisabled()
	{
		return disabled;
	}
	
	public void Normal()
	{
		if(hasTexture)
		{
			render.sprite = texture1;
		}
	}
	
	public void Selected()
	{
		if(hasTexture)
		{
			render.sprite = texture2;
		}
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		
		if(isActive)
		{
			
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//Checking for mobiles
			if(Application.platform == RuntimePlatform.Android)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					
					Touch touch = Input.GetTouch(i);
					ray = cam.ScreenPointToRay(touch.position);
					
					//Checking for touch input
					if(touch.phase == TouchPhase.Began)
					{
						// Only colliders tagged Button are accepted on Android; the desktop path
						// does not check the tag.
						if(Physics.Raycast(ray, out hit, 100.0f) && hit.collider.tag == "Button" && hit.collider.transform == transform)
						{
							
							selected = transform;
							isTouchDown = true;
							Debug.Log("pAUSE CLICK");
							if(!disabled)
							{
								
								if(hasTexture)
								{
									render.sprite = texture2;
								}
								
								// Pressed size is the base scale minus the offsets, e.g. 1.0 - 0.5
								// gives 0.5.
								iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								
								if(TouchDown_Click_Event != null)
								{
									TouchDown_Click_Event(transform.gameObject);
								}
							}
							
						}
						
					}
					//Checking for touch to end
					else if(touch.phase == TouchPhase.Ended)
					{
						
						//Clicking the button mean pressing it down and then releasing it down while it is still pressed down		
						if(isTouchDown)
						{
							isTouchDown = false;
							
							//Perfoming the events if the button witn't disabled from the start
							if(!disabled)
							{
								
								
								iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
								
								
								//Changing the texture if the button has one
								if(hasTexture)
								{
									render.sprite = texture1;
								}
								
								//Performing the actions in the TouchUp_Click_Event
								if(TouchUp_Click_Event != null)
								{
									TouchUp_Click_Event(transform.gameObject);
								}
							}
						}
						selected = null;
					}
				}
				
			}
			
			
			
			
			//------------------------------------------------
			//Checking for the desktop
			else
			{
				if(Input.GetMouseButtonDown(0))
				{
					//This method fires a ray and check in the direction where the mouse was clicked.
					//If the ray hit the GameObject of the button it means that the button was pressed. And we check for that.
					if(Physics.Raycast(ray, out hit, 100.0f) && hit.collider.transform == transform)
					{
						
						selected = transform;
						isTouchDown = true;
						if(!disabled)
						{
							
							if(hasTexture)
							{
								render.sprite = texture2;
							}
							
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							
							if(TouchDown_Click_Event != null)
							{
								TouchDown_Click_Event(transform.gameObject);
							}
						}
						
					}
					
					
				}
				// While held on desktop, the pressed look is reapplied only while the pointer
				// still hovers the same button.
				if(Input.GetMouseButton(0) && selected && !disabled)
				{
					
					if(Physics.Raycast(ray, out hit, 100.0f) && selected == hit.collider.transform)
					{
						
						//Clicking the button mean pressing it down and then releasing it down while it is still pressed down		
						
						if(isTouchDown)
						{
							
							
							if(hasTexture)
							{
								render.sprite = texture2;
							}
							
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
						else
						{
							iTween.ScaleTo(gameObject,iTween.Hash("x",px ,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							
						}
					}
				}
				else if(Input.GetMouseButtonUp(0) && selected)
				{
					
					Debug.Log ("pAUSE CLICK");
					
					//Clicking the button mean pressing it down and then releasing it down while it is still pressed down		
					if(isTouchDown)
					{
						
						isTouchDown = false;
						
						if(!disabled)
						{
							
							
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							
							
							if(hasTexture)
							{
								render.sprite = texture1;
							}
						}
						
						
						
						
						
						//Performing the actions in the TouchUp_Click_Event
						if(!disabled && TouchUp_Click_Event != null)
						{
							TouchUp_Click_Event(transform.gameObject);
						}
						
					}
					selected=null;
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Scales width and x position by the screen aspect relative to 960x640; e.g. on 1280x720, 1.0
	/// becomes 1.0*640/960*1280/720, about 1.185.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		float sw = Screen.width;
		float sh = Screen.height;
		
		float px = transform.localScale.x;
		float py = transform.localScale.y;
		
		// Multiplying before dividing keeps int DefaultScreenHeight and DefaultScreenWidth in
		// float arithmetic because px is a float.
		float nx = px * DefaultScreenHeight/DefaultScreenWidth * sw / sh;
		
		
		//Changing the button size according to the resolution if MultiresScale is true
		if(MultiresScale)
		{
			transform.localScale = new Vector3(nx,transform.localScale.y,transform.localScale.z);
		}
		
		//Changing the button position according to the resolution if MultiresPosition is true
		if(MultiresPosition)
		{
			float newPosnX = (transform.localPosition.x)*DefaultScreenHeight/DefaultScreenWidth * sw / sh;
			transform.localPosition = new Vector3(newPosnX,transform.localPosition.y,transform.localPosition.z);
		}
	}
}
