// Stand-in for UnityEngine.UI.InputField (Unity UI package): the type and its nested types, which the Lua type list names.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType
        {
        }

        public enum InputType
        {
        }

        public enum CharacterValidation
        {
        }

        public enum LineType
        {
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }
    }
}
