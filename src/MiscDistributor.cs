/*
 * Gives a trigger zone one misc value, which is passed to SetMisc on any donut on the Player layer
 * that enters it.
 */
using UnityEngine;

public class MiscDistributor : MonoBehaviour
{
    [Header("General")]
    [SerializeField] private DONUT_MISC miscType;

    private void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log("Donut Collided");
            DonutBehaviour donut;
            if(collision.gameObject.TryGetComponent<DonutBehaviour>(out donut))
            {
                donut.SetMisc(miscType);
            }
        }
    }
}
