using UnityEngine;

/// <summary>
/// The collision sparks prefab that GameSettings holds for the cars. Nothing in the code plays it.
/// </summary>
public class CarCollisionParticleHandler : MonoBehaviour
{
}
