/*
 * Slows a Player-layer donut while it is inside this trigger: entering passes slowFactor to Slow
 * and leaving passes 0. Both handlers need a trigger collider here and a Rigidbody on one of the
 * two objects.
 */
using UnityEngine;

public class SlowTrap : MonoBehaviour
{
    [Header("Parameters")]
    [SerializeField] private float slowFactor;

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player") && collision.gameObject.TryGetComponent<DonutBehaviour>(out DonutBehaviour donut))
        {
            donut.Slow(slowFactor);
        }
    }

    private void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player") && collision.gameObject.TryGetComponent<DonutBehaviour>(out DonutBehaviour donut))
        {
            donut.Slow(0);
        }
    }
}
