/*
 * Builds a popup list of shop items. ShowItemScrollList clears earlier rows, then scales the clip
 * region and grid by the popup panel's scale. It then creates one row per item number, fills its
 * labels from localized keys and loads its icon in the background. AttachItem and DetachItem later
 * swap a row's cost and selection markers by item number. RemoveScrollList destroys the rows and
 * resets the scroll view.
 */
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;
using UnityEngine;

public class ItemScrollList : MonoBehaviour
{
    public GameObject Item;

    /// <summary>
    /// Shared by all instances and taken from ShopDataManager.instance on the first InitInstance.
    /// </summary>
    private static ShopDataManager shopDataManager = null;
    /// <summary>
    /// Rows created by the last ShowItemScrollList. AttachItem, DetachItem and RemoveScrollList
    /// search or destroy only these.
    /// </summary>
    private List<GameObject> mScrollList;

    private float ratioScaleX;
    private float ratioScaleY;

    /// <summary>
    /// The list and manager are set only when unset, so repeated calls keep existing rows.
    /// </summary>
    public void InitInstance()
    {
        if (mScrollList == null)
        {
            mScrollList = new List<GameObject>();
        }

        if (shopDataManager == null)
        {
            shopDataManager = ShopDataManager.instance;
        }
    }

    public void ShowItemScrollList(List<short> itemList)
    {
        InitInstance();
        RemoveScrollList();

        // Sizes follow the popup panel's local scale. At scale 0.5 the clip region becomes 300 by
        // 125 and the grid sits 35 units up.
        this.ratioScaleX = GameObject.Find("Panel-Popup").gameObject.transform.localScale.x;
        this.ratioScaleY = GameObject.Find("Panel-Popup").gameObject.transform.localScale.y;

        float tempX = 0 * this.ratioScaleX;

        transform.parent.localPosition = new Vector3(tempX, -42.0f, 0);

        UIPanel myPanel = transform.parent.GetComponent<UIPanel>();
        myPanel.baseClipRegion = new Vector4(0.0f, 0.0f, 600 * this.ratioScaleX, 250 * this.ratioScaleY);

        transform.localScale = new Vector3(this.ratioScaleX, this.ratioScaleY, 0.0f);
        transform.localPosition = new Vector3(0 * this.ratioScaleX, 70 * this.ratioScaleY, 0.0f);

        for (int index = 0; index < itemList.Count; ++index)
        {
            GameObject obj = Instantiate(
                Item,
                new Vector3(0.0f, 0.0f, 0.0f),
                Quaternion.identity
            ) as GameObject;

            obj.transform.parent = transform;
            obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            GameObject selectSprite = obj.transform.Find("Select").gameObject;

            NGUITools.SetActive(selectSprite, false);

            game_shop_item_info item_info = shopDataManager.GetSelectCarShopItemInfo(itemList[index]);
            // A missing shop entry ends the whole method here, so later items get no rows and
            // Reposition is not called.
            if (item_info == null)
            {
                return;
            }

            // The title and description keys come from this property, so items sharing it show the
            // same text. The icon file name is the item number itself.
            int itemType = item_info.GetPropTable(514);

            ItemTrigger itemTrigger = obj.GetComponent<ItemTrigger>();
            itemTrigger.selectedItemNo = itemList[index];

            UITexture itemTexture = obj.transform.Find("Texture-Item").GetComponent<UITexture>();
            UILabel titleLabel = obj.transform.Find("Label-Title").GetComponent<UILabel>();

            UILabel descLabel = obj.transform.Find("Label-Desc").GetComponent<UILabel>();


            string titleKey = string.Format("item_title_{0}", itemType);
            string descKey = string.Format("item_desc_{0}", itemType);

            titleLabel.text = Localization.Localize(titleKey);
            descLabel.text = Localization.Localize(descKey);

            string fileName = string.Format("{0}", itemList[index]);

            // The icon loads in a coroutine, so rows appear before their textures arrive.
            StartCoroutine(LoadITextureIcon(itemTexture, fileName));

            mScrollList.Add(obj);
        }

        GetComponent<UIGrid>().Reposition();
    }

    private IEnumerator LoadITextureIcon(UITexture itemTexture, string fileName)
    {
        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("UITexture", fileName, (Texture2D texture) =>
		{
            // The row may be destroyed before loading finishes, and this check then skips the
            // assignment.
            if (itemTexture != null)
            {
                itemTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                itemTexture.mainTexture = texture;
            }
		}));
    }

    public void AttachItem(int itemNo)
    {
        foreach (GameObject obj in mScrollList)
        {
            ItemTrigger itemTrigger = obj.GetComponent<ItemTrigger>();

            // Only the first row with a matching number changes.
            if (itemTrigger.selectedItemNo == itemNo)
            {
                GameObject moneyObject = obj.transform.Find("CostInfo").gameObject;
                GameObject selectSprite = obj.transform.Find("Select").gameObject;

                NGUITools.SetActive(moneyObject, false);
                NGUITools.SetActive(selectSprite, true);

                return;
            }
        }
    }

    public void DetachItem(int itemNo)
    {
        foreach (GameObject obj in mScrollList)
        {
            ItemTrigger itemTrigger = obj.GetComponent<ItemTrigger>();

            if (itemTrigger.selectedItemNo == itemNo)
            {
                GameObject moneyObject = obj.transform.Find("CostInfo").gameObject;
                GameObject selectSprite = obj.transform.Find("Select").gameObject;

                NGUITools.SetActive(moneyObject, true);
                NGUITools.SetActive(selectSprite, false);

                return;
            }
        }
    }

    public void RemoveScrollList()
    {
        if (mScrollList != null)
        {
            foreach (GameObject obj in mScrollList)
            {
                NGUITools.Destroy(obj);
            }

            mScrollList.Clear();
        }

        // This runs even when there were no rows, so the scroll view returns to its start position
        // before the next fill.
        UIScrollView myScrollView = transform.parent.GetComponent<UIScrollView>();
        myScrollView.ResetPosition();
    }

}
