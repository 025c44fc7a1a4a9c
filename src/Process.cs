/*
 * Base for each screen; StateMachine keeps it active only while state equals the current state.
 */
using UnityEngine;

public class Process : MonoBehaviour
{
    public StateMachine.STATE state;

    private void OnEnable()
    {
        GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
    }

    private void Update()
    {
        
    }
}
