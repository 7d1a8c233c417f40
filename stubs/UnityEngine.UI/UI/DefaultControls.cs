// Stand-in for UnityEngine.UI.DefaultControls (Unity UI package): only the sprite set it is given.
using UnityEngine;

namespace UnityEngine.UI
{
    public static class DefaultControls
    {
        public struct Resources
        {
            public Sprite standard;
            public Sprite background;
            public Sprite inputField;
            public Sprite knob;
            public Sprite checkmark;
            public Sprite dropdown;
            public Sprite mask;
        }
    }
}
