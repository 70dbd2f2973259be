// Stand-in for Unity's UI: texts, buttons and the slider, with the events the scene wires to them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() => calls.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Behaviour
    {
        private float sliderValue;
        public UnityEvent onValueChanged = new UnityEvent();

        // Kept between 0 and 1; a change calls onValueChanged.
        public float value
        {
            get => sliderValue;
            set
            {
                float clamped = Math.Clamp(value, 0f, 1f);
                if (sliderValue != clamped)
                {
                    sliderValue = clamped;
                    onValueChanged.Invoke();
                }
            }
        }
    }
}
