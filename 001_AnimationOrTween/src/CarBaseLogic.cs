using UnityEngine;
using System.Collections;
using MTCryptDataType;

/// <summary>
/// The racing car: its id and grid place, its speed and nitro from the race's car data (RaceCarData),
/// the terrain it is on, and what the race logic tells it (SetReady, RaceFinish, StopFixedUpdate).
/// There is no physics engine here, so once ready the car drives itself along the AI waypoints
/// (AIManager), as fast as its controller (the HUD's user input for car 0, else CarControllerAI) and
/// its car data allow, and keeps rigidbody.velocity up to date for the code that reads the speed there.
/// Car 0 is the local player's car, as the race logic and the result screens take it.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarBaseLogic : MonoBehaviour
{
	public int carId;
	public int racePosition;
	public bool isLocalPlayer;
	public bool isGhostPlayer;
	public bool ready = false;
	public bool nitroPossible;
	/// <summary>
	/// Nitro left, in seconds of boost.
	/// </summary>
	public MTFloat nitroVol;
	public bool controlFireNitro;
	public float carCurrentSpeed;
	public float CarSteerSpeed = 1f;
	public ParticleEmitter dustEmitter;
	public Transform dustEmitterTransform;

	private RaceCarData carData;
	private CarControllerLogic controller;
	private Transform respawnPoint;
	private TerrainType terrainType;
	private TerrainType baseTerrainType;
	private float nitroTime;
	private float autoAccel;
	private float autoAccelEndTime;
	private bool raceFinished = false;
	private bool stopped = false;
	private Transform[] path = new Transform[0];
	private int navPoint;

	public void SetCarId(int id)
	{
		carId = id;
		isLocalPlayer = (id == 0);
	}

	public int GetCarID()
	{
		return carId;
	}

	public void SetInitRespawnPoint(Transform point)
	{
		respawnPoint = point;
	}

	public void OnGenerated()
	{
		carCurrentSpeed = 0f;
		rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// Takes the car's data, nitro and controller, the waypoint line it drives and its lap counter.
	/// </summary>
	public void initialiseCarData()
	{
		RaceData raceData = RaceManager.instance.raceData;
		carData = raceData.raceCarData[carId];

		nitroVol = new MTFloat(carData.nitroVol * carData.startNitroRate);
		nitroVol.SetCryptKey((uint)Random.Range(int.MinValue, int.MaxValue));
		nitroPossible = nitroVol._PlainValue > 0f;

		if (isLocalPlayer)
		{
			controller = BaseGameLogic.gameUIHandler.GetComponent<CarControllerUserInput>();
			controller.carBaseLogic = this;
		}
		else
		{
			controller = GetComponent<CarControllerAI>();
			if (controller == null)
			{
				controller = gameObject.AddComponent<CarControllerAI>();
			}
		}

		// The same line CarControllerAI steers by: with a wrong-way racer, car 0 takes the fast line
		// and the others the slow one; otherwise a reversed track takes the slow line.
		bool fast = (raceData.wrongWay == 1) ? carId == 0 : !raceData.isReverseTrack;
		Transform[] waypoints = fast ? AIManager.fastWaypoints : AIManager.slowWaypoints;
		if (waypoints != null && waypoints.Length > 0)
		{
			path = waypoints;
			navPoint = NearestWaypointAhead();
		}

		transform.Find("LogicCollider").GetComponent<CarLapCounterHandler>().Initialise();
	}

	/// <summary>
	/// After the local player's finish, the car drives on under AI control.
	/// </summary>
	public void AttachAIController()
	{
		controller = gameObject.AddComponent<CarControllerAI>();
	}

	private void SetReady()
	{
		ready = true;
	}

	private void TweenGhostShaderAlpha()
	{
		StartCoroutine(FadeInGhost());
	}

	private IEnumerator FadeInGhost()
	{
		Material material = transform.Find("CarBody").renderer.material;
		Color color = material.GetColor("_Color");
		for (float alpha = 0f; alpha < 0.5f; alpha += Time.deltaTime * 0.5f)
		{
			color.a = alpha;
			material.SetColor("_Color", color);
			yield return null;
		}
	}

	public void SetPlayerName()
	{
		GameObject nameText = GameObject.Find("MPNames/MPNameText" + carId);
		if (nameText != null)
		{
			nameText.GetComponent<UILabel>().text = RaceManager.instance.raceData.raceCarData[carId].userName;
		}
	}

	public void RaceFinish()
	{
		raceFinished = true;
	}

	public void StopFixedUpdate()
	{
		stopped = true;
		carCurrentSpeed = 0f;
		rigidbody.velocity = Vector3.zero;
	}

	public void SetTerrainType(TerrainType type, bool isBase, bool emitOnly, bool unPaved)
	{
		if (!emitOnly)
		{
			terrainType = type;
			if (isBase)
			{
				baseTerrainType = type;
			}
		}
		if (dustEmitter != null)
		{
			dustEmitter.emit = unPaved;
		}
	}

	public void RevertTerrainType()
	{
		terrainType = baseTerrainType;
	}

	public void SlowDownSpeed(float speedLimit)
	{
		carCurrentSpeed = Mathf.Min(carCurrentSpeed, speedLimit);
	}

	/// <summary>
	/// Burns the given seconds of nitro, as far as the car has any left.
	/// </summary>
	public void FireAiNitro(float amount)
	{
		amount = Mathf.Min(amount, nitroVol._PlainValue);
		if (amount <= 0f)
		{
			return;
		}
		nitroVol._Value = nitroVol._PlainValue - amount;
		nitroTime += amount;
		nitroPossible = nitroVol._PlainValue > 0f;
	}

	public void ChargeNitro()
	{
		nitroVol._Value = carData.nitroVol;
		nitroPossible = nitroVol._PlainValue > 0f;
	}

	public int GetStartNitroRate()
	{
		return carData.startNitroRate;
	}

	/// <summary>
	/// Pickup 0 fills the nitro; the others are the bonus pickups the race counts.
	/// </summary>
	public void GetPickup(int pickupType)
	{
		if (pickupType == 0)
		{
			ChargeNitro();
		}
		else if (isLocalPlayer)
		{
			GameObject.Find("GameLogic").GetComponent<BaseGameLogic>().PickupMiniCollect();
		}
	}

	/// <summary>
	/// An AutoAccelerator's push: extra acceleration for the given seconds.
	/// </summary>
	public void AutoAccelerate(float accel, float accelTime)
	{
		autoAccel = accel;
		autoAccelEndTime = Time.time + accelTime;
	}

	void FixedUpdate()
	{
		if (!ready || stopped || controller == null)
		{
			return;
		}

		float dt = Time.fixedDeltaTime;
		if (isLocalPlayer)
		{
			controlFireNitro = (controller.UI_controls_Nitro_down || controller.NitroKeydown) && nitroPossible;
			if (controlFireNitro)
			{
				FireAiNitro(dt);
			}
		}

		// The accelerator's share of the top speed, reached at the acceleration of the car's speed
		// band (up to speedP1, up to speedP2, above); nitro adds its speed and power, braking slows
		// the car to a stop at its brake power.
		bool nitro = nitroTime > 0f;
		float topSpeed = carData.speedP3 + (nitro ? carData.nitroSpeed : 0f);
		float accel = carCurrentSpeed < carData.speedP1 ? carData.accelP1 : (carCurrentSpeed < carData.speedP2 ? carData.accelP2 : carData.accelP3);
		accel += (nitro ? carData.nitroPower : 0f) + (Time.time < autoAccelEndTime ? autoAccel : 0f);

		if (controller.outputBreak > 0f)
		{
			carCurrentSpeed = Mathf.MoveTowards(carCurrentSpeed, 0f, carData.brakePower * controller.outputBreak * dt);
		}
		else
		{
			carCurrentSpeed = Mathf.MoveTowards(carCurrentSpeed, topSpeed * Mathf.Clamp01(controller.outputAccelerator), accel * dt);
		}
		nitroTime = Mathf.Max(0f, nitroTime - dt);

		Drive(carCurrentSpeed * dt);
	}

	void Update()
	{
		if (!isLocalPlayer || !ready || raceFinished || controller == null)
		{
			return;
		}

		BaseGameLogic.gameUIHandler.SetSpeed(carCurrentSpeed);
		BaseGameLogic.gameUIHandler.UpdateControlsUI(controller.outputSteering, controlFireNitro, controller.outputBreak > 0f);
	}

	/// <summary>
	/// Moves the car the given distance along its waypoint line, or straight ahead without one. The
	/// car's nose is its right axis, as the camera and the AI take it.
	/// </summary>
	private void Drive(float distance)
	{
		Vector3 direction = transform.right;
		for (int i = 0; i <= path.Length && distance > 0f; i++)
		{
			if (path.Length == 0)
			{
				transform.position += direction * distance;
				break;
			}

			Vector3 toWaypoint = path[navPoint].position - transform.position;
			if (toWaypoint.sqrMagnitude > 0f)
			{
				direction = toWaypoint.normalized;
			}

			if (toWaypoint.magnitude > distance)
			{
				transform.position += direction * distance;
				break;
			}

			transform.position = path[navPoint].position;
			distance -= toWaypoint.magnitude;
			navPoint = (navPoint + 1) % path.Length;
		}

		transform.rotation = Quaternion.LookRotation(direction) * Quaternion.Euler(0f, -90f, 0f);
		rigidbody.velocity = direction * carCurrentSpeed;
	}

	/// <summary>
	/// The nearest waypoint, or the one after it when the nearest lies behind the car.
	/// </summary>
	private int NearestWaypointAhead()
	{
		int nearest = 0;
		for (int i = 1; i < path.Length; i++)
		{
			if ((path[i].position - transform.position).sqrMagnitude < (path[nearest].position - transform.position).sqrMagnitude)
			{
				nearest = i;
			}
		}

		if (Vector3.Dot(path[nearest].position - transform.position, transform.right) < 0f)
		{
			nearest = (nearest + 1) % path.Length;
		}
		return nearest;
	}
}
