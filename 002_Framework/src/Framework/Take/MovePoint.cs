/*
 * Describes points that a mover travels between. A MovePoint yields a position and rotation from
 * either a live Transform or a fixed MovePointInfo, adjusted by local and world offsets. PathInfo
 * pairs a begin point with an end point and can let a locator rewrite the destination.
 */
using Framework;
using UnityEngine;

namespace Framework.Take
{
    public abstract class MovePoint : IMovePoint
    {
        /// <summary>
        /// Offset in the point's local space, so rotation and scale apply to it; RealPositionOffset
        /// is added afterwards in world space, unchanged.
        /// </summary>
        public Vector3 PositionOffset;
        public Quaternion RotationOffset;
        public Vector3 RealPositionOffset;

        public abstract MovePointInfo GetPoint();
    }

    public class TransformPoint : MovePoint
    {
        public Transform Transform;

        public TransformPoint(Transform trans)
        {
            Transform = trans;
        }
        public override MovePointInfo GetPoint()
        {
            if (Transform == null)
            {
                // A destroyed or unset transform yields a default point instead of throwing.
                return default(MovePointInfo);
            }

            Vector3 position = Transform.TransformPoint(PositionOffset)+RealPositionOffset;
            Quaternion rotation = Transform.rotation * RotationOffset;

            return new MovePointInfo() { Position = position, Rotation = rotation };
        }
    }

    public class NormalPoint : MovePoint
    {
        public MovePointInfo MovePoint;

        public NormalPoint(MovePointInfo info)
        {
            MovePoint = info;
        }

        public override MovePointInfo GetPoint()
        {
            // Example: position (1,0,0), identity rotation, scale 2, PositionOffset (1,0,0) and
            // RealPositionOffset (0,1,0) give (3,1,0).
            Matrix4x4 mat = Matrix4x4.TRS(MovePoint.Position, MovePoint.Rotation, MovePoint.Scale);

            Vector3 position = mat.MultiplyPoint(PositionOffset)+RealPositionOffset;
            Quaternion rotation = MovePoint.Rotation * RotationOffset;

            return new MovePointInfo() { Position = position, Rotation = rotation };
        }
    }

    public struct PathInfo
    {
        /// <summary>
        /// 起始点
        /// </summary>
        public IMovePoint Begin;

        /// <summary>
        /// 目标点
        /// </summary>
        public IMovePoint End;

        public Transform Entity;

        /// <summary>
        /// 可以修改目标点偏移
        /// </summary>
        public IMovePointLocator Locator;

        public MovePointInfo GetSourceMovePoint()
        {
            return Begin.GetPoint();
        }

        public MovePointInfo GetDestinationMovePoint()
        {
            MovePointInfo point = End.GetPoint();
            if(Locator != null)
            {
                // The locator receives the begin point and the raw end point. Begin is evaluated
                // again here, so it has to be set whenever a locator is.
                point = Locator.GetDestination(Begin.GetPoint(),point);
                return point;
            }
            return point;
        }
    }
}
