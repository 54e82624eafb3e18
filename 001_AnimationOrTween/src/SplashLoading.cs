/*
 * A persistent splash that fades a logo in and out with OnGUI, then loads the "Initial" scene.
 * Awake picks the HD or standard logo size from the screen's physical diagonal, then fits and
 * centres the draw rect. The first Update starts the fade coroutine, which swaps in the texture
 * and steps the alpha that OnGUI applies.
 */
using UnityEngine;
using System.Collections;

public class SplashLoading : MonoBehaviour {

	/// <summary>
	/// Alpha starts at 0, so nothing shows before the fade begins.
	/// </summary>
	Color _guiColor = new Color(255f, 255f, 255f, 0.0f);
	
	public Texture2D _logo_1 = null;
	public Texture2D _logo_1_HD = null;
	public Texture2D _logo_2 = null;
	public Texture2D _logo_2_HD = null;
	Texture2D _logoTexture = null;
	int _logoWidth = 0;
    int _logoHeight = 0;
	float _logoRatioW = 0.0f;
	float _logoRatioH = 0.0f;
	
	float _x = 0.0f;
	float _y = 0.0f;
	float _w = 0.0f;
	float _h = 0.0f;
	
	bool _once = false;
	bool _isHD = false;
	
	
	void OnGUI()
	{
		GUI.color = _guiColor;
		GUI.DrawTexture(new Rect(_x, _y, _w, _h), _logoTexture);
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
		
		int screenW = Screen.width;
        int screenH = Screen.height;
        

	    if (Screen.dpi > 0.0f)
	    {
	        // Example: 1920x1080 at 400 dpi gives about 2203/400 = 5.5 inches, which is not HD. A
	        // dpi of 0 (unknown) keeps the standard size.
	        float diagonal_inches = Mathf.Sqrt((float)(screenW*screenW + screenH*screenH)) / Screen.dpi;

			const float HD_MIN_DIAGONAL_INCHES = 6.0f;
			
		    if (diagonal_inches > HD_MIN_DIAGONAL_INCHES)
                
				_isHD = true;
	    }
 
		if (_isHD)
		{        
			_logoWidth = 2048;
		    _logoHeight = 1536;
		
		    _logoRatioW = 1.333f;
		    _logoRatioH = 0.75f;
		}
		else
		{
			_logoWidth = 960;
		    _logoHeight = 640;
		
		    _logoRatioW = 1.5f;
		    _logoRatioH = 0.66f;
		}

		if (screenW < _logoWidth ||
			screenH < _logoHeight)
		{
			// The larger gap marks the tighter side. A standard 960x640 logo on an 800x600 screen
			// gives gaps of 160 and 40, so the width fits: 800 wide and 800*0.66 = 528 high.
			int wGap = (_logoWidth - screenW);
	        int hGap = (_logoHeight - screenH);
	        
	        if (wGap < hGap)
	        {
		        _h = screenH;
		        _w = _h * _logoRatioW;
			}
	        else
	        {
		        _w = screenW;
		        _h = _w * _logoRatioH;
			}
			
			

		}
		else
		{			
			_w = _logoWidth;
        	_h = _logoHeight;
		}
		        
        _x = (screenW - _w) * 0.5f;
        _y = (screenH - _h) * 0.5f;
		

	}
	
	void Update()
	{
		if (_once == false)
		{
			_once = true;
			StartCoroutine(StartShow());
		}
	}
	
	IEnumerator StartShow()
	{
		// Draw new logo image
		
		
		if (_isHD)
		{
			_logoTexture = _logo_2_HD;
		}
		else
		{
			_logoTexture = _logo_2;
		}
		
		
	
		// Alpha 0% -> 100%
		for (int i=0; i<=100; i+=20)
		{
			_guiColor.a = i * 0.01f;
			yield return new WaitForEndOfFrame();
		}
		_guiColor.a = 1.0f;

		yield return new WaitForSeconds(0.2f);

		// Alpha 100% -> 0%
		for (int i=100; i>=0; i-=20)
		{
			_guiColor.a = i * 0.01f;
			yield return new WaitForEndOfFrame();
		}
		_guiColor.a = 0.0f;
		yield return new WaitForEndOfFrame();

		Application.LoadLevel("Initial");
	}

}
