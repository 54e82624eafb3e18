/*
 * Pairs a position and rotation; zero's rotation is all-zero, not identity.
 */
using UnityEngine;

internal struct State
{
    internal static State zero;
    internal Vector3 pos;
    internal Quaternion rot;
}
