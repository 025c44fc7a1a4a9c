/*
 * Fills one pop-up row from a win condition: the donut type's icon, its name, and the required
 * count, so a number of 5 shows as "x5". Any reference left unassigned is skipped.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ConditionLineSet : MonoBehaviour
{
    [Header("References")]
    [SerializeField] Image icon;
    [SerializeField] TextMeshProUGUI donutTitle;
    [SerializeField] TextMeshProUGUI numberRequirement;

    public void SetLine(WinCondition requirement)
    {
        if(icon)
        {
            icon.sprite = requirement.type.icon;
        }
        if(donutTitle)
        {
            donutTitle.text = requirement.type.donutName;
        }
        if(numberRequirement)
        {
            numberRequirement.text = "x" + requirement.number.ToString();
        }
    }
}
