using System.Collections.Generic;
using UnityEngine;
using TMPro;

[CreateAssetMenu(fileName = "DonutPack", menuName = "ScriptableObjects/DonutPack", order = 1)]
public class DonutPack : ScriptableObject
{     public List <DonutType> donutList;

    /// <summary>
    /// Returns the first entry matching both icing and misc, or null when none match.
    /// </summary>
    public DonutType DetermineDonutType(DONUT_ICING icing, DONUT_MISC misc)
    {
        foreach(DonutType searchLoop in donutList)
        {
            if((searchLoop.icing == icing) && (searchLoop.misc == misc))
            {
                return searchLoop;
            }
        }
        return null;
    }

}
