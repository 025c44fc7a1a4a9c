/*
 * Spins the object around its z axis every frame. In random mode it uses a speed picked from
 * randomSpeedRange and a random direction; otherwise it turns rotationAngle times rotationSpeed
 * degrees per second.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour
{
    [Header("Parameters")]
    [SerializeField] private float rotationSpeed;
    [SerializeField] private float rotationAngle;
    [Header("Random")]
    [SerializeField] private bool randomRotation;
    [SerializeField] private Vector2 randomSpeedRange;
    private float randomRotationDirection;

    private void Start()
    {
        if (randomRotation)
        {
            rotationSpeed = Random.Range(randomSpeedRange.x, randomSpeedRange.y);
            // Sign turns the random value into +1 or -1, and Mathf.Sign returns 1 for zero.
            randomRotationDirection = Mathf.Sign(Random.Range(-1f, 1f));
        }
    }

    private void Update()
    {
        if (randomRotation)
        {
            transform.Rotate(Vector3.forward * randomRotationDirection * Time.deltaTime * rotationSpeed);
        }
        else
        {
            transform.Rotate(Vector3.forward * rotationAngle * Time.deltaTime * rotationSpeed);
        }
        
    }
}
