/*
 * Runs the pre-race countdown, showing the number 3, 2, 1 and then Go alongside a rig of five red
 * and five green lights. Start leaves everything hidden and idle at count -2. StartCountdown arms
 * the countdown at 4 with a full second pending. Update subtracts frame time from
 * currentSubSecond, and each time a second elapses it lowers currentCount and switches which
 * number and lights are visible. Between ticks it shrinks the current number. One second after Go,
 * all elements are hidden. After one more second the count reaches -2 and Update goes idle again.
 */
using UnityEngine;

public class UIRaceCountdownHandler : MonoBehaviour
{
	public GameObject displayRaceCountdown1GO;
	public GameObject displayRaceCountdown2GO;
	public GameObject displayRaceCountdown3GO;
	public GameObject displayRaceCountdownGo;
	
	public GameObject displayRaceCountdownLightsGO; 
	public GameObject displayRaceCountdownGreenLight1GO; 
	public GameObject displayRaceCountdownGreenLight2GO; 
    public GameObject displayRaceCountdownGreenLight3GO; 
    public GameObject displayRaceCountdownGreenLight4GO; 
    public GameObject displayRaceCountdownGreenLight5GO; 
    public GameObject displayRaceCountdownRedLight1GO; 
    public GameObject displayRaceCountdownRedLight2GO; 
    public GameObject displayRaceCountdownRedLight3GO; 
    public GameObject displayRaceCountdownRedLight4GO; 
    public GameObject displayRaceCountdownRedLight5GO;  
	
	private int currentCount;
	private float currentSubSecond;
	
	// Use this for initialization
	void Start ()
	{	
		// -2 is the idle value: Update returns while the count is below -1.
		currentCount = -2;
		displayRaceCountdown3GO.SetActive(false);
		displayRaceCountdown2GO.SetActive(false);
		displayRaceCountdown1GO.SetActive(false);
		displayRaceCountdownGo.SetActive(false);

		displayRaceCountdownLightsGO.SetActive(false);
		displayRaceCountdownGreenLight1GO.SetActive(false);
		displayRaceCountdownGreenLight2GO.SetActive(false);
		displayRaceCountdownGreenLight3GO.SetActive(false);
		displayRaceCountdownGreenLight4GO.SetActive(false);
		displayRaceCountdownGreenLight5GO.SetActive(false);
		displayRaceCountdownRedLight1GO.SetActive(false);
		displayRaceCountdownRedLight2GO.SetActive(false);
		displayRaceCountdownRedLight3GO.SetActive(false);
		displayRaceCountdownRedLight4GO.SetActive(false);
		displayRaceCountdownRedLight5GO.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(currentCount < -1)
			return;
			
		// Adding 1 rather than resetting keeps the overshoot, so long frames don't make the
		// countdown drift. Example: 0.1 left with a 0.15 frame gives -0.05, then 0.95.
		currentSubSecond -= Time.deltaTime;
		if(currentSubSecond <= 0)
		{
			currentSubSecond += 1.0f;
			// Starting from 4, the first tick lands on 3 a full second after StartCountdown.
			currentCount -= 1;
			
			if(currentCount == 3)
			{
				displayRaceCountdown3GO.SetActive(true);
				displayRaceCountdown2GO.SetActive(false);
				displayRaceCountdown1GO.SetActive(false);
				displayRaceCountdownGo.SetActive(false);
				
				displayRaceCountdownRedLight1GO.SetActive(true);
				displayRaceCountdownRedLight2GO.SetActive(true);
				displayRaceCountdownRedLight3GO.SetActive(true);
				displayRaceCountdownRedLight4GO.SetActive(true);
				displayRaceCountdownRedLight5GO.SetActive(true);
			}
			else if(currentCount == 2)
			{
				// On 2, the outer red lights 1 and 5 go off, leaving 2, 3 and 4.
				displayRaceCountdown3GO.SetActive(false);
				displayRaceCountdown2GO.SetActive(true);
				displayRaceCountdown1GO.SetActive(false);
				displayRaceCountdownGo.SetActive(false);
				
				displayRaceCountdownRedLight1GO.SetActive(false);
				displayRaceCountdownRedLight2GO.SetActive(true);
				displayRaceCountdownRedLight3GO.SetActive(true);
				displayRaceCountdownRedLight4GO.SetActive(true);
				displayRaceCountdownRedLight5GO.SetActive(false);
			}
			else if(currentCount == 1)
			{
				displayRaceCountdown3GO.SetActive(false);
				displayRaceCountdown2GO.SetActive(false);
				displayRaceCountdown1GO.SetActive(true);
				displayRaceCountdownGo.SetActive(false);
				
				// On 1, only the middle red light stays on.
				displayRaceCountdownRedLight2GO.SetActive(false);
				displayRaceCountdownRedLight3GO.SetActive(true);
				displayRaceCountdownRedLight4GO.SetActive(false);
			}
			else if(currentCount == 0)
			{
				displayRaceCountdown3GO.SetActive(false);
				displayRaceCountdown2GO.SetActive(false);
				displayRaceCountdown1GO.SetActive(false);
				displayRaceCountdownGo.SetActive(true);
				
				// On Go, the last red light goes off and all five green lights come on.
				displayRaceCountdownRedLight3GO.SetActive(false);
				displayRaceCountdownGreenLight1GO.SetActive(true);
				displayRaceCountdownGreenLight2GO.SetActive(true);
				displayRaceCountdownGreenLight3GO.SetActive(true);
				displayRaceCountdownGreenLight4GO.SetActive(true);
				displayRaceCountdownGreenLight5GO.SetActive(true);
			}
			else if(currentCount == -1)
			{
				// Everything is hidden, including the lights parent. The count keeps ticking once
				// more to -2, after which Update returns early.
				displayRaceCountdown3GO.SetActive(false);
				displayRaceCountdown2GO.SetActive(false);
				displayRaceCountdown1GO.SetActive(false);
				displayRaceCountdownGo.SetActive(false);

				displayRaceCountdownLightsGO.SetActive(false);
				displayRaceCountdownGreenLight1GO.SetActive(false);
				displayRaceCountdownGreenLight2GO.SetActive(false);
				displayRaceCountdownGreenLight3GO.SetActive(false);
				displayRaceCountdownGreenLight4GO.SetActive(false);
				displayRaceCountdownGreenLight5GO.SetActive(false);
				displayRaceCountdownRedLight1GO.SetActive(false);
				displayRaceCountdownRedLight2GO.SetActive(false);
				displayRaceCountdownRedLight3GO.SetActive(false);
				displayRaceCountdownRedLight4GO.SetActive(false);
				displayRaceCountdownRedLight5GO.SetActive(false);
			}
		}

		// The scale falls linearly through each second: 1.5 when the number appears, 0.75 halfway
		// through, and near 0 at the next tick. No number is scaled outside counts 3 to 0.
		float scale = 1;

		if(currentCount == 3)
		{
			scale = 1.5f * currentSubSecond;
			displayRaceCountdown3GO.transform.localScale = new Vector3(scale, scale, 1);
		}
		else if(currentCount == 2)
		{
			scale = 1.5f * currentSubSecond;
			displayRaceCountdown2GO.transform.localScale = new Vector3(scale, scale, 1);
		}
		else if(currentCount == 1)
		{
			scale = 1.5f * currentSubSecond;
			displayRaceCountdown1GO.transform.localScale = new Vector3(scale, scale, 1);
		}
		else if(currentCount == 0)
		{
			scale = 1.5f * currentSubSecond;
			displayRaceCountdownGo.transform.localScale = new Vector3(scale, scale, 1);
		}
	}
	
	public void StartCountdown()
	{
		// Starting at 4 gives a one-second pause before 3 shows.
		currentCount = 4;
		currentSubSecond = 1f;

		displayRaceCountdown3GO.SetActive(false);
		displayRaceCountdown2GO.SetActive(false);
		displayRaceCountdown1GO.SetActive(false);
		displayRaceCountdownGo.SetActive(false);
		// This presets 3 at full size so its first frame isn't drawn at a leftover scale.
		displayRaceCountdown3GO.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		
		displayRaceCountdownLightsGO.SetActive(true);
		displayRaceCountdownGreenLight1GO.SetActive(false);
		displayRaceCountdownGreenLight2GO.SetActive(false);
		displayRaceCountdownGreenLight3GO.SetActive(false);
		displayRaceCountdownGreenLight4GO.SetActive(false);
		displayRaceCountdownGreenLight5GO.SetActive(false);
		displayRaceCountdownRedLight1GO.SetActive(false);
		displayRaceCountdownRedLight2GO.SetActive(false);
		displayRaceCountdownRedLight3GO.SetActive(false);
		displayRaceCountdownRedLight4GO.SetActive(false);
		displayRaceCountdownRedLight5GO.SetActive(false);
	}
}
