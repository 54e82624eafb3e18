/*
 * Tells the entering collider's parent and its children to run ResetCar, if any receiver exists.
 */
using UnityEngine;

public class ForceRespawn : MonoBehaviour {
    void OnTriggerEnter(Collider other) {
        other.transform.parent.BroadcastMessage("ResetCar", SendMessageOptions.DontRequireReceiver);
    }
}
