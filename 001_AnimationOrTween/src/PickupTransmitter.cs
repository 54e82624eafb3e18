/*
 * Gives pickupType to the car logic of a collider whose parent is tagged Car, then deactivates
 * itself.
 */
using UnityEngine;

public class PickupTransmitter : MonoBehaviour {
    public int pickupType = 0;
    
    void OnTriggerEnter(Collider other) {

        Transform parentTransform = other.transform.parent;
        if (parentTransform.tag == "Car") {
                parentTransform.GetComponent<CarBaseLogic>().GetPickup(pickupType);
                gameObject.SetActive(false);
        }
    }
}
