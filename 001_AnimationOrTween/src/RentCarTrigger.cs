/*
 * Sends its userNo to the garage manager's rent car selection, using a manager found once by name
 * and shared by all instances.
 */
using UnityEngine;

public class RentCarTrigger : MonoBehaviour {

    private static GarageUIManager garageUIManager = null;

    public long userNo;

    void Start()
    {
        if (garageUIManager == null)
        {
            garageUIManager = GameObject.Find("DualGarage(Clone)").GetComponent<GarageUIManager>();
        }
    }

    public void SelectCardItem()
    {
        garageUIManager.SelectRentCar(userNo);
    }

}
