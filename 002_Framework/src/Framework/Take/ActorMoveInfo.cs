/*
 * Holds a move point with a weight and a flag marking it valid.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Framework.Take
{
    public class ActorMoveInfo
    {
        public float Weight;
        public MovePointInfo MoveInfo;
        public bool Valid;
    }
}
