// Stand-in for Unity: scenes and plain physics. Nothing detects collisions; the example hands
// contacts in with SendMessage.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SimulationMode { FixedUpdate, Update, Script }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public static class Physics
    {
        public static SimulationMode simulationMode = SimulationMode.FixedUpdate;
    }

    public struct PhysicsScene
    {
        internal Scene scene;
        public bool IsValid() => scene.IsValid();

        // Moves the Rigidbodies of this scene alone.
        public void Simulate(float step)
        {
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                foreach (Rigidbody body in root.GetComponentsInChildren<Rigidbody>()) body.Step(step);
            }
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Impulse ? force / mass : force * Time.fixedDeltaTime / mass;
        }

        internal void Step(float dt)
        {
            transform.position += velocity * dt;
            velocity *= Mathf.Clamp01(1 - drag * dt);
        }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public Vector2 velocity { get; set; }
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public struct ContactPoint
    {
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) => Host.layers.TryGetValue(layerName, out int layer) ? layer : -1;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LocalPhysicsMode { None, Physics2D, Physics3D }

    public struct CreateSceneParameters
    {
        public LocalPhysicsMode localPhysicsMode;
        public CreateSceneParameters(LocalPhysicsMode mode) { localPhysicsMode = mode; }
    }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public bool IsValid() => handle != 0;
        public PhysicsScene GetPhysicsScene() => new PhysicsScene { scene = this };
        public GameObject[] GetRootGameObjects()
        {
            int self = handle;
            return Host.roots.Where(r => r.ownScene.handle == self).ToArray();
        }
    }

    public static class SceneManager
    {
        static Scene active;
        static readonly List<Scene> scenes = new List<Scene>();

        public static Scene GetActiveScene()
        {
            if (!active.IsValid()) active = CreateScene("Main", new CreateSceneParameters());
            return active;
        }

        public static Scene CreateScene(string sceneName, CreateSceneParameters parameters)
        {
            scenes.Add(new Scene { handle = scenes.Count + 1, name = sceneName });
            return scenes[^1];
        }

        // The newest scene of that name.
        public static Scene GetSceneByName(string sceneName) => scenes.LastOrDefault(s => s.name == sceneName);
        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.ownScene = scene;
    }
}
