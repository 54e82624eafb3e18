using UnityEngine;

/// <summary>
/// The track scene's car lighting (the "CarShader" object): the ambient light and shininess that
/// Spawner puts into the cars' atlas material.
/// </summary>
public class CarShader : MonoBehaviour
{
	public float _CustomAmbientLight = 1f;
	public float _Shininess = 0.078125f;
}
