/*
 * Moves a camera along a closed, randomly shaped loop around a fixed focus point, always facing
 * that focus. Init reads the scene camera config and the manager's custom and current poses. It
 * then scatters eight points on an ellipse, with the ellipse centre as a ninth, gives each a
 * tangent, asks BezierCurve for a 2D curve through them, and lays that curve into world space.
 * OnUpdate, run once per frame, walks the camera toward the next curve point and hands the pose to
 * TakeCameraManager through a SnailCameraProcessor. Init must run before OnUpdate, because the
 * per-frame step indexes into pointsOnCurve.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    public class SnailCameraMove
    {
        SceneCameraConfig _config = null;
        CameraInfo _camera_info = default(CameraInfo);
        CameraInfo _origin_info = default(CameraInfo);
        CameraInfo _target_info = default(CameraInfo);
        int _priority;
        Vector3 _axis = Vector3.zero;
        float _deg = 0;
        float _sum_dis = 0;
        /// <summary>
        /// Filled from the config's angular_speed, but the per-frame step uses it as a
        /// straight-line speed in world units per second.
        /// </summary>
        float _mov_speed = 0;
        Vector2 _radius = Vector2.zero;
        float _focus_len = 0;
        SnailCameraProcessor _processor = null;
        bool _hasInitConfig = false;
        Vector2 _pre_random_dir = Vector3.zero;

        /// <summary>
        /// _curIndex is the curve point being approached; _maxIndex is the curve length, used to
        /// wrap the index back to 0.
        /// </summary>
        int _curIndex = 0;
        int _maxIndex;
        float[] _archor;
        /// <summary>
        /// Nine 2D control points: index 0 is the ellipse centre (0,0) and indices 1 to 8 are
        /// random points on the ellipse; crossVector holds the tangent for each index.
        /// </summary>
        Vector2[] drawPoints;
        Vector2[] crossVector;
        public List<Vector3> pointsOnCurve;
        public SnailCameraMove()
        {
            Init();
        }
        public void OnUpdate()
        {
            _ExecuteSnailCameraMove();
        }
        public void Init()
        {
            InitCameraConfig();
            CalculateBezierCurvePoints(ref pointsOnCurve);
            _curIndex = 0;
            // _maxIndex must match the curve length, since the step wraps the index with it.
            _maxIndex = pointsOnCurve.Count;
        }
        void _ExecuteSnailCameraMove()
        {
            // If the manager no longer has this processor as Current, a fresh processor is built
            // from the current poses before moving.
            if (TakeCameraManager.Current != _processor) SetSnailCameraProcessor();
            Vector3 now = pointsOnCurve[_curIndex];
            Vector3 last = _camera_info.Position;
            _sum_dis = Vector3.Distance(last, now);
            // Steps speed × deltaTime along the straight line to the point; speed 10 at deltaTime
            // 0.02 moves 0.2 units.
            Vector3 target = last + (now - last).normalized * Time.deltaTime * _mov_speed;
            // If the step would reach or pass the point, the camera snaps onto it and targets the
            // next point, wrapping to 0 after the last so the loop repeats; with 0.1 units left
            // and a 0.2 step it snaps.
            if (Vector3.Distance(last, target) >= _sum_dis)
            {
                target = now;
                _curIndex = (_curIndex + 1) % _maxIndex;
            }

            Quaternion rot = Quaternion.LookRotation(_config.CameraFocusPosition - target, Vector3.up);

            _camera_info.Position = target;
            _camera_info.Rotation = rot;
            _processor.CameraInfo = _camera_info;
            // When the processor is already Current, SetProcessor changes nothing, so registering
            // every frame only matters after it was replaced.
            TakeCameraManager.SetProcessor(_processor);
        }

        public void InitCameraConfig()
        {
            // Everything here is read from TakeCameraManager, so its config and poses must already
            // be set, for example by SetCamera or SetCameraConfig.
            _config = TakeCameraManager.GetConfig();
            _radius = _config.EllipseRadius;
            _mov_speed = _config.angular_speed;
            _priority = _config.SnailMovePriority;
            _processor = new SnailCameraProcessor(_priority, _camera_info);
            _origin_info = TakeCameraManager.GetCustomInfo();
            _focus_len = Vector3.Magnitude(_origin_info.Position - _config.CameraFocusPosition);
            // The manager's logical pose, without shake, is where the walk starts.
            _camera_info = TakeCameraManager.GetCurrentInfo();
            _target_info = _origin_info;
            _processor = new SnailCameraProcessor(_priority, _camera_info);
            _archor = _config.archor;
            // The arrays are allocated once and reused; entry 0 of drawPoints is reset to the
            // centre on every call.
            if (drawPoints == null)
                drawPoints = new Vector2[9];
            drawPoints[0].x = 0;
            drawPoints[0].y = 0;
            if (crossVector == null)
                crossVector = new Vector2[9];
            TakeCameraManager.SetProcessor(_processor);
        }
        public void SetSnailCameraProcessor()
        {

            // The config is reloaded only when the manager holds a different config object;
            // otherwise only the poses are refreshed.
            if (_config != TakeCameraManager.GetConfig())
            {
                InitCameraConfig();
            }
            _origin_info = TakeCameraManager.GetCustomInfo();
            _focus_len = Vector3.Magnitude(_origin_info.Position - _config.CameraFocusPosition);
            _camera_info = TakeCameraManager.GetCurrentInfo();
            _target_info = _origin_info;
            // A new processor object is needed because SetProcessor may have set the old one's
            // priority to -1, after which it is ignored.
            _processor = new SnailCameraProcessor(_priority, _camera_info);
            TakeCameraManager.SetProcessor(_processor);
        }

        /// <summary>
        /// The first call, with a zero input, picks any unit direction. Later calls rotate the
        /// previous direction about z by a whole 90 to 269 degrees, so each new direction is at
        /// least 90 degrees from the last. The result is also written back to pre_rand_dir.
        /// </summary>
        public Vector2 GetRandomDir(ref Vector2 pre_rand_dir)
        {
            Vector2 rand_dir = Vector2.zero;
            if (pre_rand_dir == Vector2.zero)
            {
                rand_dir = UnityEngine.Random.insideUnitCircle.normalized;
            }
            else
            {
                float angle = UnityEngine.Random.Range(90, 270);
                rand_dir = (Quaternion.AngleAxis(angle, Vector3.forward) * new Vector3(pre_rand_dir.x, pre_rand_dir.y, 0)).normalized;
            }
            pre_rand_dir = rand_dir;
            return rand_dir;
        }
        /// <summary>
        /// Adds a random whole step of 90 to 269 degrees and wraps at 360; from 300, a step of 120
        /// gives 420 % 360 = 60.
        /// </summary>
        public float GenRandomAngle(float preAngle)
        {
            float angle = UnityEngine.Random.Range(90, 270);
            float nextAngle = (preAngle + angle) % 360;
            return nextAngle;
        }
        /// <summary>
        /// Fills entries 1 to 8 with points (radius.x·cos, radius.y·sin), each at an angle 90 to
        /// 269 degrees past the previous one; entry 0 is untouched, and the array needs at least
        /// nine entries.
        /// </summary>
        public void GenNewTargetPoints(ref Vector2[] drawPoint)
        {

            int pointCount = 8;

            float rand_deg = UnityEngine.Random.Range(0, 360);
            for (int i = 0; i < pointCount; i++)
            {
                int j = i + 1;
                rand_deg = GenRandomAngle(rand_deg);
                float x = _radius.x * Mathf.Cos(Mathf.Deg2Rad * rand_deg);
                float y = _radius.y * Mathf.Sin(Mathf.Deg2Rad * rand_deg);
                drawPoint[j].x = x;
                drawPoint[j].y = y;
            }
        }



        // ellipse f(x,y) = x^2/a^2 + y^2/b^2 - 1 = 0
        public void CalculateTangentOnEllipse(Vector2 radius, ref Vector2 point, ref Vector2 outVector, bool lefthand = true)
        {
            // Writes the unit tangent at a point on the ellipse: counterclockwise when lefthand is
            // true, clockwise otherwise. On the ellipse, y here equals point.y².
            float a = radius.x;
            float b = radius.y;
            float y = Mathf.Pow(b, 2) - Mathf.Pow((b * point.x / a), 2);
            float k = 1;
            if (y != 0)
            {
                // k is the slope −(b²/a²)·x/point.y; dividing by √y gives |point.y|, and the sign
                // flip for point.y > 0 restores the sign. For a = 2, b = 1 at (0,1), k = 0 and the
                // vector ends as (−1,0), leftward across the top, which is counterclockwise.
                k = Mathf.Pow(b / a, 2) * point.x * Mathf.Pow(y, -0.5f);
                if (point.y > 0) k = k * -1f;
                outVector.x = 1;
                outVector.y = k;
                if (point.y > 0) outVector = outVector * -1f;
                outVector = outVector / outVector.magnitude;
                if (!lefthand)
                {
                    outVector = outVector * -1f;
                }
            }
            else
            {
                // At (±a, 0) the tangent is vertical, so it is set directly: counterclockwise runs
                // up at x = a and down at x = −a.
                if (lefthand)
                {
                    if (point.x > 0)
                    {
                        outVector.x = 0;
                        outVector.y = 1;
                    }
                    else
                    {
                        outVector.x = 0;
                        outVector.y = -1;
                    }
                }
                else
                {
                    if (point.x < 0)
                    {
                        outVector.x = 0;
                        outVector.y = 1;
                    }
                    else
                    {
                        outVector.x = 0;
                        outVector.y = -1;
                    }
                }


            }

        }

        /// <summary>
        /// Rebuilds pointsOnCurve from scratch and uses _archor, _radius, _origin_info and _config,
        /// so InitCameraConfig must run first.
        /// </summary>
        public void CalculateBezierCurvePoints(ref List<Vector3> curvepoints)
        {
            float[] archor = _archor;
            if (curvepoints == null) { curvepoints = new List<Vector3>(); }
            curvepoints.Clear();
            GenNewTargetPoints(ref drawPoints);
            int pointCount = 8;
            if (crossVector == null)
            {
                crossVector = new Vector2[pointCount + 1];
            }
            for (int i = 0; i < pointCount; i++)
            {
                int j = i + 1;
                CalculateTangentOnEllipse(_radius, ref drawPoints[j], ref crossVector[j], true);
            }

            Vector3 cross2 = crossVector[1];
            Vector3 cross3 = crossVector[2];
            // The centre point has no ellipse tangent, so it takes the direction of the chord from
            // point 1 to point 8.
            Vector3 cross4 = (Vector3)(drawPoints[pointCount] - drawPoints[1]).normalized;
            // The chord is reversed unless its turn into tangent 1 has the same sign as the turn
            // from tangent 1 to tangent 2 (z of the 2D cross products).
            Vector3 cross1 = Vector3.Cross(cross4, cross2).z * Vector3.Cross(cross2, cross3).z > 0 ? cross4 : -1 * cross4;
            crossVector[0] = cross1;
            int size = drawPoints.Length;
            // Debug lines last 1000 seconds: yellow joins the control points in order, green shows
            // each tangent, and red below traces the produced curve.
            for (int i = 0; i < size; i++)
            {
                var point = (Vector3)drawPoints[i];
                int temp = (i + 1) % size;

                var point2 = (Vector3)drawPoints[temp];
                Debug.DrawLine(point, point2, Color.yellow, 1000);
                Debug.DrawLine(point, point + new Vector3(crossVector[i].x, crossVector[i].y, 0), Color.green, 1000);
            }
            List<Vector2> output = null;
            BezierCurve.CreateCurve2D(ref drawPoints, ref crossVector, out output, ref archor);
            int length_outpute = output.Count;
            for (int i = 0; i < length_outpute; i++)
            {
                Vector2 _temp = output[(i + 1) % length_outpute];

                Debug.DrawLine(output[i], _temp, Color.red, 1000);
            }
            // Pushes the 2D loop out from the focus along the focus-to-origin axis; with distance
            // 10 and radius.x 6 the offset is 8 units.
            Vector3 origin = _origin_info.Position - _config.CameraFocusPosition;
            float distance = Vector3.Magnitude(origin);
            // The offset is real only while the focus-to-origin distance is at least radius.x.
            float offset = Mathf.Sqrt(distance * distance - _radius.x * _radius.x);
            Vector3 offset_vec = origin.normalized * offset;
            foreach (var v in output)
            {
                Vector2 temp = v;
                // Rotating by the original camera's rotation maps the curve's x and y onto that
                // camera's right and up axes.
                Vector3 point = _origin_info.Rotation * new Vector3(temp.x, temp.y, 0);
                Vector3 realPoint = _config.CameraFocusPosition + offset_vec + point;
                curvepoints.Add(realPoint);
            }
            output.Clear();
        }

    }
}
