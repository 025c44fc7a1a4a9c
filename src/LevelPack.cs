using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Level", menuName = "ScriptableObjects/LevelPack", order = 1)]
public class LevelPack : ScriptableObject
{
    public List<Level> levels = new List<Level>();

    /// <summary>
    /// Marks the first level playable and locks all others; an empty list throws at index 0.
    /// </summary>
    public void ResetProgression() 
    {
        levels[0].completion = LevelState.UNFINISHED;

        for (int i = 1; i < levels.Count; i++)
        {
            levels[i].completion = LevelState.LOCKED;
        }
    }

}
