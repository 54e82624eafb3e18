using UnityEngine;

/// <summary>
/// Leans the car's body ("CarBody") into its turns, by how fast the car's heading turns. Spawner
/// switches it off on the ghost car.
/// </summary>
public class CarBodyRoll : MonoBehaviour
{
	public float maxRollAngle = 6f;
	public float rollPerTurn = 4f;

	private Vector3 lastRight;

	void Start()
	{
		lastRight = transform.right;
	}

	void LateUpdate()
	{
		Transform body = transform.Find("CarBody");
		if (body == null || Time.deltaTime <= 0f)
		{
			return;
		}

		// The cross product's y is the sine of the heading turned since the last frame.
		float turn = Vector3.Cross(lastRight, transform.right).y / Time.deltaTime;
		lastRight = transform.right;
		body.localEulerAngles = new Vector3(Mathf.Clamp(turn * rollPerTurn, -maxRollAngle, maxRollAngle), 0f, 0f);
	}
}
