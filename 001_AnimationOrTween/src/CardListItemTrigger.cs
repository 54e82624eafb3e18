/*
 * Routes a tap on a card list item to the garage manager: open the gacha view, select an owned
 * car, or select a rent car.
 */
using UnityEngine;

public class CardListItemTrigger : MonoBehaviour
{
    private static GarageUIManager garageUIManager = null;

    public int selectedCarNo;

    public long userNo;

    public bool isEnableOverLimit;

    void Start()
    {
        if (garageUIManager == null)
        {
            garageUIManager = GameObject.Find("DualGarage(Clone)").GetComponent<GarageUIManager>();
        }
    }

    public void SelectCardItem()
    {
        if (selectedCarNo == 1000)
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.BASIC);
            garageUIManager.OpenGachaView();
        }
        else
        {
            WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.SELECT_CARD);
            // With userNo -1 and a nonzero car number the car is selected. Car number 0 selects a
            // rent car whatever userNo is. Any other mix only plays the sound.
            if (userNo == -1 && selectedCarNo != 0)
            {
                garageUIManager.SelectCar((short)selectedCarNo, isEnableOverLimit);
            }
            else if (selectedCarNo == 0)
            {
                garageUIManager.SelectRentCar(userNo);
            }
        }
    }
}
