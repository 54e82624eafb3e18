using UnityEngine;

public class ChangeFieldOfView : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// 와이드 카메라 처리
		float currentScreenAspect = GameSettings.instance.screenAspect;

		// At 16:9 and wider, about 1.78, the view narrows to 39 degrees; the component then
		// removes itself.
		if( currentScreenAspect >= 1.7 )
		{
			camera.fieldOfView = 39.0f ;
		}
		// 와이드 카메라 처리 끝
		Destroy(this);
	}
	
}
