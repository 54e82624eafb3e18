using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent singleton that downloads the asset bundles BundleData lists and loads assets from
/// them by bundle and asset name. Bundles come through WWW.LoadFromCacheOrDownload with their
/// version and checksum, so each version is fetched once and read from the cache afterwards. Every
/// Load* is a coroutine that hands the asset to its callback; an asset that cannot be had is
/// reported to GameManager.OnAssetBundleLoadError and the callback is not called.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	private static AssetBundleManager m_instance = null;

	/// <summary>
	/// Progress of the bundle being fetched; 0 when none is.
	/// </summary>
	public float progress = 0f;

	/// <summary>
	/// Loads in flight, with their asset names and request ids.
	/// </summary>
	public int numOfPendingRequest = 0;
	public List<string> loadAssetList = new List<string>();
	public List<int> loadAssetIDList = new List<int>();

	private int lastRequestID = 0;
	private string[] downloadList = new string[0];
	private string bundleError = null;
	private Dictionary<string, AssetBundle> loadedBundles = new Dictionary<string, AssetBundle>();
	private List<string> loadingBundles = new List<string>();

	public static AssetBundleManager instance
	{
		get
		{
			return m_instance;
		}
	}

	void Awake()
	{
		// Keeps one instance across scene loads; later copies destroy themselves.
		if (m_instance == null)
		{
			m_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
			Destroy(gameObject);
	}

	/// <summary>
	/// Bundles missing from the cache are offered for download in DownloadProgressManager's
	/// dialog, whose OK calls StartDownload. When every bundle is cached, they are read from
	/// storage and the check completes.
	/// </summary>
	public IEnumerator DownloadAssetBundle()
	{
		List<string> newBundles = new List<string>();
		foreach (string file in BundleData.bundleList.Keys)
		{
			if (!Caching.IsVersionCached(Config.BUNDLE_URL + file, GetVersion(file)))
				newBundles.Add(file);
		}

		if (newBundles.Count > 0)
		{
			downloadList = newBundles.ToArray();
			GetDownloadProgressManager().SetDownloadList(downloadList);
			yield break;
		}

		foreach (string file in BundleData.bundleList.Keys)
		{
			GameManager.instance.ShowStorageLoadList(file);
			yield return StartCoroutine(LoadBundle(file.Replace(".unity3d", "")));
		}
		GameManager.instance.ShowDownloadComplete();
	}

	/// <summary>
	/// Downloads the bundles of the last download list one after another; DownloadProgressManager
	/// shows each one done and reports completion to GameManager after the last.
	/// </summary>
	public void StartDownload()
	{
		StartCoroutine(Download());
	}

	private IEnumerator Download()
	{
		DownloadProgressManager progressManager = GetDownloadProgressManager();
		for (int i = 0; i < downloadList.Length; i++)
		{
			string bundleName = downloadList[i].Replace(".unity3d", "");
			GameManager.instance.ShowDownloadList(downloadList.Length, i + 1, downloadList[i]);
			yield return StartCoroutine(LoadBundle(bundleName));
			if (!loadedBundles.ContainsKey(bundleName))
			{
				progressManager.OnError(bundleError);
				yield break;
			}
			progressManager.UpdateTotalProgress(i);
		}
	}

	/// <summary>
	/// Drops the count of loads in flight; loads already running then finish without counting
	/// down.
	/// </summary>
	public void resetPendingReq()
	{
		numOfPendingRequest = 0;
		loadAssetIDList.Clear();
	}

	public IEnumerator LoadTexture(string bundleName, string assetName, Action<Texture2D> callback)
	{
		return LoadAsset<Texture2D>(bundleName, assetName, callback);
	}

	public IEnumerator LoadAtlasTexture(string bundleName, string assetName, Action<Texture2D> callback)
	{
		return LoadAsset<Texture2D>(bundleName, assetName, callback);
	}

	public IEnumerator LoadPrefab(string bundleName, string assetName, Action<GameObject> callback)
	{
		return LoadAsset<GameObject>(bundleName, assetName, callback);
	}

	public IEnumerator LoadPrefab<T>(string bundleName, string assetName, Action<T> callback) where T : UnityEngine.Object
	{
		return LoadAsset<T>(bundleName, assetName, callback);
	}

	public IEnumerator LoadAudio(string bundleName, string assetName, Action<AudioClip> callback)
	{
		return LoadAsset<AudioClip>(bundleName, assetName, callback);
	}

	/// <summary>
	/// A car's bundle is named by its car number and holds the prefabs "Mesh" (the body and
	/// wheels) and "Meta" (CarPrefabData), and its "Skin" texture.
	/// </summary>
	public IEnumerator LoadCarMeshData(string carName, Action<Transform> callback)
	{
		return LoadAsset<GameObject>(carName, "Mesh", delegate(GameObject mesh) { callback(mesh.transform); });
	}

	public IEnumerator LoadCarMetaData(string carName, Action<CarPrefabData> callback)
	{
		return LoadAsset<GameObject>(carName, "Meta", delegate(GameObject meta) { callback(meta.GetComponent<CarPrefabData>()); });
	}

	/// <summary>
	/// The gacha backgrounds are plain images on the content server, at the path the gacha table
	/// gives.
	/// </summary>
	public IEnumerator LoadGachaTexture(string url, Action<Texture2D> callback)
	{
		using (WWW www = new WWW(Config.BASE_URL + "/" + url))
		{
			yield return www;
			if (www.error == null)
				callback(www.texture);
		}
	}

	private IEnumerator LoadAsset<T>(string bundleName, string assetName, Action<T> callback) where T : UnityEngine.Object
	{
		int requestID = ++lastRequestID;
		numOfPendingRequest++;
		loadAssetList.Add(assetName);
		loadAssetIDList.Add(requestID);

		// An asset of a bundle already open is given at once, within the caller's StartCoroutine:
		// the scroll lists count the icons loaded right after starting them.
		if (!loadedBundles.ContainsKey(bundleName))
			yield return StartCoroutine(LoadBundle(bundleName));

		T asset = null;
		AssetBundle bundle;
		if (loadedBundles.TryGetValue(bundleName, out bundle))
			asset = bundle.Load(assetName, typeof(T)) as T;

		loadAssetList.Remove(assetName);
		if (loadAssetIDList.Remove(requestID))
			numOfPendingRequest--;

		if (asset == null)
		{
			GameManager.instance.OnAssetBundleLoadError(bundleName, assetName);
			yield break;
		}
		callback(asset);
	}

	/// <summary>
	/// Keeps each bundle open once loaded, while it is cached. A bundle that cannot be had leaves
	/// bundleError set and stays out of loadedBundles.
	/// </summary>
	private IEnumerator LoadBundle(string bundleName)
	{
		while (loadingBundles.Contains(bundleName))
			yield return null;
		string file = bundleName + ".unity3d";
		AssetBundle open;
		if (loadedBundles.TryGetValue(bundleName, out open))
		{
			// One open from before the cache was cleaned (the start screen's clear) is dropped and
			// downloaded again.
			if (!BundleData.bundleList.ContainsKey(file) || Caching.IsVersionCached(Config.BUNDLE_URL + file, GetVersion(file)))
				yield break;
			open.Unload(false);
			loadedBundles.Remove(bundleName);
		}

		if (!BundleData.bundleList.ContainsKey(file))
		{
			bundleError = "No asset bundle " + file;
			yield break;
		}

		loadingBundles.Add(bundleName);
		Dictionary<string, object> info = BundleData.bundleList[file] as Dictionary<string, object>;
		using (WWW www = WWW.LoadFromCacheOrDownload(Config.BUNDLE_URL + file, GetVersion(file), uint.Parse(info["crc"] as string)))
		{
			while (!www.isDone)
			{
				progress = www.progress;
				yield return null;
			}
			progress = 0f;
			if (www.error != null)
				bundleError = www.error;
			else
				loadedBundles[bundleName] = www.assetBundle;
		}
		loadingBundles.Remove(bundleName);
	}

	private static int GetVersion(string file)
	{
		return (int)(long)(BundleData.bundleList[file] as Dictionary<string, object>)["ver"];
	}

	private static DownloadProgressManager GetDownloadProgressManager()
	{
		return GameObject.Find("/UI/Camera/Panel/DownloadProgress").GetComponent<DownloadProgressManager>();
	}
}
