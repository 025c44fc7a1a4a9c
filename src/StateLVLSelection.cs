/*
 * Level-selection screen; entering the game switches state first, then loads the selected level
 * through LevelManager.
 */
using UnityEngine;

public class StateLVLSelection : Process
{
    void Start()
    {
        
    }

    public void OnClickPlayMenu()
    {
        Debug.Log("On Click sur play menu");
        StateMachine.Instance.SetState(StateMachine.STATE.PLAY_MENU);
    }

    public void OnClickGame()
    {
        Debug.Log("On Click sur Game");
        StateMachine.Instance.SetState(StateMachine.STATE.GAME);
        LevelManager.instance.RequestLoad();
    }
}
