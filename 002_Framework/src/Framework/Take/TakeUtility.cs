/*
 * Geometry helpers for take movement. They give points and tangents on quadratic and cubic Bezier
 * curves, turn editor control points into world positions relative to a source and destination,
 * and apply local offsets to move targets. The class also holds a recursive child lookup, layer
 * assignment, Quaternion and Vector4 conversion, and the integral of 1/scale over a linear scale
 * ramp.
 */
using System;
using UnityEngine;

namespace Framework.Take
{
    public static class TakeUtility
    {
        /// <summary>
        /// Quadratic Bezier with t clamped to [0,1]: (1-t)^2 p0 + 2t(1-t) p1 + t^2 p2. Example:
        /// p0=(0,0,0), p1=(1,2,0), p2=(2,0,0) and t=0.5 give 0.5*(1,2,0) + 0.25*(2,0,0) = (1,1,0).
        /// </summary>
        public static Vector3 GetQuadraticPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            t = Mathf.Clamp01(t);
            float one_minus_t = 1f - t;
            return one_minus_t * one_minus_t * p0 + 2f * t * one_minus_t * p1 + t * t * p2;
        }

        /// <summary>
        /// Tangent of the quadratic curve. At t=0 it is 2(p1-p0), and at t=1 it is 2(p2-p1).
        /// </summary>
        public static Vector3 GetQuadraticFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            return 2f * (1f - t) * (p1 - p0) + 2f * t * (p2 - p1);
        }

        public static Vector3 GetQuadraticeDirection(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            // If all three points coincide, the tangent is zero and normalizing it yields the zero
            // vector.
            return GetQuadraticFirstDerivative(p0, p1, p2, t).normalized;
        }

        public static Vector3 GetCubicPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            // At t=0 the result is p0 and at t=1 it is p3; p1 and p2 only pull the curve between
            // them.
            t = Mathf.Clamp01(t);
            float one_minus_t = 1f - t;
            return one_minus_t * one_minus_t * one_minus_t * p0
                + 3f * one_minus_t * one_minus_t * t * p1
                + 3f * one_minus_t * t * t * p2
                + t * t * t * p3;
        }
        // 考虑到精度问题，放宽比较
        public static bool IsSame(Vector3 a, Vector3 b)
        {
            // Two positions count as the same when their distance is approximately zero. Callers
            // use this to avoid building a look rotation from a zero direction.
            return Mathf.Approximately((a - b).magnitude, 0);
        }

        public static Vector3 GetCubicFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            // Cubic tangent with t clamped: 3(p1-p0) at t=0 and 3(p3-p2) at t=1.
            t = Mathf.Clamp01(t);
            float one_minus_t = 1f - t;
            return
                3f * one_minus_t * one_minus_t * (p1 - p0) +
                6f * one_minus_t * t * (p2 - p1) +
                3f * t * t * (p3 - p2);
        }

        public static Vector3 GetCubicDirection(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            return GetCubicFirstDerivative(p0, p1, p2, p3, t).normalized;
        }


        /// <summary>
        /// 把控制点转换为编辑时的世界坐标系式
        /// </summary>
        /// <param name="ctrl_point">控制点</param>
        /// <param name="source_pos">发起者的位置坐标</param>
        /// <param name="dest_pos">接受者的位置坐标</param>
        /// <returns>世界坐标 </returns>
        public static Vector3 GetControlPoint(MoveCtlPoint ctrl_point, Vector3 source_pos, Vector3 dest_pos)
        {
            Matrix4x4 local_to_world = Matrix4x4.identity;
            Quaternion look_rotation = Quaternion.identity;
            Vector3 pos = ctrl_point.Position;
            // In Source space, the offset lives in a frame at the source that faces the
            // destination. In Destination space, the frame sits at the destination and faces the
            // source. Any other space type keeps the identity matrix, so the position is read as
            // world coordinates. When both ends coincide, the frame keeps an identity rotation.
            if (ctrl_point.SpaceType == EMovePointSpaceType.Source)
            {
                // take_edit时为了让dir不为0
                if (!IsSame(dest_pos, source_pos))
                {
                    look_rotation = Quaternion.LookRotation(dest_pos - source_pos, Vector3.up);
                }
                local_to_world = Matrix4x4.TRS(source_pos, look_rotation, Vector3.one);
            }
            else if (ctrl_point.SpaceType == EMovePointSpaceType.Destination)
            {
                if (!IsSame(source_pos, dest_pos))
                {
                    look_rotation = Quaternion.LookRotation(source_pos - dest_pos, Vector3.up);
                }
                local_to_world = Matrix4x4.TRS(dest_pos, look_rotation, Vector3.one);
            }
            else if (ctrl_point.SpaceType == EMovePointSpaceType.Percentage)
            {
                // 参数需要随着distance改变的,主要用于播放时的改用场景
                float distance = (source_pos - dest_pos).magnitude;
                // Percentage space scales the offset by the source-destination distance, then uses
                // the Source frame. Example: source (0,0,0), destination (0,0,10) and offset
                // (0,0.1,0.5) give a distance of 10 and a scaled offset of (0,1,5). The frame
                // faces +z, so the world point is (0,1,5).
                pos = new Vector3(distance * ctrl_point.Position.x, distance * ctrl_point.Position.y, distance * ctrl_point.Position.z);
                if (!IsSame(dest_pos, source_pos))
                {
                    look_rotation = Quaternion.LookRotation(dest_pos - source_pos, Vector3.up);
                }
                local_to_world = Matrix4x4.TRS(source_pos, look_rotation, Vector3.one);
            }
            Vector3 point = local_to_world.MultiplyPoint3x4(pos);
            return point;
        }

        /// <summary>
        /// Same depth-first, pre-order search as BattleHelper.FindInChild.
        /// </summary>
        public static Transform FindInChild(Transform trans, string name)
        {
            if (trans == null)
            {
                Debug.LogError("trans is null");
                return null;
            }
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (trans.name == name)
            {
                return trans;
            }

            for (int i = 0; i < trans.childCount; ++i)
            {
                var child = FindInChild(trans.GetChild(i), name);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        // 目的点坐标，该函数把目标坐标从trans的局部坐标系中转换到世界坐标系
        public static MovePointInfo ApplyMoveInfoOffset(Transform trans,
            Vector3 position_offset, Vector3 rotation_offset, Vector3 real_pos_offset)
        {
            // position_offset is taken in trans's local space, so its scale applies.
            // real_pos_offset is then added in world space. rotation_offset is Euler degrees
            // applied in the transform's local frame. A null transform logs and returns the
            // default value.
            if (trans == null)
            {
                Debug.LogError("no trans!");
                return default(MovePointInfo);
            }
            return new MovePointInfo
            {
                Position = (trans.localToWorldMatrix.MultiplyPoint3x4(position_offset) + real_pos_offset),
                Rotation = trans.rotation * Quaternion.Euler(rotation_offset)
            };
        }

        public static MovePointInfo ApplyMoveInfoOffset(MoveClipPointInfo p_info,
            Vector3 position_offset, Vector3 rotation_offset, Vector3 real_pos_offset)
        {
            // Without a transform, the stored move point's position, rotation and scale form the
            // frame instead. Otherwise the live transform is used the same way as in the Transform
            // overload.
            if (p_info.Transforms == null)
            {
                var local2world = Matrix4x4.TRS(p_info.MovePoint.Position, p_info.MovePoint.Rotation, p_info.MovePoint.Scale);
                var pos = local2world.MultiplyPoint3x4(position_offset) + real_pos_offset;
                var rot = p_info.MovePoint.Rotation * Quaternion.Euler(rotation_offset);
                var info = new MovePointInfo(pos, rot, Vector3.one);
                return info;
            }
            return new MovePointInfo
            {
                Position = (p_info.Transforms.localToWorldMatrix.MultiplyPoint3x4(position_offset) + real_pos_offset),
                Rotation = p_info.Transforms.rotation * Quaternion.Euler(rotation_offset)
            };
        }

        public static void SetLayerRecursively(GameObject go, int layerNumber)
        {
            // Returns at once if the root already has the layer, leaving its children unchanged in
            // that case. Otherwise every descendant, inactive ones included, is set.
            if (null == go || go.layer == layerNumber)
            {
                return;
            }
            foreach (var trans in go.GetComponentsInChildren<Transform>(true))
            {
                trans.gameObject.layer = layerNumber;
            }
        }

        public static Vector4 QuaternionToVector4(this Quaternion rotation)
        {
            // Components map x, y, z, w one to one, so Vector4ToQuaternion reverses this exactly.
            return new Vector4(rotation.x, rotation.y, rotation.z, rotation.w);
        }

        public static Quaternion Vector4ToQuaternion(this Vector4 vector)
        {
            return new Quaternion(vector.x, vector.y, vector.z, vector.w);
        }

        /// <summary>
        /// Integrates 1/scale over time while scale moves linearly from "from" to "to" across
        /// duration, using (1/k) ln|kt+b&gt; with k=(to-from)/duration and b=from, evaluated from 0
        /// to duration. Example: from 1, to 2 and duration 1 give k=1 and ln 2, about 0.693. Equal
        /// scales give duration/to directly, a zero duration gives 0, and a zero scale at either
        /// end logs and returns duration unchanged.
        /// </summary>
        public static float GetIntegralTime(float from, float to, float duration)
        {
            if (Mathf.Approximately(to, 0) || Mathf.Approximately(from, 0))
            {
                Develop.LogError("you cannot set scale to 0");
                return duration;
            }
            if (Mathf.Approximately(from, to))
            {
                return duration / to;
            }
            if(Mathf.Approximately(duration,0))
            {
                return 0;
            }
            Func<float, float, float, float, float> integeral_calc = (from_s, to_s, d, t) =>
            {
                float k = (to_s - from_s) / duration;
                float b = from_s;
                return 1f / k * Mathf.Log(Mathf.Abs(k * t + b));
            };
            float right = integeral_calc(from, to, duration, duration);
            float left = integeral_calc(from, to, duration, 0);
            return Mathf.Abs(right - left);
        }
    }
}
