using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	private float accum 	   = 0; 	// FPS accumulated over the interval
    private int frames  	   = 0; 	// Frames drawn over the interval

    public float updateInterval = 0.5f; // How often should the number update

    private float timeleft; 			// Left time for current interval
	
	private UILabel labelFps;
	
	void Start()
    {		
		// Update never runs until something else enables this component, so the readout stays
		// blank until then.
		enabled = false;
		
        timeleft = updateInterval;
		
		labelFps = GetComponent<UILabel>();
    }
	
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate, scaled by timeScale. The label shows the mean of these
        // rates over the interval.
        accum += Time.timeScale/Time.deltaTime;
        frames++;
        
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
	        // display two fractional digits (f2 format)
	        float fps = accum/frames;
	        string format = System.String.Format("{0:F2} FPS",fps);
			labelFps.text = format;
	
			// Below 10 the label turns red, 10 up to 30 yellow, and 30 or more green.
			if(fps < 10)
				labelFps.color = Color.red;
			else if(fps < 30)
				labelFps.color = Color.yellow;
			else
				labelFps.color = Color.green;
	        	
	        // All three values are reset together so that the next average covers only the new
	        // interval.
	        timeleft = updateInterval;
	        accum = 0.0f;
	        frames = 0;
        }
    }
}
