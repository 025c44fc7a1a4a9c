/*
 * Global holder for the selected level and the current pack. Cells set the selection, which opens
 * the pop-up. RequestLoad starts that level through LevelLoader, and UnlockNextLevel opens the
 * next level in the pack.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager instance;

    [Header("Reference")]
    [SerializeField] PopUpLevel popUp;
    [SerializeField] LevelPack currenPack;

    Level lvlSelection;

    private void Awake()
    {
        instance = this;
    }

    public void LvlPopUp(Level lvl)
    {
        popUp.UpdatePopUp(lvl);
    }

    public void SetLvlSelection(Level lvl)
    {
        lvlSelection = lvl;

        if (lvlSelection != null)
        {
            popUp.UpdatePopUp(lvl);
        }
    }

    public void RequestLoad()
    {
        if(lvlSelection != null)
        {
            LevelLoader.instance.LoadLevel(lvlSelection);
            // HidePopUp calls SetLvlSelection(null), so the selection is cleared after each load.
            popUp.HidePopUp();
        }
    }

    public void SetLevelPack(LevelPack pack)
    {
        currenPack = pack;
    }

    public Level UnlockNextLevel(Level lvl) //Si le lvl est "valeur player" = index du prochain lvl dans "le array du levl pack" 
    {
        // lvl.level is used directly as the index of the next level: for level 3, levels[3] is
        // unlocked if it is LOCKED. Null is returned when that index is past the pack or the level
        // is already open.
        int next = lvl.level;
        Level retval = null;
        if(next < currenPack.levels.Count && currenPack.levels[next].completion == LevelState.LOCKED)
        {
            currenPack.levels[next].completion = LevelState.UNFINISHED;
            retval = currenPack.levels[next];
        }
        return retval;
    }

    public void ResetLevelProgression()
    {
        if(currenPack)
        {
            currenPack.ResetProgression();
        }
    }
}
