/*
 * Writes alphaValue each frame into the alpha of the material's "_TintColor" property, so the
 * object needs a renderer with a material.
 */
using UnityEngine;

public class AlphaAnimationTintColor : MonoBehaviour {
	
	public GameObject obj;
	public float alphaValue = 1.0f;
	
	private Material _mat;
	private Color _col;
	
	void Start () {
		_mat = obj.renderer.material;
		_col = _mat.GetColor("_TintColor");
	}
	
	void Update () {
		_col.a = alphaValue;
		_mat.SetColor("_TintColor", _col);
	}
}
