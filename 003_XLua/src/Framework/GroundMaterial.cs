/*
 * Tags ground objects with the Wwise State that the footstep ground probe sets.
 */
using UnityEngine;

namespace Framework
{
    public class GroundMaterial : MonoBehaviour
    {
        public AK.Wwise.State groundMaterial;

    }
}
