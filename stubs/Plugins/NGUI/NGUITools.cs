// Stand-in for NGUI's NGUITools (NGUI 3.x): the helpers the project calls to show, hide, make and destroy
// UI objects. Written from the callers.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(go, parent);
		return go;
	}

	/// <summary>A copy of the prefab under the parent, on the parent's layer, at the parent's origin.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Attach(go, parent);
		return go;
	}

	static void Attach(GameObject go, GameObject parent)
	{
		if (parent == null) return;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	/// <summary>A new child object holding a widget of the given kind, drawn above the widgets already there.</summary>
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = 0;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) if (w.depth >= depth) depth = w.depth + 1;
		GameObject child = AddChild(go);
		child.name = typeof(T).Name;
		T widget = child.AddComponent<T>();
		widget.depth = depth;
		return widget;
	}

	public static void AddWidgetCollider(GameObject go) { AddWidgetCollider(go, false); }

	/// <summary>A box collider the size of the object's widget, so that it takes taps.</summary>
	public static void AddWidgetCollider(GameObject go, bool considerInactive)
	{
		if (go == null) return;
		BoxCollider box = AddMissingComponent<BoxCollider>(go);
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) box.size = new Vector3(w.width, w.height, 0f);
	}

	public static T[] FindActive<T>() where T : Component
	{
		Object[] found = Object.FindObjectsOfType(typeof(T));
		T[] result = new T[found.Length];
		for (int i = 0; i < found.Length; i++) result[i] = (T)found[i];
		return result;
	}

	/// <summary>Destroys the object; a GameObject leaves its parent at once, so a grid laid out next skips it.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
