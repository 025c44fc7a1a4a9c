/*
 * Builds a level by instantiating its prefabs under holder objects, then copies the obstacles for
 * path prediction, sets up the win conditions and spawns the first donut. ClearLevel empties the
 * holders and removes the prediction copies; DestroyLogic removes only the logic elements.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public static LevelLoader instance;

    [Header("Holder")]
    [SerializeField] private GameObject wallHolder;
    [SerializeField] private GameObject backgroundHolder;
    [SerializeField] private GameObject logicHolder;
    [SerializeField] private GameObject playerHolder;

    [Header("Debug")]
    [SerializeField] private Level debugLoadLevel;

    private void Awake()
    {
        instance = this;

        if(debugLoadLevel)
        {
            // Loading from Awake needs PhysicsPrediction and GameFlowManager to have set their
            // instances already.
            LoadLevel(debugLoadLevel);//DEBUG purpose only
        }
    }

    public void LoadLevel(Level level)
    {
        Instantiate(level.wall, wallHolder.transform);
        Instantiate(level.background, backgroundHolder.transform);
        Instantiate(level.outerBackground, backgroundHolder.transform);
        Instantiate(level.logicElements, logicHolder.transform);

        // Obstacles are copied after the walls are instantiated, so the prediction includes the
        // new level.
        PhysicsPrediction.instance.copyAllObstacles();
        // SetupCondition runs before spawning because it resets the shot count and destroys
        // existing players, which would undo a donut spawned first.
        GameFlowManager.instance.SetupCondition(level);
        GameFlowManager.instance.GenerateNewPlayer();
    }

    public void ClearLevel()
    {
        for(int i = 0 ; i < wallHolder.transform.childCount ; i++)
        {
            Destroy(wallHolder.transform.GetChild(i).gameObject);
        }

        for(int i = 0 ; i < backgroundHolder.transform.childCount ; i++)
        {
            // The wall holder may be a child of the background holder; it is skipped so only its
            // children go.
            if(backgroundHolder.transform.GetChild(i).gameObject != wallHolder)
            {
                Destroy(backgroundHolder.transform.GetChild(i).gameObject);
            }
        }

        for(int i = 0 ; i < logicHolder.transform.childCount ; i++)
        {
            Destroy(logicHolder.transform.GetChild(i).gameObject);
        }

        //destroy all remaining player
        for(int i = 0; i < playerHolder.transform.childCount; i++)
        {
            Destroy(playerHolder.transform.GetChild(i).gameObject);
        }

        PhysicsPrediction.instance.killAllObstacles();
    }
    
    public void DestroyLogic() {

        for (int i = 0; i < logicHolder.transform.childCount; i++)
        {
            Destroy(logicHolder.transform.GetChild(i).gameObject);
        }
    }
}
