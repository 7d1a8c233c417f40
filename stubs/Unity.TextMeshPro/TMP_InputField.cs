// Stand-in for TMPro.TMP_InputField (TextMeshPro): the type and its event types, which the Lua type list names.
using System;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class TextSelectionEvent : UnityEvent<string, int, int>
        {
        }
    }
}
