// Stand-in for UnityEngine.UI.Slider (Unity UI package): the type and its nested types, which the Lua type list names.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public enum Direction
        {
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }
    }
}
