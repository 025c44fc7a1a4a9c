/*
 * Credits screen; its button returns the state machine to the main menu.
 */
using UnityEngine;

public class StateCredits : Process
{
    void Start()
    {
        
    }

    public void OnClickMenu()
    {
        Debug.Log("On Click sur menu");
        StateMachine.Instance.SetState(StateMachine.STATE.MENU);
    }
}
