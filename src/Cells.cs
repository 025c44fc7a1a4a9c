/*
 * Draws one cell of the level-selection grid for the Level that LevelCells assigns to lvl. Each
 * time the cell is enabled it writes the level number, hides every state image and star, then
 * shows the image that matches the level's completion state. Clicking the cell passes the level to
 * LevelManager, which opens the pop-up.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections.Generic;

public class Cells : MonoBehaviour
{
    [SerializeField] private List<GameObject> stars = new List<GameObject>();
    public Level lvl;
    [SerializeField] TextMeshProUGUI levelText;

    [Header("Reference")]
    [SerializeField] Image victoryImage;
    [SerializeField] Image availableImage;
    [SerializeField] Image lockedImage;
    [SerializeField] Image blankImage;

    private void OnEnable()
    {
        // Cells past the end of the pack keep lvl null and show the "More to come" placeholder
        // instead.
        if(lvl)
        {
            levelText.text = "Level " + lvl.level.ToString();
            victoryImage.gameObject.SetActive(false);
            availableImage.gameObject.SetActive(false);
            lockedImage.gameObject.SetActive(false);

            // Everything is hidden first because OnEnable runs each time the cell is shown, so
            // stars from an earlier visit must not stay on.
            for (int i = 0; i < stars.Count; i++) 
            {
                stars[i].gameObject.SetActive(false);
            }


            UpdateState(lvl.completion);
        }
        else
        {
            levelText.text = "More to come";
            blankImage.gameObject.SetActive(true);
        }
    }

    public void UpdateState(LevelState state)
    {
        // The enum's integer value is used as the number of stars to light, and CompleteLvl clamps
        // it to the range 0 to 3.
        if(state == LevelState.ONE_STAR || state == LevelState.TWO_STAR || state == LevelState.THREE_STAR)
        {
            CompleteLvl((int)state);
        }

        if (state  == LevelState.UNFINISHED)
        {
            availableImage.gameObject.SetActive(true); 
        }

        if (state == LevelState.LOCKED)
        {
            lockedImage.gameObject.SetActive(true);
        }
    }

    public void CompleteLvl(int starsComplete)
    {
        // The clamp keeps the loop within three star slots, so stars needs at least starsComplete
        // entries.
        starsComplete = Mathf.Clamp(starsComplete, 0, 3);

        victoryImage.gameObject.SetActive(true);

        for (int i = 0; i < starsComplete; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
    }

    //Rare que l'on fasse tout en un mais celui ci soit commun entre state et level selection
    public void OnClickLoadLvl()
    {
        // A placeholder cell passes null, which clears the selection without opening the pop-up.
        LevelManager.instance.SetLvlSelection(lvl);
    }
}
