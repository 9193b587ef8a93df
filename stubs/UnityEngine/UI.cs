// Stand-in for UnityEngine.UI and UnityEngine.Events: images, texts, buttons and the events that
// buttons and drag tools fire. Nothing is drawn; the start's `show` command prints their state.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        // Each call is a delegate and, for handlers that take an int, the argument the inspector
        // would store. Delegates whose target is an engine object are pointed at the copy by
        // Instantiate.
        internal readonly List<Delegate> calls = new List<Delegate>();
        internal readonly List<int> arguments = new List<int>();

        public void AddListener(UnityAction call) { calls.Add(call); arguments.Add(0); }

        /// <summary>Wires a handler with a fixed int argument, as Unity's inspector does.</summary>
        public void AddListener(UnityAction<int> call, int argument) { calls.Add(call); arguments.Add(argument); }

        public void Invoke()
        {
            for (int i = 0; i < calls.Count; i++)
            {
                if (calls[i] is UnityAction action) action();
                else ((UnityAction<int>)calls[i])(arguments[i]);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1f;
        public void SetNativeSize() { }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
