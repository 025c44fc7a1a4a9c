/*
 * Fills one summary row with a win condition's icon and progress; unassigned references are
 * skipped.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SummarySet : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private Image icon;
    [SerializeField] private TextMeshProUGUI numberRequirement;
    
    public void SetLine(int current, WinCondition requirement)
    {
        if (icon)
        {
            icon.sprite = requirement.type.icon;
        }
        if (numberRequirement)
        {
            // With current 2 and a target of 5, this shows 2/5.
            numberRequirement.text = current + "/" + requirement.number;
        }
    }
    
}
