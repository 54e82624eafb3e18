using UnityEngine;

/// <summary>
/// Stands for what a prefab file holds besides its root components: its scripts' references to the
/// scripts on its other objects, which the engine stand-in's placeholder rule leaves null. Put first
/// at a prefab's root (Prefabs.cs), it sets them as a clone wakes, before the prefab's own scripts.
/// </summary>
public class PrefabData : MonoBehaviour
{
	void Awake()
	{
		Prefabs.SetReferences(gameObject);
	}
}
