/*
 * Steps the main texture across a horizontal strip of frames cells, showing one cell at a time.
 * With 4 frames the scale is 0.25 and the offsets cycle through 0, 0.25, 0.5 and 0.75.
 */
using UnityEngine;

public class TextureScroller : MonoBehaviour {
	
	public float rate = 1f;
	public int frames = 4;
	
	private float _tick = 0f;
	private int _step = 0;
	
	private Vector2 _offset = Vector2.zero;
	
	private float _scale = 0.25f;
	
	void Start () {
		_scale = 1f/frames;
		renderer.material.SetTextureScale("_MainTex", new Vector2(_scale,1));
		
	}
	
	void Update () {
		// rate is steps per second, and subtracting 1 keeps the leftover time for the next step.
		_tick += Time.deltaTime*rate;
		if(_tick > 1f){
			_step = (_step+1)%frames;
			_offset.x = (_scale*_step);
			renderer.material.SetTextureOffset("_MainTex", _offset);
			_tick -= 1f;
		}	
	}
}
