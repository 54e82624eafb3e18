/*
 * Steers an AI car around other cars that enter its trigger. OnTriggerEnter records each entering
 * collider in a set. While that collider stays in the set, it starts ProcessCar once a second.
 * ProcessCar runs four steps 0.2 seconds apart, each setting a steering modifier on the controller
 * passed to Init. When the last tracked collider leaves, every coroutine is stopped and the
 * modifier is reset to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarAICollisionHandler : MonoBehaviour
{	
	//Reference to its CarController.
	CarControllerAI refCarControllerAI;
	
	//Scaling & limits for the steering modifier.
	float steeringModStartAngle;
	float steeringModStopAngle;
	float steeringMidStopAngle;
	float steeringModifierScale;
	
	//In Trigger test
	bool inTrigger;
	/// <summary>
	/// Colliders currently inside the trigger; each enter loop ends once its own collider is
	/// removed from this set.
	/// </summary>
	HashSet<Collider> carsInTrigger = new HashSet<Collider>();
	
	float preAngle = 0.0f;
	float preAngleSign = 1.0f;
	
	void Start()
	{
		steeringModStartAngle = 0.0f;
		steeringModStopAngle = 60.0f;
		steeringMidStopAngle = 30.0f;
		steeringModifierScale = 40;
	}

	public void Init(CarControllerAI aiController)
	{
		refCarControllerAI = aiController;
	}
	
	
	public IEnumerator ProcessCar(CarAICollisionHandler carHandler, Vector3 distVec, float distance)
	{
		int numStepsLeft = 4;
		while (numStepsLeft > 0)
		{
			if(carHandler == null)
				break;
			if(carHandler.refCarControllerAI == null)
				break;
			
			float angle = Vector3.Angle(carHandler.refCarControllerAI.carDesiredDir, distVec);
			Vector3 crossP = Vector3.Cross(carHandler.refCarControllerAI.carDesiredDir, transform.right);
			// When crossP.y is positive, the previous sign is kept, or forced to -1 if the angle
			// moved more than 10 degrees since the last recorded flip; otherwise the sign is 1.
			float angleSign = crossP.y > 0 ? preAngleSign : 1.0f;
			if(crossP.y > 0 && Mathf.Abs(angle - preAngle) > 10)
			{
				angleSign = -1.0f;
				preAngle = angle;
			}
			preAngleSign = angleSign;
			
			//If the desired car is in front of us, we will adjust our steering to bend around it.
			if (angle > steeringModStartAngle && angle < steeringModStopAngle)
			{
				//Normalize the angle to a steering modifier with a given scale.
				float steeringMod = 1.0f - (Mathf.Abs(angle - steeringMidStopAngle) / (steeringMidStopAngle - steeringModStartAngle));
				// The modifier peaks at 1 at 30 degrees and falls to 0 at 0 and 60. For example,
				// 45 degrees gives 1 - 15/30 = 0.5, so 0.5 × 40 = 20 (times the sign).
				carHandler.refCarControllerAI.SetSteeringModifier(steeringMod * angleSign * steeringModifierScale);
				
			}

			numStepsLeft--;
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.transform.parent != null)
		{
			CarBaseLogic baseLogic = other.transform.parent.GetComponent<CarBaseLogic>();
			// The local player's car is never tracked, so it never triggers steering changes.
			if(baseLogic && baseLogic.isLocalPlayer)
				yield break;
		}
		
		carsInTrigger.Add(other);
		inTrigger = true;
		// Main Ai Loop
		while(inTrigger && carsInTrigger.Contains(other))
		{	
			if(other != null && other.gameObject.activeSelf) {
				Vector3 distVec = transform.position - other.transform.position;
				float distance = Vector3.Distance(transform.position, other.transform.position);
				
				//Have the other car and this one interact!
				StartCoroutine(ProcessCar(this, -distVec, distance));
				yield return new WaitForSeconds(1.0f);
			}
			else {
				carsInTrigger.Remove(other);
				yield break;
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		carsInTrigger.Remove(other);
		if(carsInTrigger.Count > 0)
			return;
		inTrigger = false;
		// This also stops running enter loops and ProcessCar steps, so none of them can set the
		// modifier again after the reset below.
		StopAllCoroutines();
		if(refCarControllerAI != null)
		{
			refCarControllerAI.SetSteeringModifier(0.0f);
		}
	}
}
