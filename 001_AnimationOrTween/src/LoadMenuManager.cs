/*
 * Swaps NGUI menus loaded from asset bundles in two steps. LoadUI records the outgoing menu and
 * its atlases, raises the loading panel, loads the new prefab and adds it under the UI camera.
 * DestroyBeforeMenu then finishes the swap: it either destroys the old menu and unloads its atlas
 * textures, or undoes the depth shift and keeps the menu. Both calls share the before-menu fields,
 * so each LoadUI needs one DestroyBeforeMenu before the next LoadUI overwrites them.
 */
using UnityEngine;
using System.Collections;

public class LoadMenuManager : MonoBehaviour
{
	public static LoadMenuManager instance = null;
	private GameObject goCamera = null;
	
	private GameObject goBeforeMenu = null;
	private GameObject goAfterMenu = null;
	private UIAtlas atBeforeAtlas = null;
	private UIAtlas atBeforeAtlas2 = null;
	private GameObject disableScreen = null;
	private GameObject disableScreen_dark = null;
	
	 
	private bool m_needDestroy = true;
	
	// Use this for initialization
	void Start ()
	{
		// Only the first instance to start becomes the shared instance and looks up the camera and
		// loading panel; later instances leave those fields null.
		if(!instance)
		{
			instance = this;
		
			goCamera = GameObject.Find("UI Root/Camera").gameObject;
		
			disableScreen = GameObject.Find("UI Root/Camera/Panel-Menu_loading").gameObject;
			disableScreen_dark = disableScreen.transform.Find("Sprite_bg_dark").gameObject;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void ShowLoadingProgress()
	{
		// Depth 500 puts the loading panel above the menus; DestroyBeforeMenu puts it back at -12
		// on every path.
		disableScreen.GetComponent<UIPanel>().depth = 500;
	}
	
	public void ShowDarkLoadingProgress()
	{
		disableScreen.GetComponent<UIPanel>().depth = 500;
		disableScreen_dark.SetActive(true);
	}
	
	//Common
	public IEnumerator LoadUI(string bundleName, string assetName, GameObject currnetMenu, UIAtlas currentAtlas, UIAtlas currentAtlas2 = null, bool needDestroy = true, System.Action<GameObject> newGo = null)
	{
		atBeforeAtlas = currentAtlas;
		atBeforeAtlas2 = currentAtlas2;
		goBeforeMenu = currnetMenu;
		
		m_needDestroy = needDestroy;
		
		ShowLoadingProgress();

	    yield return StartCoroutine(AssetBundleManager.instance.LoadPrefab<GameObject>(bundleName, assetName, delegate(GameObject result) { goAfterMenu = result; }));
		if(goAfterMenu != null)
		{
			// Lifts every panel of the old menu, inactive ones included, by 50 so it stays above
			// the new menu. For example, depth 10 becomes 60, and it returns to 10 if
			// DestroyBeforeMenu keeps the menu.
			ChangePanelsDepth(goBeforeMenu, 50);
			
			if(newGo != null)
				newGo(NGUITools.AddChild(goCamera, goAfterMenu));
			else
				NGUITools.AddChild(goCamera, goAfterMenu);
		}
	}
	
	private void ChangePanelsDepth(GameObject target, int delta)
	{
		var panels = target.transform.GetComponentsInChildren<UIPanel>(true);
		for(int i = 0; i < panels.Length; i++)
		{
			panels[i].depth = panels[i].depth + delta;
		}
	}
	
	public void DestroyBeforeMenu(string curAtlasName)
	{
		if(goBeforeMenu != null)
		{
			if(m_needDestroy)
			{
				NGUITools.Destroy(goBeforeMenu);
			 	disableScreen.GetComponent<UIPanel>().depth = -12;
				
				goBeforeMenu = null;
				goAfterMenu = null;
				
				// Textures are unloaded only when the outgoing atlas name differs from the
				// incoming one, and the second atlas is checked only inside that branch.
				if(atBeforeAtlas != null && atBeforeAtlas.name != curAtlasName)
				{
					Resources.UnloadAsset(atBeforeAtlas.spriteMaterial.mainTexture);
					atBeforeAtlas.spriteMaterial.mainTexture = null;
				
					if(atBeforeAtlas2 != null)
					{
						Resources.UnloadAsset(atBeforeAtlas2.spriteMaterial.mainTexture);
						atBeforeAtlas2.spriteMaterial.mainTexture = null;
					}						
				}
			}
			else
			{
				disableScreen.GetComponent<UIPanel>().depth = -12;
				ChangePanelsDepth(goBeforeMenu, -50);
				goBeforeMenu = null;
				goAfterMenu = null;
			}
		}
		else
		{
			disableScreen.GetComponent<UIPanel>().depth = -12;
		}
		
		disableScreen_dark.SetActive(false);
	}
}
