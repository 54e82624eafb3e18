// Stand-in for NGUI's Localization as this project changed it (a singleton MonoBehaviour holding the texts of
// the language files the game downloads), and NGUI's UILocalize. Written from the project's callers.
//
// THE LANGUAGE FILES. GameManager hands InitLoadTextAsset the files that WWWDownloader fetched
// (Config.LANGUAGE_URL + language + ".xml"), as BundleData.languageFiles: language name -> file text, the
// names being those currentLanguage takes ("English", "French", "German", "Italian", "Spanish", "Korean",
// "Japanese", "Chinese"). Each file is XML: every element with a key attribute gives one text, the element's
// content; the root's name does not matter:
//     <?xml version="1.0" encoding="utf-8"?>
//     <language>
//       <text key="OK">OK</text>
//       <text key="POPUP_INSUFFICIENT_COIN_TITLE">Not enough coins</text>
//     </language>
// BundleData.fontInfo is the name of the font the texts are shown in, kept as fontName.
// When the texts are loaded, the message OnLoadAssetTextCompleted is sent to every active object (the
// project's GameManager answers it and goes on to log in). Localize gives the text of the current language;
// a key it does not hold comes back as the key.
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	readonly Dictionary<string, Dictionary<string, string>> mTables = new Dictionary<string, Dictionary<string, string>>();
	readonly List<string> mNames = new List<string>();
	string mLanguage = "English";
	public string fontName;

	/// <summary>The one Localization, made (and kept across scene loads) when none exists yet.</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = (Localization)FindObjectOfType(typeof(Localization));
				if (mInstance == null)
				{
					GameObject go = new GameObject("Localization");
					DontDestroyOnLoad(go);
					mInstance = go.AddComponent<Localization>();
				}
			}
			return mInstance;
		}
	}

	void Awake()
	{
		if (mInstance == null) mInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>The language whose texts Localize gives; labels with a UILocalize take the new texts.</summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (value == mLanguage) return;
			mLanguage = value;
			foreach (UILocalize l in NGUITools.FindActive<UILocalize>()) l.Localize();
		}
	}

	/// <summary>The place of the current language among the language files loaded (in the order given), -1 when not loaded.</summary>
	public int languageIndex { get { return mNames.IndexOf(mLanguage); } }

	/// <summary>Reads the language files (language name -> file text), then sends OnLoadAssetTextCompleted.</summary>
	public void InitLoadTextAsset(string fontInfo, Dictionary<string, string> languageFiles)
	{
		fontName = fontInfo;
		mTables.Clear();
		mNames.Clear();
		foreach (KeyValuePair<string, string> file in languageFiles)
		{
			Dictionary<string, string> table = new Dictionary<string, string>();
			if (!string.IsNullOrEmpty(file.Value))
				foreach (XElement e in XDocument.Parse(file.Value).Descendants())
				{
					XAttribute key = e.Attribute("key");
					if (key != null) table[key.Value] = e.Value;
				}
			mTables[file.Key] = table;
			mNames.Add(file.Key);
		}
		foreach (UILocalize l in NGUITools.FindActive<UILocalize>()) l.Localize();
		List<GameObject> sent = new List<GameObject>();
		foreach (MonoBehaviour mb in FindObjectsOfType(typeof(MonoBehaviour)))
		{
			if (sent.Contains(mb.gameObject)) continue;
			sent.Add(mb.gameObject);
			mb.gameObject.SendMessage("OnLoadAssetTextCompleted", SendMessageOptions.DontRequireReceiver);
		}
	}

	public string Get(string key)
	{
		string text;
		if (key != null && mTables.TryGetValue(mLanguage, out Dictionary<string, string> table) && table.TryGetValue(key, out text)) return text;
		return key;
	}

	public static string Localize(string key) { return mInstance != null ? mInstance.Get(key) : key; }
}

/// <summary>Shows the text of key, in the current language, on the object's label.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable() { Localize(); }

	public void Localize()
	{
		if (string.IsNullOrEmpty(key)) return;
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.text = Localization.Localize(key);
	}
}
