using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScaleAnim: MonoBehaviour
{
    [Header("Scaling")]
    [SerializeField] private Vector2 scaler;
    [SerializeField] private float scaleDuration;
    [SerializeField] private float animationStartOffset;

    private Vector3 startingSca;

    private void Awake()
    {
        startingSca = transform.localScale;
    }

    private void OnEnable() //if scale occur everytime and not just first time then use this
    {
        // Only negative durations are changed; a zero duration skips the loop and jumps straight
        // to the end scale.
        if (scaleDuration < 0) { scaleDuration = 0.01f; } //avoid divise by zero
        // Restarts every time the object is enabled, so the pop-in replays on each show.
        StartCoroutine(StartAnim());
    }

    IEnumerator StartAnim()
    {
        transform.localScale = new Vector3(scaler.x, scaler.x, scaler.x);
        float currentTime = 0;
        yield return new WaitForSeconds(animationStartOffset);
        while (currentTime < scaleDuration)
        {
            currentTime += Time.deltaTime;
            // Grows from scaler.x to scaler.y; animationStartOffset is only the delay before it.
            float scaleFactor = Mathf.Lerp(scaler.x, scaler.y, currentTime / scaleDuration);
            transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
            yield return new Unity.VisualScripting.WaitForNextFrameUnit();
        }
        // Snaps to the exact final value, since the last step can overshoot the duration.
        transform.localScale = new Vector3(scaler.y, scaler.y, scaler.y);
        yield return null;
    }
}
