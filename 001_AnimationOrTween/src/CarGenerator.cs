using UnityEngine;

/// <summary>
/// Builds a spawned car from its bundle parts. InitialiseCarMeshes puts the body and wheels of a copy
/// of the loaded mesh on the car (the bundle keeps the mesh for the next car of its kind), the front
/// wheels under the steering pivots (made when the car has none); InitialiseCarMataData places the
/// pivots and the rear wheels where the car's CarPrefabData says. Each calls back when done.
/// </summary>
public class CarGenerator : MonoBehaviour
{
	public Transform steerPivotLeft;
	public Transform steerPivotRight;
	public Transform wheelReerLeft;
	public Transform wheelReerRight;

	public void InitialiseCarMeshes(Transform carMesh, System.Action onComplete)
	{
		carMesh = ((GameObject)Instantiate(carMesh.gameObject)).transform;
		if (steerPivotLeft == null)
			steerPivotLeft = Attach(new GameObject("SteerPivotLeft").transform, transform);
		if (steerPivotRight == null)
			steerPivotRight = Attach(new GameObject("SteerPivotRight").transform, transform);

		Attach(carMesh.Find("CarBody"), transform);
		Attach(carMesh.Find("WheelFrontLeft"), steerPivotLeft);
		Attach(carMesh.Find("WheelFrontRight"), steerPivotRight);
		wheelReerLeft = Attach(carMesh.Find("WheelReerLeft"), transform);
		wheelReerRight = Attach(carMesh.Find("WheelReerRight"), transform);

		Destroy(carMesh.gameObject);
		onComplete();
	}

	public void InitialiseCarMataData(CarPrefabData carPrefabData, System.Action onComplete)
	{
		steerPivotLeft.localPosition = carPrefabData.steerPivotLeft;
		steerPivotRight.localPosition = carPrefabData.steerPivotRight;
		wheelReerLeft.localPosition = carPrefabData.wheelReerLeft;
		wheelReerRight.localPosition = carPrefabData.wheelReerRight;
		onComplete();
	}

	private static Transform Attach(Transform part, Transform parent)
	{
		part.parent = parent;
		part.localPosition = Vector3.zero;
		part.localRotation = Quaternion.identity;
		return part;
	}
}
