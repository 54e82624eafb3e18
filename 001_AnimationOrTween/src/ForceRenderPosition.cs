using UnityEngine;

public class ForceRenderPosition : MonoBehaviour
{
    /// <summary>
    /// Render queue 3000 is Unity's default transparent queue.
    /// </summary>
    public int renderPosition = 3000;


	// Use this for initialization
	void Start () {
		renderer.material.renderQueue = renderPosition;
	}
}
