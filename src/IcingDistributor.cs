/*
 * Gives a trigger zone one icing colour: at start it tints its own material and particle systems
 * to match, and any donut on the Player layer that enters it gets that icing through SetIcing.
 */
using System.Collections.Generic;
using UnityEngine;

public class IcingDistributor : MonoBehaviour
{
    [Header("Global Color Value")]
    [SerializeField] private Color primaryPink;
    [SerializeField] private Color secondaryPink;
    [SerializeField] private Color primaryGreen;
    [SerializeField] private Color secondaryGreen;
    [SerializeField] private Color primaryBlue;
    [SerializeField] private Color secondaryBlue;

    [Header("General")]
    [SerializeField] private DONUT_ICING icingType;

    [Header("Reference")]
    [SerializeField] private Renderer visualIcing;
    [SerializeField] private List<ParticleSystem> subSystem;

    // Start is called before the first frame update
    void Start()
    {
        // The first material is edited, then assigned back as the renderer's main material in each
        // case.
        Material visualMat = visualIcing.materials[0];

        switch(icingType)
        {
            case DONUT_ICING.PINK:
                visualMat.color = primaryPink;
                visualMat.SetColor("_ShapeColor", secondaryPink);

                visualIcing.material = visualMat;

                foreach(ParticleSystem system in subSystem)
                {
                    // ParticleSystem modules are structs that write through to the system, so
                    // setting startColor on this copy still takes effect.
                    var main = system.main;
                    main.startColor = primaryPink;
                }
            break;
            case DONUT_ICING.GREEN:
                visualMat.SetColor("_Color", primaryGreen);
                visualMat.SetColor("_ShapeColor", secondaryGreen);

                visualIcing.material = visualMat;

                foreach(ParticleSystem system in subSystem)
                {
                    var main = system.main;
                    main.startColor = primaryGreen;
                }
            break;
            case DONUT_ICING.BLUE:
                visualMat.color = primaryBlue;
                visualMat.SetColor("_ShapeColor", secondaryBlue);
                visualIcing.material = visualMat;

                foreach (ParticleSystem system in subSystem)
                {
                    var main = system.main;
                    main.startColor = primaryBlue;
                }
            break;
            case DONUT_ICING.NONE:
                visualMat.color = Color.white;
                visualMat.SetColor("_ShapeColor", Color.white);

                visualIcing.material = visualMat;

                foreach (ParticleSystem system in subSystem)
                {
                    var main = system.main;
                    main.startColor = Color.white;
                }
            break;
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        // Only objects on the Player layer are checked, and only those with a DonutBehaviour are
        // changed.
        if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log("Donut Collided");
            DonutBehaviour donut;
            if(collision.gameObject.TryGetComponent<DonutBehaviour>(out donut))
            {
                donut.SetIcing(icingType);
            }
        }
    }
}
