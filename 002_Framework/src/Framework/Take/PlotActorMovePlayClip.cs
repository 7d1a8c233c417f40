/*
 * Moves a game object from StartPoint to EndPoint over the clip's Length along a line, a quadratic
 * curve or a cubic curve, optionally reshaping time with a speed curve. The object moved is an
 * effect spawned from the clip's Asset, or the track's actor when there is no asset. Overriding
 * Actor makes the rest of the take see that object. Each update sets position and facing from the
 * path, then lets the Direction setting replace the rotation, and advances the spawned effect to
 * PlayTime.
 */
using UnityEngine;

namespace Framework.Take
{
    public class PlotActorMovePlayClip : TakePlayClip
    {
        private GameObject _entity;

        private EffectController _effect_controller;

        private MovePointInfo _original_move_info;

        public PlotActorMovePlayClip(TakePlay take_play, TakePlayTrack track, BaseClipData data) : base(take_play, track, data)
        {
        }

        protected PlotActorMoveClipData _data => (PlotActorMoveClipData)ClipData;

        public override float Length => _data.Length;

        /// <summary>
        /// base.Actor still reaches the track's actor, which OnEnter uses when no Asset is set.
        /// </summary>
        public override GameObject Actor => _entity;

        public override void OnEnter()
        {
            base.OnEnter();

            if (_data.Asset != null)
            {
                _effect_controller = new EffectController();
                // The effect goes under the black-screen root when ForBalckScreen is set,
                // otherwise under the normal effect root.
                _entity = _effect_controller.InitEffect(_data.Asset, _data.ForBalckScreen ? TakePlay.Black_Screen_Effect_Root : TakePlay.Effect_Root).gameObject;
            }
            else
            {
                _entity = base.Actor;
            }

            // The start rotation is captured only here. When BeginWithCurrent is off,
            // HoldOrigin and LerpBetween use the authored StartRotation.
            if (_data.BeginWithCurrent)
            {
                _original_move_info = new MovePointInfo()
                {
                    Position = _entity.transform.position,
                    Rotation = _entity.transform.rotation
                };
            }
            else
            {
                _original_move_info = new MovePointInfo()
                {
                    Position = _data.StartPoint,
                    Rotation = Quaternion.Euler(_data.StartRotation)
                };
            }
        }

        protected override void OnUpdate()
        {
            // Also skips base.OnUpdate when there is nothing to move.
            if (_entity == null)
            {
                return;
            }

            base.OnUpdate();

            // With a Length of zero, the division below yields infinity or NaN. Every evaluation
            // then uses 1 instead, so the object lands on EndPoint.
            bool is_zero_length = Mathf.Approximately(Length, 0f);

            float time_ratio = PlayTime / Length;

            // The speed curve remaps linear progress only when it has at least two keys. With
            // PlayTime 1 and Length 4, the ratio 0.25 is replaced by the curve's value at 0.25 and
            // then clamped to 0 to 1.
            if (_data.ControlPointData.SpeedCurve.keys != null && _data.ControlPointData.SpeedCurve.keys.Length > 1)
            {
                time_ratio = _data.ControlPointData.SpeedCurve.Evaluate(time_ratio);
            }

            time_ratio = Mathf.Clamp01(time_ratio);

            switch (_data.ControlPointData.MoveType)
            {
                case EMoveType.Linear:
                    _entity.transform.position = Vector3.Lerp(_data.StartPoint, _data.EndPoint, is_zero_length ? 1 : time_ratio);
                    Vector3 dis_vector = _data.EndPoint - _data.StartPoint;
                    // Facing is set only for a segment of non-zero length, since a zero forward
                    // vector cannot define a rotation.
                    if (!Mathf.Approximately(0, dis_vector.magnitude))
                    {
                        _entity.transform.forward = _data.EndPoint - _data.StartPoint;
                    }
                    break;
                case EMoveType.Quadratic:
                    // Stored control data is turned into a world control point relative to both
                    // end points by TakeUtility.GetControlPoint.
                    Vector3 ctrl0 = TakeUtility.GetControlPoint(_data.ControlPointData.CtrlPoint0, _data.StartPoint, _data.EndPoint);
                    _entity.transform.position = TakeUtility.GetQuadraticPoint(_data.StartPoint, ctrl0, _data.EndPoint, is_zero_length ? 1 : time_ratio);
                    // Curved moves face along the curve's tangent, taken at the same ratio used
                    // for the position.
                    _entity.transform.forward = TakeUtility.GetQuadraticeDirection(_data.StartPoint, ctrl0, _data.EndPoint, is_zero_length ? 1 : time_ratio).normalized;
                    break;
                case EMoveType.Cubic:
                    Vector3 ctrl0_cubic = TakeUtility.GetControlPoint(_data.ControlPointData.CtrlPoint0, _data.StartPoint, _data.EndPoint);
                    Vector3 ctrl1 = TakeUtility.GetControlPoint(_data.ControlPointData.CtrlPoint1, _data.StartPoint, _data.EndPoint);
                    _entity.transform.position = TakeUtility.GetCubicPoint(_data.StartPoint, ctrl0_cubic, ctrl1, _data.EndPoint, is_zero_length ? 1 : time_ratio);
                    _entity.transform.forward = TakeUtility.GetCubicDirection(_data.StartPoint, ctrl0_cubic, ctrl1, _data.EndPoint, is_zero_length ? 1 : time_ratio).normalized;
                    break;
            }

            // HoldOrigin and LerpBetween override the facing set above; any other Direction keeps
            // the facing taken from the path.
            if (_data.Direction == MoveDirection.HoldOrigin)
            {
                _entity.transform.rotation = _original_move_info.Rotation;
            }
            else if (_data.Direction == MoveDirection.LerpBetween)
            {
                // Rotation slerps from the start rotation captured on entry to EndRotation, over
                // the same remapped ratio as the position.
                _entity.transform.rotation = Quaternion.Slerp(_original_move_info.Rotation, Quaternion.Euler(_data.EndRotation), is_zero_length ? 1 : time_ratio);
            }

            if (_effect_controller != null)
            {
                // The effect is simulated to PlayTime, so it follows the clip's clock rather than
                // running on its own.
                _effect_controller.Simulate(PlayTime);
            }
        }

        public override void OnExit()
        {
            base.OnExit();

            if (_effect_controller != null)
            {
                _effect_controller.Stop();
            }
        }

        /// <summary>
        /// Does nothing when the object being moved is the track's actor rather than a spawned
        /// effect.
        /// </summary>
        public void SetEffectLayer(int layer)
        {
            if (_effect_controller != null)
            {
                _effect_controller.SetEffectLayer(layer);
            }
        }

        public void ResetEffectLayer()
        {
            if (_effect_controller != null)
            {
                _effect_controller.ResetEffectLayer();
            }
        }
    }
}
