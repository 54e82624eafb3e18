/*
 * Forwards select and remove taps for one item number to the garage manager, shared by all
 * instances once the first Start finds it by name.
 */
using UnityEngine;

public class ItemTrigger : MonoBehaviour {

    private static GarageUIManager garageUIManager = null;

    public int selectedItemNo;

    void Start()
    {
        if (garageUIManager == null)
        {
            garageUIManager = GameObject.Find("DualGarage(Clone)").GetComponent<GarageUIManager>();
        }
    }

    public void SelectItem()
    {
        garageUIManager.SelectItem(selectedItemNo);
    }

    public void RemoveItem()
    {
        garageUIManager.RemoveItem(selectedItemNo);
    }
}
