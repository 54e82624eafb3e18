/*
 * Holds a fixed palette of shared static colors that any code can read without an instance; the
 * Start and Update hooks do nothing.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {
    /// <summary>
    /// Components are RGB in the range 0 to 1, and Color(r, g, b) sets alpha to 1, so color_1 is
    /// opaque white.
    /// </summary>
    public static Color color_1 = new Color(1, 1, 1);
    public static Color color_2 = new Color(0.75686276f, 0.75686276f, 0.75686276f);
    public static Color color_3 = new Color(0.49803922f, 0.49803922f, 0.49803922f);
    public static Color color_4 = new Color(0.88235295f, 0.68235296f, 0.18039216f);
    public static Color color_5 = new Color(0.3529412f, 0.6f, 0.9098039f);
    public static Color color_6 = new Color(0.50980395f, 0.37254903f, 0.105882354f);
    public static Color color_7 = new Color(0.80784315f, 0.3254902f, 0.05882353f);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
