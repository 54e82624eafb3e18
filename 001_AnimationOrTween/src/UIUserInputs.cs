using UnityEngine;
using System.Collections;

public class UIUserInputs : MonoBehaviour
{
	private bool isDisabled = false;

	public GameObject go_uiButtonBreak;							// Brake
	public GameObject go_uiButtonDirectionalWheel;
	public GameObject go_uiHudNitroBoltsRight;
	
	//Tilt Control
	public UISlider slider;
	// Arrow Control
	public GameObject goArrow;
	
	private bool iPadVersion = false;
	
	// Increasing size of slider and adding box colliders when on the iPad
	// This is because the iPhone version size is too small on the large screen
	private System.Collections.IEnumerator ChangeSliderSize(){
		(slider.transform.Find("Background").GetComponent<UISprite>()).width = (slider.transform.Find("Background").GetComponent<UISprite>()).width*2/3;
		(slider.transform.Find("Foreground").GetComponent<UISprite>()).width = (slider.transform.Find("Foreground").GetComponent<UISprite>()).width*2/3;
		(slider.transform.Find("Thumb").GetComponent<UISprite>()).width = (slider.transform.Find("Thumb").GetComponent<UISprite>()).width*2/3;
		slider.GetComponent<UIWidget>().leftAnchor.absolute = 20;
		slider.GetComponent<UIWidget>().rightAnchor.absolute = 234;
		slider.GetComponent<UIWidget>().bottomAnchor.absolute = 110;
		slider.GetComponent<UIWidget>().topAnchor.absolute = 164;
		
		//Adding Box Collider
		yield return new WaitForEndOfFrame();//Waiting till everything is done and then update box collider
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		NGUITools.AddWidgetCollider(slider.gameObject);
	}
	
	// Changes the Directional Wheel Position when it is on the iPad
	private System.Collections.IEnumerator ChangeWheelPos(){
		go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.absolute = 20;
		go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.absolute = 230;
		yield return new WaitForEndOfFrame();
	}
	
	void Awake ()
	{
		// Switch to the larger controller when on an iPad
	    if(GameSettings.instance.screenPhysicalSize > 6f)
		{
			GameSettings.instance.isHDController = true;
			iPadVersion = true;
		}
	}
	
	// values
	private int nitrosMax = 3;		// Total number of nitros available
	/// <summary>
	/// This is static, so every instance and any other script share the same count.
	/// </summary>
	public static int nitrosRemaining = 0;	// Remaining number of nitros
	
	
	/// <summary>
	/// Rows are nitro, brake, wheel, slider and arrows. Column 0 is the left anchor offset and
	/// column 1 the right.
	/// </summary>
	private int[,] controlPos = new int[5,2];
	
	public void Initialise()
	{
		// Change the slider and directional wheel size and position if on an iPad
		if( iPadVersion == true ){
			// These coroutines change anchors over the next frames, while the positions below are
			// read now.
			StartCoroutine( ChangeSliderSize() );
			StartCoroutine( ChangeWheelPos() );
		}
		
		//sets values
		nitrosMax = 3;
		nitrosRemaining = nitrosMax;
			
		// Saving the original control positions in both orientations
		controlPos[0,0] = go_uiHudNitroBoltsRight.GetComponent<UIWidget>().leftAnchor.absolute;
		controlPos[0,1] = go_uiHudNitroBoltsRight.GetComponent<UIWidget>().rightAnchor.absolute;
		
		controlPos[1,0] = go_uiButtonBreak.GetComponent<UIWidget>().leftAnchor.absolute;
		controlPos[1,1] = go_uiButtonBreak.GetComponent<UIWidget>().rightAnchor.absolute;
		
		controlPos[2,0] = go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.absolute;
		controlPos[2,1] = go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.absolute;
		
		controlPos[3,0] = slider.GetComponent<UIWidget>().leftAnchor.absolute;
		controlPos[3,1] = slider.GetComponent<UIWidget>().rightAnchor.absolute;
		
		controlPos[4,0] = goArrow.GetComponent<UIWidget>().leftAnchor.absolute;
		controlPos[4,1] = goArrow.GetComponent<UIWidget>().rightAnchor.absolute;
		
		// Set the correct control scheme HUD is displayed
		SetControlScheme();
		
		// Flip or not for left handed users
		SetFlip(GameSettings.instance.flip);
	}
	
	private void FixedUpdate()
	{
	}
	
	public void Disable()
	{
		isDisabled = true;
	}
	
	// Auto accelerate
	public void AutoAccelerate(bool auto)
	{

	}
	
	// Negates the left and right anchoring for left handed users
	public void SetFlip(bool flip){
		// Flipping moves each control to the opposite side. It swaps the left and right offsets,
		// negates them, and switches the anchor side between 0 and 1. For example, a wheel at 20
		// to 230 from the left ends up at -230 to -20 from the right.
		if(flip == true){
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().leftAnchor.relative = 0.0f;
			// Abs is used because the nitro and brake offsets start out right-anchored, which
			// normally makes them negative.
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().leftAnchor.absolute = Mathf.Abs(controlPos[0,1]);
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().rightAnchor.relative = 0.0f;
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().rightAnchor.absolute = Mathf.Abs(controlPos[0,0]);
			
			go_uiButtonBreak.GetComponent<UIWidget>().leftAnchor.relative = 0.0f;
			go_uiButtonBreak.GetComponent<UIWidget>().leftAnchor.absolute = Mathf.Abs(controlPos[1,1]);
			go_uiButtonBreak.GetComponent<UIWidget>().rightAnchor.relative = 0.0f;
			go_uiButtonBreak.GetComponent<UIWidget>().rightAnchor.absolute = Mathf.Abs(controlPos[1,0]);
			
			// Directional Wheel
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.relative = 1.0f;
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[2,1]*-1;
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.relative = 1.0f;
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[2,0]*-1;
				
			// Slider
			slider.GetComponent<UIWidget>().leftAnchor.relative = 1.0f;
			slider.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[3,1]*-1;
			slider.GetComponent<UIWidget>().rightAnchor.relative = 1.0f;
			slider.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[3,0]*-1;
			
			// Arrows
			goArrow.GetComponent<UIWidget>().leftAnchor.relative = 1.0f;
			goArrow.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[4,1]*-1;
			goArrow.GetComponent<UIWidget>().rightAnchor.relative = 1.0f;
			goArrow.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[4,0]*-1;
			
			// Rotate Arrows for flipping
			Quaternion localRotation;
			localRotation = Quaternion.identity;
			// The slider tilt is mirrored between the two layouts: 30 degrees when flipped and 330
			// degrees otherwise.
			localRotation.eulerAngles = new Vector3(slider.transform.localRotation.eulerAngles.x, 
																							slider.transform.localRotation.eulerAngles.y, 30);
			slider.transform.localRotation = localRotation;
			
		}
		else{
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().leftAnchor.relative = 1.0f;
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[0,0];
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().rightAnchor.relative = 1.0f;
			go_uiHudNitroBoltsRight.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[0,1];
			
			go_uiButtonBreak.GetComponent<UIWidget>().leftAnchor.relative = 1.0f;
			go_uiButtonBreak.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[1,0];
			go_uiButtonBreak.GetComponent<UIWidget>().rightAnchor.relative = 1.0f;
			go_uiButtonBreak.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[1,1];
			
			// Directional Wheel
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.relative = 0.0f;
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[2,0];
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.relative = 0.0f;
			go_uiButtonDirectionalWheel.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[2,1];
				
			// Slider
			slider.GetComponent<UIWidget>().leftAnchor.relative = 0.0f;
			slider.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[3,0];
			slider.GetComponent<UIWidget>().rightAnchor.relative = 0.0f;
			slider.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[3,1];
			
			// Arrows
			goArrow.GetComponent<UIWidget>().leftAnchor.relative = 0.0f;
			goArrow.GetComponent<UIWidget>().leftAnchor.absolute = controlPos[4,0];
			goArrow.GetComponent<UIWidget>().rightAnchor.relative = 0.0f;
			goArrow.GetComponent<UIWidget>().rightAnchor.absolute = controlPos[4,1];
			
			// Rotate Arrows for flipping
			Quaternion localRotation;
			localRotation = Quaternion.identity;
			localRotation.eulerAngles = new Vector3(slider.transform.localRotation.eulerAngles.x, 
																							slider.transform.localRotation.eulerAngles.y, 330);
			slider.transform.localRotation = localRotation;
		}
	}
	
	// Set the correct control scheme HUD is displayed
	public void SetControlScheme() 
	{
		// Any mode other than DIRECTIONAL or ARROW shows the slider.
		if(GameSettings.instance.controlMode == GameSettings.ControlMode.DIRECTIONAL)
		{
			go_uiButtonDirectionalWheel.gameObject.SetActive(true);								// Enable Directional Wheel 
			slider.gameObject.SetActive(false);											// Disable Slider
			goArrow.SetActive(false);									// Disable Arrows
		}
		else if(GameSettings.instance.controlMode == GameSettings.ControlMode.ARROW)
		{
			go_uiButtonDirectionalWheel.gameObject.SetActive(false);								// Disable Directional Wheel 
			slider.gameObject.SetActive(false);											// Disable Slider
			goArrow.SetActive(true);										// Enable Arrows
		}
		else
		{
			go_uiButtonDirectionalWheel.gameObject.SetActive(false);								// Disable Directional Wheel 
			slider.gameObject.SetActive(true);											// Enable Slider
			goArrow.SetActive(false);									// Disable Arrows
		}
	}
	
	
	// Updates the changes in control inputs using data from the control script
	public void UpdateControls(float steeringPosition, bool nitroDown, bool breakDown)
	{
		// Nothing in this class sets isDisabled back to false, so Disable is permanent for this
		// instance.
		if(isDisabled == true)
			return;
		
		// Directional Wheel	
		Vector3 directionWheelRotation = go_uiButtonDirectionalWheel.transform.localEulerAngles;
		// A steering input of -1..1 maps to -180..180 degrees of wheel rotation.
		directionWheelRotation.z = steeringPosition * 180;
		go_uiButtonDirectionalWheel.transform.localEulerAngles = directionWheelRotation;
	}
	
	public void FireNitro()
	{		
	}
	
	public void AddNitro()
	{
	}
	
	// Allows you to manually set the number of available Nitros
	public void SetAvailableNitros(int newNitros)
	{
		nitrosRemaining = newNitros;
		
		// Only allow number of Nitros less than what is maximum
		if(nitrosRemaining > nitrosMax)
			nitrosRemaining = nitrosMax;
	}
	
	// Allows you to manually set the maximum number of Nitros
	public void SetMaxNitros(int newMax)
	{
		// Max cap used to prevent too many UI elements being setup
		if(newMax > 8)
			newMax = 8;
			
		nitrosMax = newMax;
		nitrosRemaining = nitrosMax;
	}
}
