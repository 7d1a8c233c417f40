/*
 * A serializable record of five public values: an integer faction, horizontal and vertical angles,
 * a distance and a field of view.
 */
using UnityEngine;
using DG.Tweening;
using System;
using XLua;

namespace Dalvivik.BigWorld
{
    [Serializable]
    public class CameraInfo
    {
        public int Faction;
        public float HAngle;
        public float VAngle;
        public float Distance;
        public float FOV;
    }
}
