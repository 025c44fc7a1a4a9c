/*
 * Main menu screen; its buttons switch the state machine to the play menu, the settings or the
 * credits.
 */
using UnityEngine;

public class StateMenu : Process
{
    void Start()
    {
        
    }

    public void OnClickPlayMenu()
    {
        Debug.Log("On Click sur play menu");
        StateMachine.Instance.SetState(StateMachine.STATE.PLAY_MENU);
    }

    public void OnClickSettings()
    {
        Debug.Log("On Click sur settings");
        StateMachine.Instance.SetState(StateMachine.STATE.SETTINGS);
    }

    public void OnClickCredits()
    {
        Debug.Log("On Click sur credits");
        StateMachine.Instance.SetState(StateMachine.STATE.CREDITS);
    }
}
