using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// Holds one clip of a CommonTrackData as a ScriptableObject, so clips of any type can be
    /// stored in one array.
    /// </summary>
    public class BaseClipDataProxy : ScriptableObject
    {
        public BaseClipData Data;
    }
}
