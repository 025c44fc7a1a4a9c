/*
 * When an object on the Player layer that carries DonutBehaviour collides with this object, its
 * velocity is scaled by bouncinessFactor through MultiplyVelocity.
 */
using UnityEngine;

public class BouncyTrap : MonoBehaviour
{
    [Header("Parameters")]
    [SerializeField] private float bouncinessFactor;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player") && collision.gameObject.TryGetComponent<DonutBehaviour>(out DonutBehaviour donut))
        {
            donut.MultiplyVelocity(bouncinessFactor);
        }
    }
}
