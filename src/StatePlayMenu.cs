/*
 * Play menu screen; its buttons go back to the main menu or on to level selection.
 */
using UnityEngine;

public class StatePlayMenu : Process
{
    void Start()
    {
        
    }

    public void OnClickMenu()
    {
        Debug.Log("On Click sur menu");
        StateMachine.Instance.SetState(StateMachine.STATE.MENU);
    }

    public void OnClickLVLSelection()
    {
        Debug.Log("On Click sur menu");
        StateMachine.Instance.SetState(StateMachine.STATE.LVL_SELECTION);
    }
}
