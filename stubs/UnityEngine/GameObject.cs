// Stand-in for Unity's GameObject: its components and their messages, activation, Find by path or tag. An
// object that nothing created is a placeholder for scene or prefab data (the rule at the top of Object.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool persistent;          // DontDestroyOnLoad, kept on the root
		internal bool placeholder;         // stands for scene or prefab data (the rule at the top of Object.cs)
		internal bool asset;               // a loaded prefab: outside the scene, its scripts never wake; Instantiate brings in a copy
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool placeholder, bool asset = false)
		{
			this.name = name;
			this.placeholder = placeholder;
			this.asset = asset;
			components.Add(new Transform { gameObject = this });
			if (!asset) PlayerLoop.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy) PlayerLoop.ActiveChanged(this, !was);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (FindComponent(r.type) == null) AddComponent(r.type);
			PlayerLoop.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component FindComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(Type type)
		{
			Component c = FindComponent(type);
			// A placeholder asked for a concrete component type it lacks gets that component added
			// on the spot, so scene or prefab data reads as present. Unity's GetComponent answers
			// null for a missing component.
			if (c == null && placeholder && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type)) c = AddComponent(type);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			foreach (T c in GetComponentsInChildren<T>(false)) return c;
			// When nothing active matches, a placeholder falls back to GetComponent, which adds
			// the component to the placeholder itself. Unity answers null.
			return placeholder ? GetComponent<T>() : null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
		}
		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed) received |= PlayerLoop.Call(mb, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				PlayerLoop.Report("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform) child.gameObject.BroadcastMessage(methodName, value, options);
		}

		// GameObject.Find: a path from the root when it starts with '/', else a name or path anywhere among
		// active objects. What nothing created is made as a placeholder (the rule in Object.cs).
		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			string[] parts = path.Split('/');
			bool anyInactive = false;
			foreach (GameObject go in PlayerLoop.Live())
			{
				if (go.name != parts[parts.Length - 1]) continue;
				if (!go.transform.HasPath(parts, name.StartsWith("/"))) continue;
				if (go.activeInHierarchy) return go;
				anyInactive = true;
			}
			// Where nothing matches, Unity answers null. Here null is answered only if some match
			// was inactive, a part names a clone, or a real root of that name exists; otherwise a
			// placeholder root named by the first part is made. For example, Find("/Menu/Panel")
			// with nothing named Menu makes a placeholder Menu and returns what its
			// Transform.Find("Panel") gives.
			if (anyInactive || Array.Exists(parts, p => p.EndsWith("(Clone)"))) return null;
			GameObject root = null;
			foreach (GameObject go in PlayerLoop.Live())
				if (go.transform.parent == null && go.name == parts[0]) { root = go; break; }
			if (root != null && !root.placeholder) return null;
			if (root == null) root = new GameObject(parts[0], true);
			return parts.Length == 1 ? root : root.transform.Find(path.Substring(parts[0].Length + 1))?.gameObject;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in PlayerLoop.Live()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.Live()) if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal override void OnDestroyed()
		{
			Transform t = transform;
			foreach (Transform child in t) PlayerLoop.DestroyNow(child.gameObject);
			foreach (Component c in components.ToArray()) if (c != t) PlayerLoop.DestroyNow(c);
			t.SetParentRaw(null);
			t.destroyed = true;
		}
	}
}
