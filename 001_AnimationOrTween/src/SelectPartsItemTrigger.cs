/*
 * Passes a part number from a list item to the garage manager to add, remove or select a card. A
 * number of -1 makes the add and remove calls do nothing.
 */
using tellalix.protocol;
using UnityEngine;

public class SelectPartsItemTrigger : MonoBehaviour
{
    private static GarageUIManager garageUIManager = null;

    public int selectedPartNo;

    void Start()
    {
        if (garageUIManager == null)
        {
            garageUIManager = GameObject.Find("DualGarage(Clone)").GetComponent<GarageUIManager>();
        }
    }

    public void SelectShowPartsInfo()
    {
        if (selectedPartNo == -1)
        {
            return;
        }
    }

    public void SelectAddParts()
    {
        if (selectedPartNo == -1)
        {
            return;
        }

        garageUIManager.AddCard(selectedPartNo);
    }

    public void SelectRemoveParts()
    {
        if (selectedPartNo == -1)
        {
            return;
        }

        garageUIManager.RemoveCard(selectedPartNo);
    }

    public void SelectCardItem()
    {
        // Part number 1000 opens the gacha view without a sound. Any other number, -1 included,
        // plays the card sound and is passed on.
        if (selectedPartNo == 1000)
        {
            garageUIManager.OpenGachaView();
        }
        else
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.SELECT_CARD);
            garageUIManager.SelectCardItem(selectedPartNo);
        }
    }
}
