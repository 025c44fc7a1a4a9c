/*
 * Runs one level: SetupCondition builds a counter per win condition and the star display,
 * GenerateNewPlayer spawns each donut, and ConsumePlayer counts finished donuts by type. After
 * each donut it checks for a win, then for running out of shots, and otherwise spawns the next
 * donut. Winning sets the level's completion from the best star threshold met and unlocks the next
 * level. The stopGame flag makes ConsumePlayer do nothing once the game has been won or lost,
 * until SetupCondition resets it.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameFlowManager : MonoBehaviour
{
    public static GameFlowManager instance;

    private Dictionary<WinCondition, SummarySet> summaryList = new Dictionary<WinCondition, SummarySet>();
    /// <summary>
    /// Finished-donut counts keyed by donut type, with one entry per win condition's type.
    /// </summary>
    private Dictionary<DonutType, int> completionList = new Dictionary<DonutType, int>();

    [Header("Reference")]
    [SerializeField] private Transform playerSpawn;

    [SerializeField] private GameObject summaryHolder;

    [SerializeField] private DonutPack donutPack;
    [SerializeField] private List<GameObject> starsHolder;
    
    [SerializeField] private GameWinPopUp winPopUp;
    [SerializeField] private GameLosePopUp losePopUp;

    [Header("Prefab")]
    [SerializeField] private GameObject playerPrefab;
    [SerializeField] private GameObject summaryPrefab;

    private Level currentLevel;
    private int currentMove;
    private int maxMove;

    private bool stopGame;

    private void Awake()
    {
        instance = this;
    }

    public void GenerateNewPlayer()
    {
        // Shots are counted at spawn time, so the first donut of a level makes currentMove 1.
        currentMove++;
        RefreshUI();
        Instantiate(playerPrefab, playerSpawn);
    }

    public void ConsumePlayer(DonutBehaviour player)
    {
        if(!stopGame)
        {
            DonutType type = donutPack.DetermineDonutType(player.GetIcingType(), player.GetMiscType());

            //search for the corresponding line in the table
            if(type != null && completionList.ContainsKey(type))
            {
                completionList[type] += 1;
            }

            RefreshUI();

            //If we need to check condition then win condition
            //else spawn the next player
            bool check = true;

            foreach(KeyValuePair<WinCondition, SummarySet> pair in summaryList)
            {
                // Every condition must be met for a win; one count below its target keeps check
                // false.
                if(completionList[pair.Key.type] < pair.Key.number)
                {
                    check = false;
                }
            }

            if(check)
            {
                SetupWin();
                return;
            }

            //Test failed
            if(currentMove >= maxMove)
            {
                LevelLoader.instance.DestroyLogic();
                stopGame = true;

                //SFX
                UISfxManager.instance.OnDefeatSfx();

                //POPUP
                losePopUp.TriggerLoseScreen(currentLevel);
                Destroy(player.gameObject);
                return;
            }

            Destroy(player.gameObject);
            GenerateNewPlayer();
        }
    }

    void RefreshUI()
    {
        //Refresh The lines
        foreach(KeyValuePair<WinCondition, SummarySet> pair in summaryList)
        {
           pair.Value.SetLine(completionList[pair.Key.type], pair.Key);
        }

        //Refresh the stars
        for(int i = 0; i < currentLevel.nbShotForStars.Count; i++)
        {
            // A star hides once shots exceed its threshold, e.g. thresholds 3,5,8 and shot 4 hide
            // the first star; a hidden star stays hidden, since its text can't be reached.
            if(currentMove > currentLevel.nbShotForStars[i])
            {
                starsHolder[i].SetActive(false);
            }
            else
            {
                starsHolder[i].GetComponentInChildren<TextMeshProUGUI>().text = currentLevel.nbShotForStars[i].ToString();
            }
        }
    }

    public void DestroyPlayer()
    {
        foreach(Transform obj in playerSpawn)
        {
            Destroy(obj.gameObject);
        }
    }

    private void SetupWin()
    {
        // This comes first, so further ConsumePlayer calls from the still-slow donut are ignored.
        stopGame = true;

        LevelState possibleLevelState = LevelState.UNFINISHED;

        UISfxManager.instance.OnVictorySfx();

        int index = -1;
        for(int i = 0 ; i < currentLevel.nbShotForStars.Count ; i++)
        {
            if(currentMove <= currentLevel.nbShotForStars[i])
            {
                //Won star
                index = i;
                // The first threshold met sets the state: index 0 gives cast value 3, index 1
                // gives 2, index 2 gives 1; if none is met the state stays UNFINISHED.
                possibleLevelState = (LevelState)((i - 3) * -1);
                break;
            }
        }

        Debug.Log(index);
        currentLevel.completion = possibleLevelState;
        Level unlockedLevel = LevelManager.instance.UnlockNextLevel(currentLevel);

        //POP UI
        LevelLoader.instance.DestroyLogic();
        winPopUp.TriggerWinScreen(currentLevel, unlockedLevel);
    }


    public void SetupCondition(Level level)
    {
        //ResetPopUp
        winPopUp.gameObject.SetActive(false);
        losePopUp.gameObject.SetActive(false);

        stopGame = false;
        DestroyPlayer();

        currentLevel = level;
        currentMove = 0;

        //reset
        summaryList.Clear();
        completionList.Clear();

        // The last star threshold is the shot limit, e.g. thresholds 3, 5, 8 allow 8 shots.
        maxMove = level.nbShotForStars[level.nbShotForStars.Count - 1];
        
        //Clear constraint UI
        foreach(Transform summary in summaryHolder.transform)
        {
            Destroy(summary.gameObject);
        }

        //Reset stars
        for(int i = 0; i < currentLevel.nbShotForStars.Count; i++)
        {
            starsHolder[i].SetActive(true);
        }

        foreach(WinCondition cond in level.conditions)
        {
            GameObject setToAdd = Instantiate(summaryPrefab, summaryHolder.transform);
            
            summaryList.Add(cond, setToAdd.GetComponent<SummarySet>());

            // Dictionary.Add throws on a duplicate key, so each condition in a level needs a
            // distinct donut type.
            completionList.Add(cond.type, 0);
        }

        // Refreshing here needs currentLevel already set, since the star loop reads its
        // thresholds.
        RefreshUI();
    }
}
