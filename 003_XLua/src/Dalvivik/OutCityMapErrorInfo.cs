/*
 * Data record tying a point string, id, name and type to a scene object.
 */
using UnityEngine;
namespace Dalvivik
{
    public class OutCityＭapErrorPointInfo
    {
        public string Name;
        public int UID;
        public string Point;
        public GameObject TargetOjbect;
        public string TypeName;
    }
}
