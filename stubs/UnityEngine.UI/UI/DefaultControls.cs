// Stand-in for UnityEngine.UI.DefaultControls (Unity UI package): the type and its Resources struct, which the Lua type list names.
namespace UnityEngine.UI
{
    public static class DefaultControls
    {
        public struct Resources
        {
        }
    }
}
