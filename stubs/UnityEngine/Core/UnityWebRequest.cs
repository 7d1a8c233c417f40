// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity engine). Nothing calls it: Deploy.cs and
// XLuaExtensions.cs hold only `using UnityEngine.Networking;`, and a namespace exists only if a type is
// declared in it, so the bare type stays to let that using compile.
namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
    }
}
