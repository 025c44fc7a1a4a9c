/*
 * Pushes the Rigidbody2D once at Start along the set direction with the set magnitude.
 */
using UnityEngine;

public class ProjectileBehaviour : MonoBehaviour
{
   [SerializeField] private float initialMagnitude;
   [SerializeField] private Vector2 movementDirection;

   private void Start()
   {
      GetComponent<Rigidbody2D>().AddForce(movementDirection.normalized*initialMagnitude);
   }
}
