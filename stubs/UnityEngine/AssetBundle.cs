// AssetBundle. THE BUNDLE FORMAT used here (the content server stand-in serves bundles in it): a UTF-8 text,
// one asset a line, its fields separated by tabs:
//     name <TAB> kind [<TAB> detail]
//  - name: the asset's name, as AssetBundle.Load asks for it (case is ignored);
//  - kind: the engine class of the asset: GameObject (a prefab), Texture2D, AudioClip, TextAsset, Material,
//    Font, Mesh, Shader, ...;
//  - detail: for a GameObject, the project component classes at the prefab's root, comma separated (one
//    written behind a child's path, child/Class, is on that child; -child is a child saved inactive), each
//    followed (space separated) by the inspector fields the prefab holds beyond the blank rule of Object.cs:
//    "field", a blank object even where its type is a script, "-field", one that is inactive, "~field", one that
//    it leaves empty (None), "field[N]", an array of N blank objects, "child/field" one under that child; for a
//    TextAsset, its text, in which \n, \t and \\ stand for a newline, a tab and a backslash.
// Empty lines are skipped. For example:
//     Panel-Popup	GameObject	PopupUIManager,UIPanel
//     Garage	GameObject	GarageUIManager btnTitleCar labelCarInfo[9]
//     car_001	Texture2D
//     strings	TextAsset	first line\nsecond line
// Loading an asset gives the blank placeholder of its kind (the rule at the top of Object.cs), carrying the
// named components, or the text. A name the bundle does not list loads as null, as in Unity.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly List<string[]> entries = new List<string[]>();
		readonly Dictionary<string[], Object> loaded = new Dictionary<string[], Object>();

		internal AssetBundle(byte[] data)
		{
			foreach (string line in Encoding.UTF8.GetString(data).Split('\n'))
				if (line.TrimEnd('\r').Length > 0) entries.Add(line.TrimEnd('\r').Split(new[] { '\t' }, 3));
		}

		public Object Load(string name, Type type) { string[] e = Find(name, type); return e == null ? null : Get(e); }
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) PlayerLoop.DestroyNow(o);
			loaded.Clear();
			destroyed = true;
		}

		string[] Find(string name, Type type)
		{
			foreach (string[] e in entries)
				if (string.Equals(e[0], name, StringComparison.OrdinalIgnoreCase) && type.IsAssignableFrom(Kind(e) ?? typeof(void))) return e;
			return null;
		}
		static Type Kind(string[] e) { return e.Length < 2 ? null : typeof(Object).Assembly.GetType("UnityEngine." + e[1]); }
		Object Get(string[] e)
		{
			if (loaded.TryGetValue(e, out Object asset)) return asset;
			if (Kind(e) == null) return null;
			asset = Resources.Blank(Kind(e), e[0]);
			string detail = e.Length > 2 ? e[2] : "";
			if (asset is TextAsset text) text.text = Unescape(detail);
			if (asset is GameObject prefab) Resources.AddComponents(prefab, detail);
			return loaded[e] = asset;
		}
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
			}
			return b.ToString();
		}
	}
}
