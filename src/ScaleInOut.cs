/*
 * Pulses the object's uniform scale between scaleRange.x and scaleRange.y. The absolute sine
 * repeats every π/speed seconds, offset shifts the phase, and SetUp lets other code set all three
 * values.
 */
using UnityEngine;

public class ScaleInOut : MonoBehaviour
{
    [Header("Scale Parameters")]
    [SerializeField] private Vector2 scaleRange;
    [SerializeField] private float speed;
    [SerializeField] private float offset;

    private void Update()
    {
        float scale = Mathf.Lerp(scaleRange.x, scaleRange.y, Mathf.Abs(Mathf.Sin(Time.time * speed + offset)));
        transform.localScale = new Vector3(scale, scale, scale);
    }

    public void SetUp(Vector2 scaleRange, float speed, float offset)
    {
        this.scaleRange = scaleRange;
        this.speed = speed;
        this.offset = offset;
    }

}
