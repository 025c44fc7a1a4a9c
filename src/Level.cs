/*
 * Data asset for one level: the prefabs LevelLoader instantiates, its number and saved completion
 * state, the donut counts needed to win, and the shot thresholds for each star.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Level", menuName = "ScriptableObjects/Level", order = 1)]
public class Level : ScriptableObject
{
    [Header("Level Construction")]
    public GameObject wall;
    public GameObject background;
    public GameObject outerBackground;
    public GameObject logicElements;

    [Header("State")]
    public int level;
    public LevelState completion;

    [Header("Completion Parameters")]
    public List<WinCondition> conditions;
    /// <summary>
    /// Shot thresholds for each star in order; GameFlowManager uses the last one as the shot limit.
    /// </summary>
    public List<int> nbShotForStars;
}
