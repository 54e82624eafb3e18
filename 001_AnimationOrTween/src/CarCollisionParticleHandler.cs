using UnityEngine;

/// <summary>
/// The particles of a car collision. Only its type is used so far (GameSettings.carCollisionParticleHandler);
/// the race (issue 11) gives it its members.
/// </summary>
public class CarCollisionParticleHandler : MonoBehaviour
{
}
