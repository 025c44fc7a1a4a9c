/*
 * Start screen; its button moves the state machine to the main menu.
 */
using UnityEngine;

public class StateInit : Process
{
    void Start()
    {
        
    }

    public void OnClickStart()
    {
        Debug.Log("On Click sur Start");
        StateMachine.Instance.SetState(StateMachine.STATE.MENU);
    }

}
