/*
 * Serialized per-clip spawn settings that LifetimeMixerBehaviour reads. It has no callbacks of its
 * own.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

namespace Dalvivik.CutScenes
{
    [Serializable]
    public class LifetimePlayableBehaviour : PlayableBehaviour
    {
        [Header("要创建的Prefab,直接从工程拖Prefab就可以了")]
        public GameObject prefab;
        [Header("创建后的坐标")]
        public Vector3 position;
        [Header("创建后的朝向")]
        public Vector3 rotation;
        [Header("创建后的缩放")]
        public Vector3 scale = Vector3.one;

        [Header("是否Add Animator到物体上")]
        public bool AddAnimator = false;

    }
}
