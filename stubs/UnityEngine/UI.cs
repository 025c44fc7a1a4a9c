// Stand-in for Unity: UI components, TextMesh Pro, events and the Visual Scripting members that
// the scripts use. Buttons and sliders are pressed by the example, not by a pointer.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) => listeners.Add(call);

        // A listener that throws is printed, as Unity's console shows it, and the next one runs.
        public void Invoke(T value)
        {
            foreach (Action<T> call in listeners)
            {
                try { call(value); }
                catch (Exception e) { Host.LogException(e); }
            }
        }
    }

    public class UnityEvent : UnityEvent<bool>
    {
        public void AddListener(Action call) => AddListener(_ => call());
        public void Invoke() => Invoke(true);
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float minValue, maxValue = 1f;
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                current = Mathf.Clamp(value, minValue, maxValue);
                onValueChanged.Invoke(current);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text;
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value;
    }
}

namespace Unity.VisualScripting
{
    public class WaitForNextFrameUnit { }

    public static class ComponentHolderProtocol
    {
        public static T AddComponent<T>(this UnityEngine.Object holder) where T : Component
        {
            return (holder as GameObject ?? ((Component)holder).gameObject).AddComponent<T>();
        }
    }
}
