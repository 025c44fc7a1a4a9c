using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Translate : MonoBehaviour
{
    [Header("Position")]
    [SerializeField] private Vector3 startingOffset;
    [SerializeField] private float translationDuration;
    [SerializeField] private float animationStartOffset;


    private Vector3 startingPos;

    private void Awake()
    {
        startingPos = transform.localPosition;
    }

    private void OnEnable() //if scale occur everytime and not just first time then use this
    {
        // Only negative durations are changed; a zero duration jumps straight to the resting
        // position.
        if (translationDuration < 0) { translationDuration = 0.01f; } //avoid divise by zero
        StartCoroutine(StartAnim());
    }

    IEnumerator StartAnim()
    {
        // The object waits at its offset position until the delay ends, then slides to rest.
        transform.localPosition = startingPos + startingOffset;
        float currentTime = 0;
        yield return new WaitForSeconds(animationStartOffset);
        while (currentTime < translationDuration)
        {
            currentTime += Time.deltaTime;
            // Slides from the offset position back to the resting position stored in Awake.
            Vector3 currentPos = Vector3.Lerp(startingPos + startingOffset, startingPos, currentTime / translationDuration);
            transform.localPosition = currentPos;
            yield return new Unity.VisualScripting.WaitForNextFrameUnit();
        }
        transform.localPosition = startingPos;
        yield return null;
    }
}
