using UnityEngine;

public class RotationAnim : MonoBehaviour
{
    [Header("Parameters")]
    [SerializeField] private float rotationSpeed;
    [SerializeField] private float rotationForce;

    private Vector3 startRotation;

    private void Update()
    {
        // startRotation is never assigned, so it stays zero and the object swings between
        // -rotationForce and +rotationForce degrees around zero.
        transform.rotation = Quaternion.Euler(startRotation + new Vector3(0, 0, Mathf.Sin(Time.time * rotationSpeed) * rotationForce));
    }
}
