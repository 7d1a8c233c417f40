// Stand-in for TMPro.TMP_FontAsset (TextMeshPro): an empty font asset.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
    }
}
