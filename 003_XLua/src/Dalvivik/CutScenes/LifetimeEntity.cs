/*
 * Marker component that LifetimeMixerBehaviour adds to each object it spawns, carrying a sync flag
 * and a callback.
 */
using UnityEngine;

namespace Dalvivik.CutScenes
{
    [ExecuteInEditMode]
    public class LifetimeEntity : MonoBehaviour
    {
        [Header("勾选表示同步物体的transform到timeline")]
        public bool SyncTransform;

        public System.Action<LifetimeEntity> playableAction;
    }
}
