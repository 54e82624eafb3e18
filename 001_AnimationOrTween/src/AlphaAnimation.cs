/*
 * Keeps a target object's alpha equal to alphaValue each frame. It writes the alpha to the
 * object's renderer material if there is one, otherwise to an NGUI UISprite or UITexture. The
 * color is read once in Start, so afterwards only its alpha changes.
 */
using UnityEngine;

public class AlphaAnimation : MonoBehaviour {
	
	public GameObject obj;
	public float alphaValue = 1.0f;
	
	private Material _mat;
	private Color _col;
	
	void Start () {
		if (obj.renderer != null && obj.renderer.material != null) {
			_mat = obj.renderer.material;
			_col = _mat.color;
		} else if (obj.GetComponent<UISprite>() != null) {
			_col = obj.GetComponent<UISprite>().color;
		}else if (obj.GetComponent<UITexture>() != null) {
			_col = obj.GetComponent<UITexture>().color;
		}
		
	}
	
	void Update () {
		_col.a = alphaValue;

		if(_mat != null)
		{
			_mat.color = _col;
		}
		else if(obj.GetComponent<UISprite>() != null)
		{	
			obj.GetComponent<UISprite>().color = _col;
		}
		else if(obj.GetComponent<UITexture>() != null)
		{
			obj.GetComponent<UITexture>().color = _col;
		}
	}
}
