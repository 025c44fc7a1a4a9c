/*
 * Shows the level pop-up and plays a UI sound each time it is enabled. UpdatePopUp rebuilds one
 * ConditionLineSet row for each win condition and sets the level number. HidePopUp hides the
 * pop-up and clears LevelManager's selection.
 */
using TMPro;
using UnityEngine;

public class PopUpLevel : MonoBehaviour
{
    [Header("Reference")]
    [SerializeField] TextMeshProUGUI levelText;
    [SerializeField] GameObject conditionHolder;
    [Header("Prefab")]
    [SerializeField] GameObject conditionLine;

    private void OnEnable()
    {
        UISfxManager.instance.OnShowPopupSfx();
    }

    public void UpdatePopUp(Level level)
    {
        // Rows from the previous level are removed first so they do not pile up when another level
        // is shown.
        foreach (Transform t in conditionHolder.transform)
        {
            Destroy(t.gameObject);
        }

        gameObject.SetActive(true);

        foreach (WinCondition condition in level.conditions) 
        {
            GameObject conditionObject = Instantiate(conditionLine, conditionHolder.transform);
            ConditionLineSet conditionScript = conditionObject.GetComponent<ConditionLineSet>();
            conditionScript.SetLine(condition);
        }

        levelText.text = "Level " + level.level.ToString();
    }

    public void HidePopUp()
    {
        gameObject.SetActive(false);
        LevelManager.instance.SetLvlSelection(null);
    }
}
