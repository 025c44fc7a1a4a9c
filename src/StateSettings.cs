/*
 * Settings screen; its button returns to the main menu.
 */
using UnityEngine;

public class StateSettings : Process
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
