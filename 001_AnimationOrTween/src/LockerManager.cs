using UnityEngine;

public class LockerManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Restarts the rotation tween from its first frame each call, even if it is still playing.
	/// </summary>
	public void StartLockerMove()
	{
		gameObject.GetComponent<TweenRotation>().ResetToBeginning();
		gameObject.GetComponent<TweenRotation>().PlayForward();
	}
}
