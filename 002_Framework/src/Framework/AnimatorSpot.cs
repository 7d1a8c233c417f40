/*
 * Lists spot transforms on an animated object for morph setup to record.
 */
using UnityEngine;

namespace Framework {
    [RequireComponent (typeof (Animator))]
    public class AnimatorSpot : MonoBehaviour {
        public const string SPOTS_NAME = "Spots";
        public Transform[] SpotTransforms;
    }
}
