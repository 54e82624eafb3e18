using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fires start nitro at most once per AI car that passes, using the modifier for the race
/// direction.
/// </summary>
public class AINitroStartHelper : MonoBehaviour 
{
	public float forwardNitroModifier = 0f;		// 정방향 경주때 쓸 니트로 계수
	public float reverseNitroModifier = 0f;		// 역주행 경주때 쓸 니트로 계수
	
	private float nitroModifier = 0f;				// 니트로 계수를 쓰고있다.
	private BaseGameLogic baseGameLogic;
	private List<int> listTriggerdCar = new List<int>();
	
	void Start()
	{
		// 니트로 계수가 0이면 무시한다.
		if ( ( RaceManager.instance.raceData.isReverseTrack && reverseNitroModifier == 0f ) ||
			( !RaceManager.instance.raceData.isReverseTrack && forwardNitroModifier == 0f ) )
		{
			gameObject.SetActive( false );
		}
	}

	void OnTriggerStay(Collider other)
	{
		// The player car is recorded under slot 0 once and never fires nitro.
		if( other.tag == "PlayerCar" )
		{
			// 플레이어 카는 처음에만 판단한다.
			if( listTriggerdCar.Contains ( 0 ) ) return;
			
			// 슬롯 0번은 항상 플레이어다.
			listTriggerdCar.Add (0);
			return;
		}
		
		CarControllerAI carController = other.transform.parent.GetComponent<CarControllerAI>();

		if ( carController == null )
		{
			return;
		}

		// AI cars still in the trigger when they become ready are handled here, as their enter
		// event may have come too early.
		if (carController.carBaseLogic.ready == false ) 
		{
			return;
		}

		OnTriggerEnter ( other );
	}

	void OnTriggerEnter(Collider other)
	{
		// 시스템 특성상 중복할수도 있으니 최대차량수 + 플레이어 이상은 판단하지 않는다.
		if ( listTriggerdCar.Count >= 4 ) 
		{
			gameObject.SetActive (false);
			return;
		}

		// 이 트리거를 지나갔던 차량은 다시 판단하지 않는다.
		CarControllerAI carController = other.transform.parent.GetComponent<CarControllerAI>();
		if ( carController != null && listTriggerdCar.Contains ( carController.carBaseLogic.carId ) ) 
			return;
		
		if( other.tag == "PlayerCar" )
		{
			if( listTriggerdCar.Contains ( 0 ) ) return;

			listTriggerdCar.Add (0);
			return;
		}
		
		if ( RaceManager.instance.raceData.isReverseTrack ) 
		{
			nitroModifier = reverseNitroModifier;
		} 
		else 
		{
			nitroModifier = forwardNitroModifier;
		}
		
		// 모디파이어가 1이다.
		if ( nitroModifier >= 1f )
		{
			return;
		}

		if ( carController != null )
		{
			carController.FireStartAiNitro ( nitroModifier );

			// 갯수만큼 실행하고 끝낸다.
			listTriggerdCar.Add ( carController.carBaseLogic.carId );
		}
	}
}
