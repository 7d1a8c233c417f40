/*
 * Scene component that only holds a camera reference set in the inspector.
 */
using UnityEngine;

namespace Dalvivik
{
    public class DungeonSceneDESC : MonoBehaviour
    {
        public Camera MainCamera;
    }
}
