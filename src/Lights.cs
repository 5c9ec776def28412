/*
 * While enabled, switches the first child on and off every half second, using a coroutine that
 * restarts itself after each switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lights : MonoBehaviour {

    GameObject Light;
    // Use this for initialization
    void Start () {
        Light = transform.GetChild(0).gameObject;
    }

    private void OnEnable()
    {
        StartCoroutine(SwitchLights());
    }

    IEnumerator SwitchLights()
    {
        // The wait comes first, so Light, which is assigned in Start after OnEnable has run, is
        // already set when the first switch happens.
        yield return new WaitForSeconds(0.5f);
        Light.SetActive(!Light.activeSelf);
        StartCoroutine(SwitchLights());
    }
}
