/*
 * Scrolls this object's texture along animDirection each frame at animSpeed per second, optionally
 * mirroring the texture on both axes.
 */
using UnityEngine;
using System.Collections;

public class TropicalTrackWaterAnimator : MonoBehaviour {
    
    private bool on = true;
    private float offset;
    public float animSpeed = 0.01f;
    public bool flip = false;

    public Vector2 animDirection = new Vector2(1f, 1f);

    private Material waterMat;

	// Use this for initialization
	void Start () {
        // Reading renderer.material gives this object its own material instance, so other objects
        // sharing the material do not scroll.
        waterMat = renderer.material;
        StartCoroutine(animWater());

        if (flip)
            waterMat.mainTextureScale = new Vector2(-1f, -1f);
	}

    private IEnumerator animWater() {
        while (on) {
            offset = Time.time * animSpeed;
            waterMat.mainTextureOffset = animDirection * offset;

            if (offset > 1.0f)
                offset--;

            yield return null;
        }
    }
}
