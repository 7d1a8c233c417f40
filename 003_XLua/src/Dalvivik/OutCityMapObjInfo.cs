/*
 * Component that gives a scene object a map object type and an optional parent, and reports its
 * name and world position.
 */
using UnityEngine;
namespace Dalvivik
{
    public class OutCityMapObjInfo : MonoBehaviour
    {

        public OutCityMapObjType Type;

        public OutCityMapObjInfo Parent;
        
        public string GetName()
        {
            return this.gameObject.transform.name;
        }

        public string GetPoints()
        {
            Vector3 position = this.gameObject.transform.position;
            // Unlike the editor manager's format, these values are raw, unscaled floats.
            return string.Format("{0};{1};{2}", position.x, position.y, position.z);
        }
    }
}
