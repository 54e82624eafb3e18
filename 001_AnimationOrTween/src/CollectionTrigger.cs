/*
 * Handles selection of a card item by playing the card sound, after finding the shared collection
 * manager by its scene object name on first start.
 */
using UnityEngine;
using WrtSoundEffect;

public class CollectionTrigger : MonoBehaviour
{
	/// <summary>
	/// Static, so it is looked up once and shared by every trigger.
	/// </summary>
	private static CarCollectionUIManager carCollectionUIManager;

	public int selectedCarNo;

	private void Start()
	{
	    if ( carCollectionUIManager == null )
	    {
	        carCollectionUIManager = GameObject.Find("CarCollection(Clone)").GetComponent<CarCollectionUIManager>();
	    }
	}

	public void SelectCardItem()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.SELECT_CARD );

		if ( selectedCarNo != 0 )
		{
		}
	}
}
