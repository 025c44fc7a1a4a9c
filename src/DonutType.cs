using UnityEngine;

/// <summary>
/// Pairs a display name and icon with one icing and misc combination, which DonutPack matches
/// against a finished donut.
/// </summary>
[CreateAssetMenu(fileName = "DonutType", menuName = "ScriptableObjects/Donut", order = 1)]
public class DonutType : ScriptableObject
{
    [Header("Details")]
    public string donutName;
    public Sprite icon;

    [Header("Description")]
    public DONUT_ICING icing;
    public DONUT_MISC misc;
}
