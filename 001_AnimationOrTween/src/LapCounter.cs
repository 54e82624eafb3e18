/*
 * Stores this checkpoint's transform in race data under a number parsed from its name after the
 * sixth character, mirrored on reverse tracks, and reports that number to the touching collider's
 * lap handler.
 */
using UnityEngine;

public class LapCounter : MonoBehaviour {
    
    public int num = -1;

    void Start() {
        string myName = gameObject.name;

        if (myName.Length > 6) {
            myName = myName.Substring(6);

            if (int.TryParse(myName, out num)) {

                // Do reverse swap if track is reversed
                if (RaceManager.instance.raceData.isReverseTrack && num != 0) { // Don't do anything to 0 checkpoint, just the rest
                    // Example: with 10 children under the parent, checkpoint 3 maps to 7, so the
                    // order runs backwards.
                    num = (transform.parent.childCount - num);
                }
            }
        }


        if (RaceManager.instance.raceData.lapMarkerTransforms == null)
            RaceManager.instance.raceData.lapMarkerTransforms = new Transform[transform.parent.childCount];

        RaceManager.instance.raceData.lapMarkerTransforms[num] = transform;
    }
    
    void OnTriggerEnter(Collider obj) {
        obj.GetComponent<CarLapCounterHandler>().hitTrigger(num);
    }
}
