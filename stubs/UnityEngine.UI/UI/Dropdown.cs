// Stand-in for UnityEngine.UI.Dropdown (Unity UI package): the type and its nested types, which the Lua type list names.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
        }

        [Serializable]
        public class OptionDataList
        {
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int>
        {
        }
    }
}
