// Resources: no asset is packed here. Load gives the blank placeholder of the asked kind (the rule at the top
// of Object.cs): a GameObject placeholder named after the last part of the path, a blank texture, ...
// The same path gives the same asset until it is unloaded.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset) || asset == null)
				loaded[key] = asset = Blank(systemTypeInstance, path.Substring(path.LastIndexOf('/') + 1));
			return asset;
		}
		public static Object[] LoadAll(string path) { return new Object[0]; }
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
