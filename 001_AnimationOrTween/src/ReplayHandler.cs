using UnityEngine;

/// <summary>
/// This is the main class that handles a circle track's replay camera swapping. It listens for camera positions in the inspector and loops
/// through each of those camera positions as well as collider triggers. It will only broadcast the target camera position if its
/// current camera hits that target's corresponding camera trigger.
/// </summary>
public class ReplayHandler : MonoBehaviour {

    private bool thisIsActive = false;
    public Camera[] replayCamera;
    /// <summary>
    /// Matched to replayCamera by index; replayCamera must be at least as long as this array.
    /// </summary>
    public Collider[] replayCameraTrigger;

    public Collider replayTracker;

    public Transform targetCar;
    public Camera mainCamera;

    void Awake() {
        for (int i = 0; i < replayCameraTrigger.Length; i++) {
            // The replay cameras only supply poses; the main camera copies them, so they stay
            // disabled.
            replayCamera[i].enabled = false;
        }
    }

    void Update() {
        if (thisIsActive) {
        }
    }
    void FixedUpdate() {
        if (thisIsActive) {
            // Done in FixedUpdate so the tracker collider follows the car during physics steps and
            // hits the camera triggers.
            replayTracker.transform.position = targetCar.position;
        }
    }

    public void activate() {
        thisIsActive = true;
        mainCamera.enabled = true;
        // Starts the main camera at the first replay camera's pose.
        mainCamera.transform.position = replayCamera[0].transform.position;
        mainCamera.transform.rotation = replayCamera[0].transform.rotation;
        mainCamera.fieldOfView = replayCamera[0].fieldOfView;
    }

    public void deactivate() {
        // Leaves the camera state alone; it only stops the tracker from following.
        thisIsActive = false;
    }

    public void trackThisCar(Transform car) {
        targetCar = car;
    }

    public void trackerHitTrigger(Collider hit) {
        for (int i = 0; i < replayCameraTrigger.Length; i++) {
            if (hit == replayCameraTrigger[i]) {
                // Copies position, rotation and field of view from the camera paired with the hit
                // trigger.
                mainCamera.transform.position = replayCamera[i].transform.position;
                mainCamera.transform.rotation = replayCamera[i].transform.rotation;
                mainCamera.fieldOfView = replayCamera[i].fieldOfView;
            }
        }
    }
}
