/*
 * Drives a computer-controlled car by writing the inherited outputSteering and outputAccelerator
 * values. Start builds a per-car waypoint path from AIManager's fast or slow waypoint lists,
 * derives difficulty-based speed settings and launches a single control coroutine. Every 0.02 s
 * that coroutine advances the current and target nav points, decays the speed and steering
 * modifiers toward zero, then steers at the target waypoint and sets throttle. Other code adjusts
 * behaviour through SetSpeedModifier, SetSteeringModifier and the nitro methods, and the respawn
 * overrides save and restore the current nav point.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// AI version
/// </summary>
public class CarControllerAI : CarControllerLogic {
	public int currentNavPoint = 1;
	public int targetNavPoint = 1;
	private float[] uiConnection_WheelAngle = { 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
	/// <summary>
	/// Waypoint positions this car follows, indexed the same way as AIManager's waypoint lists.
	/// </summary>
	private Vector3[] aiBiasedPath;
	private int totalNavPoints;
	private int stuckCounter;
	private float currentSpeed;

	public Vector3 carDesiredDir;

	private int respawnNavPoint;

	private int uiConnection_NitroDown;
	private int uiConnection_LeftDown;
	private int uiConnection_RightDown;

	private float steeringLock;
	private float steeringStep;
	private float controlWheelAngle;
	private float speedModifier;
	private float speedModifierTime = 0.5f;
	private float maxSpeedModifier;
	private float kSmoothingConstant = 0.7f;

	private float steeringAngleModifier;
	private float maxSteeringAngleModifier;
	
	private float prevSteering = 0f;
	
	private BaseGameLogic baseGameLogic;
	
	private bool endNitroFired = false;
	
	private float _difficulty = 0.5f;
	
	void Start () {
		carDesiredDir = new Vector3(0.0f, 0.0f, 1.0f);

		baseGameLogic = GameObject.Find("GameLogic").GetComponent<BaseGameLogic>();

		// Each AI car gets its own steering lock between 40 and 70, so the same heading error
		// turns some cars harder than others.
		steeringLock 	= Random.value * 30 + 40;
		steeringStep 	= 0.5f;

		// Only car 0 is raised to full difficulty; every other car keeps the 0.5 field default.
		if(carBaseLogic.carId == 0)
		{
			_difficulty = 1.0f;
		}

		if(carBaseLogic.carId > 0){
			// Later cars start slower: at difficulty 0.5 this is -0.075 × carId - 0.05, so carId 2
			// gives -0.2; Min keeps it from turning positive.
			speedModifier = Mathf.Min(0.0f, -0.05f*carBaseLogic.carId - (1.0f-_difficulty)*0.05f*carBaseLogic.carId - (1.0f -_difficulty)*0.1f);	
		}

		// Decay rate for the speed modifier: 0.15 at difficulty 0.5 and 0.25 at 1.0, multiplied by
		// 200 in UpdateControl.
		speedModifierTime = 0.05f + _difficulty*0.2f;

		totalNavPoints = AIManager.totalNavPoints;

		aiBiasedPath = new Vector3[totalNavPoints];
		int carID = gameObject.GetComponent<CarBaseLogic>().GetCarID();
		// Fast and slow lists swap roles on a reverse track; with wrongWay 1, car 0 takes one list
		// and all other cars the other, otherwise every car uses the same list.
		for(int i = 0; i < totalNavPoints; ++i)
		{
			if(RaceManager.instance.raceData.isReverseTrack)
			{
				if(RaceManager.instance.raceData.wrongWay == 1)
				{
					aiBiasedPath[i] = (carID == 0) 
										? AIManager.slowWaypoints[i].position
										: AIManager.fastWaypoints[i].position;
				}
				else
				{
					aiBiasedPath[i] = AIManager.slowWaypoints[i].position;
				}
				
			}
			else
			{
				if(RaceManager.instance.raceData.wrongWay == 1)
				{
					aiBiasedPath[i] = (carID == 0) 
										? AIManager.fastWaypoints[i].position
										: AIManager.slowWaypoints[i].position;
				}
				else
				{
					aiBiasedPath[i] = AIManager.fastWaypoints[i].position;
				}
			}
		}
		
		GetComponentInChildren<CarAICollisionHandler>().Init(this);

		// Clears any coroutine already running on this component so only one control loop is
		// active.
		StopAllCoroutines();

		StartCoroutine(UpdateControl());
	}
	
	public int FindNearestPath()
	{
		// Linear scan over every waypoint; ties keep the earlier index, and an empty path returns
		// 0.
		float minDist = float.MaxValue;
		int index = 0;

		// Find closest path node
		for(int nn = 0; nn < totalNavPoints; ++nn)
		{
			float dist = Vector3.Distance(aiBiasedPath[nn], this.transform.position);
			if(dist < minDist)
			{
				minDist = dist;
				index = nn;
			}
		}
		return index;
	}
	
	void OnDestroy(){
		StopAllCoroutines();
	}
	
	public void SetSpeedModifier(float mod, float time)
	{
		maxSpeedModifier 	= mod;
		speedModifier 		= mod;
		speedModifierTime 	= time;
	}
	
	public void SetSteeringModifier(float mod)
	{
		maxSteeringAngleModifier 	= mod;
		steeringAngleModifier 		= mod;
	}
	
	IEnumerator UpdateControl()
	{
		while(true)
		{
			currentSpeed = transform.rigidbody.velocity.magnitude;
					
			UpdateCurrentNavPoint(currentSpeed);
			UpdateTargetNavPoint(currentSpeed);
			
			// Decay uses the Time.deltaTime of the frame the coroutine resumes on, not the 0.02 s
			// wait.
			speedModifier = DecayModifier(speedModifier, maxSpeedModifier, speedModifierTime*200f);
			// Steering offsets decay more slowly at speed: 30 / speed gives 3 per second at speed
			// 10 and 300 at rest, with 0.1 as the floor against dividing by zero.
			steeringAngleModifier = DecayModifier(steeringAngleModifier, maxSteeringAngleModifier, 30.0f/Mathf.Max(Mathf.Abs(currentSpeed), 0.1f));
			
			UpdateSteering();
			UpdateAccelerator();
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	private void UpdateSteering()
	{
		carDesiredDir = (aiBiasedPath[targetNavPoint] - transform.position).normalized;
		controlWheelAngle = Utils.GetSignedXZAngle(carDesiredDir, transform.right) + steeringAngleModifier;
		
		// Normalises the signed heading error by the steering lock and clamps it to -1..1.
		float steeringTorque = Mathf.Clamp(controlWheelAngle / steeringLock, -1f, 1f);
		
		prevSteering = outputSteering;
		// Two smoothing passes: halfway toward the new value, then 70 percent of that plus 30
		// percent of the previous output; from 0 toward 1 this gives 0.5, then 0.35.
		outputSteering = Mathf.Lerp(outputSteering, steeringTorque, steeringStep);
		outputSteering = (prevSteering * (1.0f - kSmoothingConstant)) +  (outputSteering * kSmoothingConstant);
	}

	public void FireStartAiNitro(float modifier)
	{
		if(carBaseLogic.GetStartNitroRate() == 1)
		{
			carBaseLogic.FireAiNitro(modifier);
		}
	}
	
	public void AddNitroModifier(float modifier, float nitroChance)
	{
		// After the final-lap nitro has fired, further random nitro requests are ignored.
		if(endNitroFired)
		{
			return;
		}
		
		bool isFire = false;
		if(carBaseLogic.nitroPossible && currentSpeed > 1f && Random.value < nitroChance){
			isFire = true;
		}
		
		// The race setting overrides a successful random roll.
		if(!RaceManager.instance.raceData.allowAINitro)
		{
			isFire = false;
		}
		
		if(isFire)
		{
			carBaseLogic.FireAiNitro(modifier);
		}
	}
	
	public void ConsumeAllNitro()
	{
		// Does nothing while the base car logic reports it is not ready.
		if(carBaseLogic != null && carBaseLogic.ready == false)
		{
			return;
		}
		
		if(baseGameLogic != null && baseGameLogic.IsFinalLap(carBaseLogic.carId))
		{
			// Full-consume nitro left
			carBaseLogic.FireAiNitro(carBaseLogic.nitroVol._PlainValue);
			// Blocks AddNitroModifier for the rest of the race.
			endNitroFired = true;
		}
	}
	
	/// <summary>
	/// Moves the value toward zero by Time.deltaTime × recipTime and clamps at zero so it never
	/// overshoots; values within float.Epsilon of zero come back unchanged. For example -0.2 with
	/// recipTime 30 and deltaTime 0.02 becomes 0.4 and is clamped to 0.
	/// </summary>
	private float DecayModifier(float modifier, float maxModifier, float recipTime)
	{
		if(modifier < -float.Epsilon)
		{
			modifier += Time.deltaTime * recipTime;
			if(modifier > 0.0f)
			{
				modifier = 0.0f;
			}
		}
		else if(modifier > float.Epsilon)
		{
			modifier -= Time.deltaTime * recipTime;

			if(modifier < 0.0f)
			{
				modifier = 0.0f;
			}
		}
		
		return modifier;
	}
	
	private void UpdateAccelerator()
	{
		// Full throttle plus the modifier, so -0.2 gives 0.8.
		outputAccelerator = 1.0f + speedModifier;
	}
	
	private void UpdateCurrentNavPoint(float currentSpeed)
	{
		// Counts up while the car is nearly stopped and not deliberately slowed below -0.1; speeds
		// under 0.1 count double. The add is truncated, so at deltaTime 0.02 each add is 7.
		if(currentSpeed < 0.25f && speedModifier >= -0.1f){
			stuckCounter += (int)(360*Time.deltaTime);

			if(currentSpeed < 0.1f){
				stuckCounter += (int)(360*Time.deltaTime);
			}

			if(stuckCounter > 3){
				// While stuck, each step backs the current waypoint up by one; below zero it jumps
				// to the nearest waypoint instead.
				currentNavPoint--;
				if(currentNavPoint < 0){
					currentNavPoint = FindNearestPath();
				}
			}
		}
		else if(currentSpeed > 2){
			// Only a speed above 2 resets the counter, so between 0.25 and 2 it keeps its value.
			stuckCounter = 0;
		}
		
		int nextNavPoint = (currentNavPoint + 1) % totalNavPoints;
		
		float distanceToCurrent = (transform.position - aiBiasedPath[currentNavPoint]).sqrMagnitude;
		float distanceToNext = (transform.position - aiBiasedPath[nextNavPoint]).sqrMagnitude;
		
		// Advances once the next waypoint is nearer, by squared distance, and never while the
		// stuck counter is nonzero.
		if(distanceToNext < distanceToCurrent && stuckCounter == 0)
		{
			this.currentNavPoint = nextNavPoint;
		}
	}

	private void UpdateTargetNavPoint(float currentSpeed)
	{
		// Forward the target nav point.
		targetNavPoint = currentNavPoint + 1;
		if(targetNavPoint == currentNavPoint)
		{
			targetNavPoint = currentNavPoint + 1;
		}

		// Out of range checking
		if(targetNavPoint >= totalNavPoints)
		{
			// Wraps past the end: with 50 waypoints and current 49 the target becomes 0.
			targetNavPoint -= totalNavPoints;
		}
	}

	private void UpdateScreenControlUI(float controlWheelAngle, float steeringTorque, float accel, bool fireNitro){
        // Highlight counters count down one per call; firing nitro holds the nitro highlight for
        // 40 calls.
        if (uiConnection_NitroDown > 0) { uiConnection_NitroDown--; }
        if (uiConnection_LeftDown > 0) { uiConnection_LeftDown--; }
        if (uiConnection_RightDown > 0) { uiConnection_RightDown--; }

		if(fireNitro)
		{
			uiConnection_NitroDown = 40;
		}
		
		float controlWheelAvg = controlWheelAngle;
		// Shifts the ten-entry history down one slot while summing, so the new angle plus nine
		// older ones average over ten samples.
		for(int ii = 9; ii > 0; ii--)
		{
			uiConnection_WheelAngle[ii] = uiConnection_WheelAngle[ii-1];
			controlWheelAvg += uiConnection_WheelAngle[ii];
		}
		uiConnection_WheelAngle[0] = controlWheelAngle;
		controlWheelAvg *= 0.1f;
	}
	
	private void SetRubberBanding(float multiplier){
	}

	public override void SetRespawnNavPoint(){
		// Saved so Respawned can return the car to the waypoint it held at this moment.
		respawnNavPoint = currentNavPoint;
	}

	public override void Respawned(){
		currentNavPoint = respawnNavPoint;
	}
}
