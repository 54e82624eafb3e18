using System.Collections;
using UnityEngine;

/// <summary>
/// Loads the texture of the atlas the clan screens share, once for all of them: a clan screen
/// opened from another keeps the texture already loaded. The screen leaving the clan unloads it.
/// </summary>
public class UIClanAtlasLoader
{
	public delegate void OnComplete();

	private static UIClanAtlasLoader m_instance = new UIClanAtlasLoader();

	public static UIClanAtlasLoader instance
	{
		get
		{
			return m_instance;
		}
	}

	/// <summary>
	/// onComplete runs once the atlas has its texture, so the screen can draw its sprites.
	/// </summary>
	public IEnumerator LoadAtlas(OnComplete onComplete, UIAtlas atlas)
	{
		if (atlas.spriteMaterial.mainTexture == null)
		{
			yield return AssetBundleManager.instance.StartCoroutine(AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture", "ClanAtlas", delegate(Texture2D texture)
			{
				atlas.spriteMaterial.mainTexture = texture;
			}));
		}
		onComplete();
	}

	public void UnloadAtlas(UIAtlas atlas)
	{
		Resources.UnloadAsset(atlas.spriteMaterial.mainTexture);
		atlas.spriteMaterial.mainTexture = null;
	}
}
