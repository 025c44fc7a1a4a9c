/*
 * In-game screen; going back to level selection clears the loaded level before the state changes.
 */
using UnityEngine;

public class StateGame : Process
{
    void Start()
    {
        
    }

    public void OnClickLVLSelection()
    {
        Debug.Log("On Click sur lvl selection");
        LevelLoader.instance.ClearLevel();
        StateMachine.Instance.SetState(StateMachine.STATE.LVL_SELECTION);
    }
}
