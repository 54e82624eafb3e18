using UnityEngine;


/// <summary>
/// Certain objects in reverse tapes should be rotated differently, this class does that
/// </summary>
public class ReverseOffset : MonoBehaviour {
    public float yOffset = 0f;
    public bool testOverride = false;

    void Awake() {
        // On reversed tracks, yOffset is added once to the local Y rotation.
        if (RaceManager.instance.raceData.isReverseTrack) {
            Vector3 rotSetting = transform.localEulerAngles;
            rotSetting.y += yOffset;

            transform.localEulerAngles = rotSetting;
        }

        // Adds the offset again for editor testing, so on a reversed track the turn is doubled.
        if (testOverride) {
            Vector3 rotSetting = transform.localEulerAngles;
            rotSetting.y += yOffset;

            transform.localEulerAngles = rotSetting;
        }
    }
}
