/*
 * Predicts a launch path by running a copy of the donut in a separate physics scene and drawing
 * the sampled positions with a LineRenderer. Automatic simulation is turned off, so the main scene
 * advances only through FixedUpdate, using the same step the prediction uses. copyAllObstacles
 * places invisible copies of the wall and logic objects in the prediction scene, and
 * killAllObstacles removes them. predict spawns a dummy, applies the impulse, samples
 * maxIterations steps, then destroys the dummy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class PhysicsPrediction : MonoBehaviour
{
    [Header("Simulation")]
    public GameObject wallHolder; 
    public GameObject logicHolder;
    public int maxIterations;

    [SerializeField] private GameObject donutDummy;

    public static PhysicsPrediction instance;
    /// <summary>
    /// Holds the copies placed in the prediction scene, so killAllObstacles can destroy them and
    /// empty the list.
    /// </summary>
    List<GameObject> dummyObstacles = new List<GameObject>();

    private UnityEngine.SceneManagement.Scene currentScene;
    private UnityEngine.SceneManagement.Scene predictionScene;
    private UnityEngine.PhysicsScene currentPhysicsScene;
    private UnityEngine.PhysicsScene predictionPhysicsScene;

    [Header("Visualisation")]
    [SerializeField] private float zOffset;
    [SerializeField] private float simulationStepFactor;
    [SerializeField] private float predictionLineLenght;
    
    private LineRenderer lineRenderer;
    private GameObject dummy;
    private GameObject dummyDebug;

    private void Awake()
    {
        instance = this;

        //Dès que la scene est charger elle set la physics scene de cette scene a la physics scene que l'on souhaite 
        Physics.simulationMode = SimulationMode.Script;//No auto simulation
        // Because simulation mode is Script, the main scene moves only through the Simulate call
        // in FixedUpdate.
        currentScene = SceneManager.GetActiveScene();
        currentPhysicsScene = currentScene.GetPhysicsScene();

        // LocalPhysicsMode.Physics3D gives the new scene its own 3D physics world, so its objects
        // never collide with those in the main scene.
        CreateSceneParameters sceneParam = new CreateSceneParameters(LocalPhysicsMode.Physics3D);
        predictionScene = SceneManager.CreateScene("Prediction", sceneParam);
        predictionPhysicsScene = predictionScene.GetPhysicsScene();

        lineRenderer = GetComponent<LineRenderer>();
    }

    
    private void FixedUpdate()
    {
        // With fixedDeltaTime 0.02 and simulationStepFactor 2, each FixedUpdate advances 0.01 s of
        // physics, so a larger factor slows the game down.
        if(currentPhysicsScene.IsValid())
        {
            currentPhysicsScene.Simulate(Time.fixedDeltaTime / simulationStepFactor); //step de chaque physics frame réellement utilisé par chaque objet
        }
    }

    public void copyAllObstacles()
    {
        foreach(Transform t in wallHolder.transform)
        {
            // Only the holder's direct children are visited: Instantiate copies each one with its
            // own children, so nested objects are copied once.
            if (t.gameObject.GetComponent<Collider>() != null || t.name != wallHolder.name)
            {
                GameObject dummy = Instantiate(t.gameObject, t.position, t.rotation);

                // Renderers are turned off so the copies stay invisible while their colliders
                // still take part in the simulation.
                foreach (UnityEngine.Renderer r in dummy.GetComponentsInChildren<UnityEngine.Renderer>())
                {
                    r.enabled = false;
                }
                // Instantiate puts the copy in the active scene, so it must be moved to leave the
                // main physics world.
                SceneManager.MoveGameObjectToScene(dummy, predictionScene);
                dummyObstacles.Add(dummy);
            }
        }

        //Copy logics
        foreach (Transform t in logicHolder.transform)
        {
            // The logic objects are copied the same way as the walls and go into the same list.
            if (t.gameObject.GetComponent<Collider>() != null || t.name != logicHolder.name)
            {
                GameObject dummy = Instantiate(t.gameObject, t.position, t.rotation);

                foreach (UnityEngine.Renderer r in dummy.GetComponentsInChildren<UnityEngine.Renderer>())
                {
                    r.enabled = false;
                }
                SceneManager.MoveGameObjectToScene(dummy, predictionScene);
                dummyObstacles.Add(dummy);
            }
        }
    }

    public void killAllObstacles()
    {
        foreach(GameObject o in dummyObstacles)
        {
            Destroy(o.gameObject);
        }
        dummyObstacles.Clear();
    }

    public void predict(GameObject subject, Vector3 currentPosition, Vector3 force)
    {
        if (currentPhysicsScene.IsValid() && predictionPhysicsScene.IsValid())//On est bien dans la scene principale
        {
            if (!lineRenderer.enabled)
            {
                lineRenderer.enabled = true;
            }

            // The dummy is destroyed at the end of each prediction, so a new one is spawned at
            // half the prefab's lossyScale.
            if (dummy == null) 
            {
                dummy = Instantiate(donutDummy, subject.transform.position, subject.transform.rotation);
                dummy.transform.localScale = donutDummy.transform.lossyScale / 2;
                SceneManager.MoveGameObjectToScene(dummy, predictionScene);
            }

            if(dummy.TryGetComponent<DonutBehaviour>(out DonutBehaviour dummyDonut))
            {
                Destroy(dummyDonut); //Remove the script from dummy
            }

            dummy.transform.position = currentPosition;
            // The impulse is applied once, and the Simulate calls below carry the dummy forward
            // from it.
            dummy.GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse); //Add force to dummy

            //information in line renderer
            lineRenderer.positionCount = 0;
            lineRenderer.positionCount = maxIterations;

            // Each iteration uses the same step as FixedUpdate and records the dummy's position
            // shifted by zOffset on z.
            for (int i = 0; i < maxIterations; i++)
            {
                predictionPhysicsScene.Simulate(Time.fixedDeltaTime / simulationStepFactor);
                lineRenderer.SetPosition(i, dummy.transform.position + new Vector3(0, 0, zOffset));
            }

            // The first point is replaced with the subject's own position so the line starts at
            // the donut, not one step ahead.
            lineRenderer.SetPosition(0, subject.transform.position + new Vector3(0, 0, zOffset));
            // Destroying the dummy means the next prediction starts from a fresh body with no
            // leftover velocity.
            Destroy(dummy);
        }
    }

    public void HideLineRenderer()
    {
        lineRenderer.enabled = false;
    }

    private void OnDestroy()
    {
        // The copies are destroyed together with this object.
        killAllObstacles();
    }
}
