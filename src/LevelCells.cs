/*
 * Registers the pack with LevelManager and hands its levels to the child cells in child order. A
 * child without Cells still uses up an index.
 */
using UnityEngine;

public class LevelCells: MonoBehaviour
{
    [SerializeField] LevelPack levelPack;

    private void Start()
    {
        LevelManager.instance.SetLevelPack(levelPack);
    }

    private void Awake()
    {
        int levelIndex = 0;
        foreach(Transform t in transform)
        {
            if (levelIndex >= levelPack.levels.Count)
            {
                return;
            }
            if(t.TryGetComponent(out Cells currentCell))
            {
                currentCell.lvl = levelPack.levels[levelIndex];
            }
            levelIndex++;
        }
    }
}
