/*
 * Loops the material's main texture through frames, changing every frameDelay seconds; because
 * Start sets no texture, the first swap shows frames[1].
 */
using UnityEngine;

public class TextureAnimator : MonoBehaviour {
	
	public Texture2D[] frames;
	public float frameDelay = 0.05f;
	
	private float _lastFrameTime;
	private int _index = 0;
	private Material _mat;
	
	void Start () {
		_mat = renderer.material;
		_lastFrameTime = Time.time;
	}
	
	void Update () {
		if(Time.time > _lastFrameTime+frameDelay){
			_index = (_index+1)%frames.Length;
			// Advancing by frameDelay instead of resetting to Time.time keeps the schedule from
			// drifting, though at most one frame changes per Update.
			_lastFrameTime += frameDelay;
			_mat.mainTexture = frames[_index];
		}
	}
}
