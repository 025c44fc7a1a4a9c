/*
 * Holds the list of known donut kinds and finds the first one whose icing and misc both match,
 * returning null when none does.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

[CreateAssetMenu(fileName = "DonutPack", menuName = "ScriptableObjects/DonutPack", order = 1)]
public class DonutPack : ScriptableObject
{     public List <DonutType> donutList;

    public DonutType DetermineDonutType(DONUT_ICING icing, DONUT_MISC misc)
    {
        foreach(DonutType donutType in donutList)
        {
            if((donutType.icing == icing) && (donutType.misc == misc))
            {
                return donutType;
            }
        }
        return null;
    }

}
