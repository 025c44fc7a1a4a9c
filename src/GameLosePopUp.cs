/*
 * Opens the lose pop-up with a random icon and the retry goal. It keeps the failed level so
 * ReloadLevel can clear and reload it, which means TriggerLoseScreen must run first.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameLosePopUp : MonoBehaviour
{
    [Header("References")]
    [SerializeField] Image loseIcon;
    [SerializeField] TextMeshProUGUI levelText;
    [Header("Prefab")]
    [SerializeField] List<Sprite> loseIconList;
    [Header("Debug only")]
    [SerializeField] bool debug = false;
    [SerializeField] Level debugLevel;

    Level reloadLevel;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void TriggerLoseScreen(Level level)
    {
        if(!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        // The integer Random.Range leaves out the upper bound, so any index from 0 to Count-1 can
        // be picked.
        loseIcon.sprite = loseIconList[UnityEngine.Random.Range(0, loseIconList.Count)];

        levelText.text = "Retry in under " + level.nbShotForStars[level.nbShotForStars.Count - 1].ToString() + " shot";
        reloadLevel = level;
    }

    public void ReloadLevel()
    {
        Debug.Log(reloadLevel.level);
        LevelLoader.instance.ClearLevel();
        LevelLoader.instance.LoadLevel(reloadLevel);
    }

}
