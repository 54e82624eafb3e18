/*
 * Places a help icon just to the right of a title label and, on a click, opens a help page for
 * helpTitle. The page goes through the target object when one is set, otherwise through the
 * MainMenuManager's UIHelp.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class HelpIconEventThrow : MonoBehaviour
{
	public GameObject target;

	public UIHelp.HELP_TITLE helpTitle;

	bool enableClick = false;
    public UILabel labelTitle;

	void Start()
	{
		enableClick = true;

        if (labelTitle != null)
        {
            UILocalize localize = labelTitle.GetComponent<UILocalize>();

            if (localize != null)
            {
                localize.Localize();
            }

            labelTitle.UpdateNGUIText();

            // The x position is the label x, plus its drawn right edge, plus half the icon width,
            // plus a 10-unit gap. For example, 100 + 80 + 30/2 + 10 = 205.
            transform.localPosition = new Vector3(labelTitle.transform.localPosition.x + labelTitle.drawingDimensions.z + GetComponent<UISprite>().width / 2 + 10, transform.localPosition.y, transform.localPosition.z);
        }
	}

	void Update()
	{
	}

	public void OnClick()
	{
		if (!enableClick)
		{
			return;
		}

		enableClick = false;

		StartCoroutine(ChangeSprite());
	}

	IEnumerator ChangeSprite()
	{
		yield return new WaitForSeconds(0.1f);

		GetComponent<UISprite>().spriteName = "comm_infor";

        if (target != null)
        {
            // RequireReceiver makes Unity report an error if the target has no OnHelp method.
            target.SendMessage("OnHelp", helpTitle, SendMessageOptions.RequireReceiver);	
        }
		else
		{
			GameObject.Find("UI Root").GetComponent<MainMenuManager>().uiHelp.Show(helpTitle);
		}
		
		enableClick = true;
	}

    public void RefreshIconPosition(UILabel changedTitle)
    {
        labelTitle = changedTitle;

        // Uses the label width instead of its drawn edge, so this can place the icon differently
        // from Start.
        transform.localPosition = new Vector3(labelTitle.transform.localPosition.x + labelTitle.width + GetComponent<UISprite>().width / 2 + 10, transform.localPosition.y, transform.localPosition.z);
    }
}
