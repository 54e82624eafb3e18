using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script makes whatever it's attached to fade into transparency when triggered from player

public class ColorInterp : MonoBehaviour
{
    public GameObject targetObject; // This is the scaffold we want to fade

    /// <summary>
    /// Seconds remaining in the current fade; counts down by frame time and is clamped to zero when
    /// the fade ends.
    /// </summary>
    private float _timeLeft;
    private Color _startColor;
    private float targetAlpha = 1.0f;

    public float interpolationTime = 1.0f;

    /// <summary>
    /// Restored only when a fade finishes at full opacity, so a partly faded scaffold keeps the
    /// alpha-capable shader.
    /// </summary>
    private Shader _shaderDefault; // The common shader for the game level. Going back to this shader so that we don't draw two times needlessly after the scaffold pops into view

    private Shader _shaderTriggered; // A shader that allows alpha values that we can change at run-time


    public float twoWay_EntryTargetAlpha = 0.3f;
    public float twoWay_ExitTargetAlpha = 1.0f;

    public bool haltTrigger = true;

    private void Awake() {
        haltTrigger = true;
        // Until allowTrigger runs 3.5 seconds after load, trigger handlers wait 5 seconds before
        // acting.
        Invoke("allowTrigger", 3.5f);

        // This checks if the scaffold image is reverse or forward, and will disable the appropriate 'Reverse' version of the image accordingly
        if (gameObject.name.IndexOf("Reverse") != -1) {
            // Objects named with "Reverse" show only on reversed tracks, and all others only on
            // forward tracks.
            if (!RaceManager.instance.raceData.isReverseTrack) {
                gameObject.SetActive(false);
            }
        } else if (RaceManager.instance.raceData.isReverseTrack) {
            gameObject.SetActive(false);
        }

        _shaderDefault = Shader.Find("Prebaked");
        _shaderTriggered = Shader.Find("iPhone/Transparent/Vertex Color");
    }

    void OnTriggerEnter(Collider other) {
        // Started by name so that StopAllCoroutines at the end of a fade can halt pending handlers
        // too.
        StartCoroutine("OnTriggerEnterHandler", other);
    }

    IEnumerator OnTriggerEnterHandler(Collider other) {
        // This holds off accidental triggers for starting position on the track (which has had extra colliders placed usually to designate start of track)
        if (haltTrigger) {
            yield return new WaitForSeconds(5f);
        }

        // Check for potential AIs and don't continue if they are passing by (AI gameObjects should not trigger the fade effect)
        if (other.transform.parent != null) {
            CarBaseLogic carLogic = other.transform.parent.GetComponent<CarBaseLogic>();
            // Only carId 0 fades the scenery; a collider with no parent or no CarBaseLogic also
            // passes through.
            if (carLogic != null && carLogic.carId != 0)
                yield break;
        }


        FadeOutObject();
    }

    void FadeOutObject() {
        // The shader swap comes first, because the default shader would not show the alpha change.
        foreach(Material m in targetObject.renderer.materials)
            m.shader = _shaderTriggered;

        _timeLeft = interpolationTime;
        // The fade starts from the current alpha, so an exit during an entry fade resumes from a
        // partial value.
        _startColor = targetObject.renderer.material.color;
        targetAlpha = twoWay_EntryTargetAlpha;

        StartCoroutine(InterpolateColorCoroutine());
    }

    void OnTriggerExit(Collider other) {
        StartCoroutine(OnTriggerExitHandler(other));
    }

    IEnumerator OnTriggerExitHandler(Collider other) {
        // This holds off accidental triggers for starting position on the track (which has had extra colliders placed usually to designate start of track)
        if (haltTrigger) {
            yield return new WaitForSeconds(5f);
        }

        // Check for potential AIs and don't continue if they are passing by (AI gameObjects should not trigger the fade effect)
        if (other.transform.parent != null) {
            CarBaseLogic carLogic = other.transform.parent.GetComponent<CarBaseLogic>();
            if (carLogic != null && carLogic.carId != 0)
                yield break;
        }


        FadeInObject();
    }

    void FadeInObject() {
        foreach(Material m in targetObject.renderer.materials)
            m.shader = _shaderTriggered;

        _timeLeft = interpolationTime;
        _startColor = targetObject.renderer.material.color;
        targetAlpha = twoWay_ExitTargetAlpha;

        StartCoroutine(InterpolateColorCoroutine());
    }

    IEnumerator InterpolateColorCoroutine() {
        while (_timeLeft >= 0.0f) {
            Color newColor = _startColor;
            // Progress runs from 0 to 1 as _timeLeft falls; with interpolationTime 1 and 0.25
            // left, alpha sits 75% of the way to the target.
            newColor.a = Mathf.Lerp(_startColor.a, targetAlpha, 1 - (_timeLeft / interpolationTime));

            foreach(Material m in targetObject.renderer.materials)
                m.color = newColor;

            _timeLeft -= Time.deltaTime;

            if (_timeLeft < 0.0f) {
                _timeLeft = 0.0f;
                // The last frame may overshoot past zero, so the exact target alpha is written
                // once at the end.
                foreach(Material m in targetObject.renderer.materials) {
                    Color setAlpha = m.color;
                    setAlpha.a = targetAlpha;
                    m.color = setAlpha;
                }

                // Compared exactly against 1.0, so an exit target such as 0.99 keeps the
                // transparent shader.
                if (targetAlpha == 1.0f)
                    foreach(Material m in targetObject.renderer.materials)
                        m.shader = _shaderDefault;

                // Stops every coroutine on this component, including any handler still waiting to
                // fade.
                StopAllCoroutines();
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    private void allowTrigger() {
        haltTrigger = false;
    }
}
