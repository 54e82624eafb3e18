using UnityEngine;

/// <summary>
/// The local player's controller, on the HUD, driving car 0 (which links itself here): it
/// accelerates on its own, as the touch controls do, brakes on the brake button or the down key,
/// fires nitro while the HUD's nitro button is held (its press and let-go messages, OnNitroPress and
/// OnNitroRelease) or the space key, and turns the steering wheel with the left and right keys at the
/// car's steer speed.
/// </summary>
public class CarControllerUserInput : CarControllerLogic
{
	private float steerIndex;

	void Update()
	{
		if (carBaseLogic == null)
		{
			return;
		}

		float steer = (Input.GetKey("right") ? 1f : 0f) - (Input.GetKey("left") ? 1f : 0f);
		steerIndex = Mathf.MoveTowards(steerIndex, steer, carBaseLogic.CarSteerSpeed * Time.deltaTime);
		outputSteering = steerIndex;

		outputBreak = (UI_controls_Break_down || Input.GetKey("down")) ? 1f : 0f;
		outputAccelerator = 1f - outputBreak;
		NitroKeydown = Input.GetKey("space");
	}

	public void OnNitroPress()
	{
		UI_controls_Nitro_down = true;
	}

	public void OnNitroRelease()
	{
		UI_controls_Nitro_down = false;
	}

	/// <summary>
	/// Centres the steering, dropping what was held when the game paused.
	/// </summary>
	public void InitSteerIndex()
	{
		steerIndex = 0f;
		outputSteering = 0f;
	}
}
