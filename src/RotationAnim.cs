using UnityEngine;

public class RotationAnim : MonoBehaviour
{
    [Header("Parameters")]
    [SerializeField] private float rotationSpeed;
    [SerializeField] private float rotationForce;

    private Vector3 startRotation;

    private void Start()
    {
        startRotation = transform.rotation.eulerAngles;
    }

    private void Update()
    {
        // The object swings between -rotationForce and +rotationForce degrees around the rotation
        // it had when the animation began.
        transform.rotation = Quaternion.Euler(startRotation + new Vector3(0, 0, Mathf.Sin(Time.time * rotationSpeed) * rotationForce));
    }
}
