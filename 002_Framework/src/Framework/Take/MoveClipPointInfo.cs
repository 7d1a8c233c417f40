/*
 * Value-type record pairing a resolved move point with its source actor and transform, plus a
 * world-space offset.
 */
using UnityEngine;

namespace Framework.Take
{
	public struct MoveClipPointInfo
	{
		public Actor Actor;
		public Transform Transforms;
		public MovePointInfo MovePoint;
		public Vector3 RealPositionOffset;

		public Vector3 GetPosition()
		{
			return MovePoint.Position;
		}

		public Quaternion GetRotation()
		{
			return MovePoint.Rotation;
		}
	}
}
