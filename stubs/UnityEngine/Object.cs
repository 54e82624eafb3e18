// Stand-in for the Unity 4 engine (UnityEngine.dll): the part of its API that the game's scripts use,
// run headless by PlayerLoop. Rendering, physics, audio and particles keep their values and do nothing more.
//
// THE PLACEHOLDER RULE. No scene or prefab data exists here, and none is written. The stand-in stands in
// for that data with blank placeholders, by this one rule:
//  - an object that the code looks up by a path that nothing created (GameObject.Find, Transform.Find under
//    a placeholder, or a root name) is made on demand as a blank placeholder, and so are its missing children;
//    but not a path through a clone ("(Clone)"), which only the code's Instantiate makes: that is null;
//  - a component asked of a placeholder object (GetComponent) is added to it blank, on demand;
//  - assets loaded by name (Resources.Load, and AssetBundle.Load of an asset the bundle lists) are blank: an
//    empty placeholder GameObject outside the scene (a prefab, whose scripts wake only in a clone), a blank
//    texture, a silent clip; a clone of a placeholder is a placeholder;
//  - a script's inspector fields (public or [SerializeField], not [HideInInspector]) on a placeholder object
//    read as serialized data does: strings, arrays and lists empty (an array of objects whose length the host
//    gives, PlayerLoop.ArrayLengths, holds that many blank placeholders, named after the field and the index),
//    and an object field a blank placeholder
//    (a child object named after the field; for a component type, that component on it, when the component
//    has no start-up code of its own; an asset). A field whose type is a script with start-up code (an Awake,
//    Start or OnEnable that does something) stays null: scripts are not made up. A child of that name that a
//    bundle's prefab lists (AssetBundle.cs) is the one the field names; where a prefab's entry names fields
//    it holds, those are blank objects, scripts too, and arrays of the length it says.
// The objects a scene holds, which the host makes when a scene loads (PlayerLoop.SceneBuilders), are
// placeholders too. Objects that the project's code creates itself (new GameObject, AddComponent) keep
// Unity's rules exactly: a missing child is null, a missing component is null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags { None, HideAndDontSave }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class Object
	{
		static int nextId = 1;
		internal int id = NewId();
		internal static int NewId() { return nextId++; }
		internal bool destroyed;

		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) PlayerLoop.DestroyLater(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj != null) PlayerLoop.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original) { return PlayerLoop.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = PlayerLoop.Clone(original, null);
			Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in PlayerLoop.Live())
				if (go.activeInHierarchy) { Component c = go.FindComponent(type); if (c != null) return c; }
			return null;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in PlayerLoop.Live())
				if (go.activeInHierarchy) foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		internal virtual void OnDestroyed() { }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public sealed class RPC : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { internal readonly Type type; public RequireComponent(Type requiredComponent) { type = requiredComponent; } }
}
