/*
 * Shakes this object's position for about 0.1 seconds around the position saved at Start, then
 * puts it back there; the static instance lets other code call CallShake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenShake : MonoBehaviour
{
    [Header("Shaking Parameters")] 
    [SerializeField] private Vector2 shakingIntensity;
    private Vector3 basePos;

    public static ScreenShake instance;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        basePos = transform.position;
    }

    public void CallShake(float strenght)
    {
        // Strength is clamped to 0..1 and blended between the intensity bounds; with (0.1, 0.5), a
        // strength of 0.5 gives 0.3.
        StartCoroutine(DoShake(Mathf.Lerp(shakingIntensity.x, shakingIntensity.y, strenght)));
    }

    IEnumerator DoShake(float strenght)
    {
        Debug.Log(strenght);
        for (float currentTimer = 0; currentTimer < 0.1f; currentTimer += Time.deltaTime)
        {
            yield return new WaitForEndOfFrame();
            transform.position = basePos + UnityEngine.Random.insideUnitSphere * strenght;
        }

        transform.position = basePos;
    }
}
