// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): the state that the scripts
// read and write; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// In this stub, lowering maxValue leaves a larger value unclamped; Unity's Slider clamps
        /// the value again.
        /// </summary>
        public float maxValue = 1;
        float v;
        public float value { get => v; set => v = Mathf.Clamp(value, 0, maxValue); }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class ScrollRect : Behaviour
    {
        public bool inertia = true;
        public Vector2 velocity;
    }
}
