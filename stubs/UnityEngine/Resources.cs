// Resources: no asset is packed here. Load gives the blank placeholder of the asked kind (the rule at the top
// of Object.cs): a GameObject placeholder named after the last part of the path, a blank texture, ...
// The same path gives the same asset until it is unloaded.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		/// <summary>What the project's Resources folder would hold: a prefab's path and the project component
		/// class names at its root (comma separated), as the bundle format names them. The host fills it.</summary>
		public static readonly Dictionary<string, string> Prefabs = new Dictionary<string, string>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset) || asset == null)
			{
				loaded[key] = asset = Blank(systemTypeInstance, path.Substring(path.LastIndexOf('/') + 1));
				if (Prefabs.TryGetValue(path, out string components))
					AddComponents(asset as GameObject ?? (asset as Component)?.gameObject, components);
			}
			return asset;
		}
		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (KeyValuePair<string, Object> a in new List<KeyValuePair<string, Object>>(loaded))
				if ((object)a.Value == assetToUnload) loaded.Remove(a.Key);
		}
		public static AsyncOperation UnloadUnusedAssets() { loaded.Clear(); return new AsyncOperation(); }
		internal static void Clear() { loaded.Clear(); }

		// The blank asset of a kind: a prefab is a placeholder GameObject outside the scene (Object stands for
		// a prefab too); a component kind is that component on such a prefab.
		internal static Object Blank(Type type, string name)
		{
			Object asset;
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = new GameObject(name, true, true);
				if (!typeof(Component).IsAssignableFrom(type)) return prefab;
				asset = prefab.GetComponent(type);
			}
			else if (type.IsAssignableFrom(typeof(Texture2D))) asset = new Texture2D(2, 2);
			else if (type == typeof(Material)) asset = new Material((Shader)null);
			else if (typeof(Object).IsAssignableFrom(type) && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				asset = (Object)Activator.CreateInstance(type, true);
			else return null;
			if (asset != null) asset.name = name;
			return asset;
		}

		internal static void AddComponents(GameObject prefab, string classNames)
		{
			if (prefab == null) return;
			// A class named behind a child's path ("child/Class") goes on that child, and "-child" is a child saved
			// inactive; both before the root's classes, whose fields may name them.
			foreach (string c in classNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(c => !c.Trim().Split(' ')[0].Contains('/') && !c.Trim().StartsWith("-")))
			{
				string item = c.Trim();
				if (item.StartsWith("-")) { prefab.transform.Find(item.Substring(1)).gameObject.SetActive(false); continue; }
				string[] words = item.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				int slash = words[0].LastIndexOf('/');
				Type t = FindType(words[0].Substring(slash + 1));
				if (t == null || !typeof(Component).IsAssignableFrom(t)) { PlayerLoop.Report("asset " + prefab.name + ": no component class " + words[0]); continue; }
				Component component = (slash < 0 ? prefab : prefab.transform.Find(words[0].Substring(0, slash)).gameObject).GetComponent(t);
				for (int i = 1; i < words.Length; i++) PlayerLoop.FillHeld(component, words[i]);
			}
		}

		// A class by name among the loaded assemblies (the project's components named in a bundle).
		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			return null;
		}
	}
}
