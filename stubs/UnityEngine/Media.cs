// Stand-in for Unity: rendering state, particles, sound, canvases, input and screen. It draws and
// plays nothing: sounds print one line each.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source) { name = source.name; colors = new Dictionary<string, Color>(source.colors); }
        public Color color { get => colors.GetValueOrDefault("_Color", Color.white); set => colors["_Color"] = value; }
        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.GetValueOrDefault(property);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public MainModule main => new MainModule { system = this };

        public struct MainModule
        {
            internal ParticleSystem system;
            public Color startColor { get => system.startColor; set => system.startColor = value; }
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        private void OnEnable()
        {
            if (playOnAwake && clip) Play();
        }

        public void Play()
        {
            if (clip) Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "♪ {0} (volume {1:0.##})", clip.name, volume));
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The state of the current frame, set through Host.SetPointer.
    public static class Input
    {
        internal static Touch touch;
        internal static bool mouseDown, mouseUp;
        public static int touchCount { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
        public static Touch GetTouch(int index) => touch;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }
}
