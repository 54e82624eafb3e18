/*
 * Holds one coin-shop slot's card data and, on click, plays the select sound and passes that data
 * to the scene's shared GachaUIManager.
 */
using UnityEngine;
using tellalix.protocol;
using WrtSoundEffect;

public class GachaTrigger : MonoBehaviour
{
	private static GachaUIManager gachaUIManager;

    public int selectedCarNo; // 클릭하면 carInfo로 이동될 차의 번호
	public int index;		// ShopItem index

	public int cardPrice;
	public bool isEnableBuy;
    
    void Start()
  	{
		if(gachaUIManager == null) 
		{
			gachaUIManager = GameObject.Find("Gacha(Clone)").GetComponent< GachaUIManager >();
		}
    }

    public void SelectCardItem()
    {
        UISoundEffectPlayer.PlayClip(EffectName.SELECT_CARD);
        // Zero marks an empty slot, so clicking it only plays the sound.
        if(selectedCarNo != 0) {
        	gachaUIManager.SelectCardInShop( index, selectedCarNo, cardPrice, isEnableBuy);

        }
         
    }
}
