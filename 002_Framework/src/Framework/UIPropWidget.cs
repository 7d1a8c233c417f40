/*
 * Draws a five-sided radar chart as a UI graphic. Five outer vertices lie on a regular pentagon of
 * radius 122 around a centre vertex, each scaled by a value from 0 to 100. SetPropList turns the
 * values into target vertices and either applies them at once or starts an animation. Update then
 * moves the drawn vertices toward the targets each frame, and OnPopulateMesh builds a triangle fan
 * from them. Awake must run first, because it fills the vertex lists and replaces MaxPropVector
 * with the pentagon.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Framework
{
public class UIPropWidget : MaskableGraphic
{
    private enum AnimationStatus
    {
        Not_Start,
        Animating,
        Finish
    }

    public enum AnimationType
    {
        None,
        Zero_To,
        Current_To,
        Zero_To_Average
    }

    /// <summary>
    /// Zero_To_Average steps each vertex per frame. Every other type, None included, uses the timed
    /// 0.7 s interpolation in Update.
    /// </summary>
    private AnimationType _animation_type = AnimationType.Zero_To;

    /// <summary>
    /// Targets for each vertex. _current_list holds what is drawn, and _last_list holds the targets
    /// of the last completed change, which is where Current_To starts.
    /// </summary>
    private List<Vector2> _prop_list = new List<Vector2>();
    private List<Vector2> _current_list = new List<Vector2>();
    private List<Vector2> _last_list = new List<Vector2>();

    [FormerlySerializedAs("_testProp")]
    public List<int> TestProp;

    [FormerlySerializedAs("_maxPropVector")]
    public List<Vector2> MaxPropVector = new List<Vector2>();

    [FormerlySerializedAs("_withAnimation")]
    public bool WithAnimation = true;

    /// <summary>
    /// Five outer points plus the centre at index 5.
    /// </summary>
    private const int _VERTEX_SIZE = 6;
    private const float _ANIMATION_TIME = 0.7f;
    private const float _MAX_PROP_VALUE = 100f;

    private float _start_time;
    private float _rate = 1f;
    private float _radius = 122f;


    private float _cos18;
    private float _sin18;
    private float _cos36;
    private float _sin36;

    private Vector2 _vec5;
    private Vector2 _vec1;
    private Vector2 _vec2;
    private Vector2 _vec3;
    private Vector2 _vec4;
    private Vector2 _vec6;

    private bool _is_start_animation = false;
    private bool _is_animation_finish = false;
    private bool _is_set_value = false;

    private float _delta;
    private bool[] _zero_average_finish;

    protected override void Awake()
    {
        _is_start_animation = false;
        _is_animation_finish = false;
        _is_set_value = false;

        for (int i = 0; i < _VERTEX_SIZE; ++i)
        {
            _prop_list.Add(Vector2.zero);
            _current_list.Add(Vector2.zero);
            _last_list.Add(Vector2.zero);
        }

        // a2 is 36 degrees and a1 is 18 degrees. The five directions below therefore sit 72
        // degrees apart: at 90 degrees, 18, -54, -126 and 162.
        float a2 = Mathf.PI / 5;
        float a1 = a2 / 2;
        _cos18 = Mathf.Cos(a1);
        _sin18 = Mathf.Sin(a1);
        _cos36 = Mathf.Cos(a2);
        _sin36 = Mathf.Sin(a2);

        _vec6 = Vector2.zero;
        // With radius 122 these evaluate to about (-71.7, -98.7), (71.7, -98.7), (116.0, 37.7),
        // (0, 122) and (-116.0, 37.7).
        _vec1 = new Vector2(-_radius * _sin36 * _rate, -_radius * _cos36 * _rate);
        _vec2 = new Vector2(_radius * _sin36 * _rate, -_radius * _cos36 * _rate);
        _vec3 = new Vector3(_radius * _cos18 * _rate, _radius * _sin18 * _rate);
        _vec4 = new Vector3(0, _radius * _rate);
        _vec5 = new Vector3(-_radius * _cos18 * _rate, _radius * _sin18 * _rate);

        // Any serialized MaxPropVector is replaced here; index 5 is the centre at zero.
        MaxPropVector.Clear();
        MaxPropVector.Add(_vec1);
        MaxPropVector.Add(_vec2);
        MaxPropVector.Add(_vec3);
        MaxPropVector.Add(_vec4);
        MaxPropVector.Add(_vec5);
        MaxPropVector.Add(_vec6);
    }

    public void Show(List<float> list, bool animation, AnimationType type = AnimationType.Zero_To)
    {
        _animation_type = type;
        // Always passes true, so Show animates whatever its animation argument is.
        SetPropList(list, true);
    }

    public void SetPropList(List<float> list, bool with_animation = false)
    {
        // The list is empty until Awake fills it, so calls made before Awake do nothing.
        if (_prop_list == null || _prop_list.Count <= 0)
        {
            return;
        }

        // The list needs at least five entries; the centre target at index 5 is never written and
        // stays zero. For example, list[3] = 50 gives (0, 61).
        _prop_list[0] = (MaxPropVector[0] - Vector2.zero) * list[0] / _MAX_PROP_VALUE;
        _prop_list[1] = (MaxPropVector[1] - Vector2.zero) * list[1] / _MAX_PROP_VALUE;
        _prop_list[2] = (MaxPropVector[2] - Vector2.zero) * list[2] / _MAX_PROP_VALUE;
        _prop_list[3] = (MaxPropVector[3] - Vector2.zero) * list[3] / _MAX_PROP_VALUE;
        _prop_list[4] = (MaxPropVector[4] - Vector2.zero) * list[4] / _MAX_PROP_VALUE;

        _is_set_value = true;
        if (with_animation)
        {
            PlayAnimation();
        }
        else
        {
            // Without animation the drawn vertices jump to the targets, which also become the
            // start point for a later Current_To.
            for (int i = 0; i < _VERTEX_SIZE; ++i)
            {
                _current_list[i] = _prop_list[i];
                SetVerticesDirty();
            }
            _SaveLastData();
        }
    }

    public void PlayAnimation()
    {
        _is_animation_finish = false;
        _is_start_animation = true;
        // The timed types measure elapsed time from this moment.
        _start_time = Time.time;

        if (_animation_type == AnimationType.Zero_To_Average)
        {
            // Every vertex restarts from the centre.
            _zero_average_finish = new bool[_VERTEX_SIZE];
            for (int i = 0; i < _VERTEX_SIZE; i++)
            {
                _current_list[i] = Vector2.zero;
                _zero_average_finish[i] = false;
            }
        }
    }

    private bool _IsZeroAverageFinish()
    {
        for (int i = 0; i < _VERTEX_SIZE; i++)
        {
            if (!_zero_average_finish[i])
            {
                return false;
            }
        }
        return true;
    }


    void Update()
    {
        // Nothing happens until values are set and an animation is running and unfinished.
        if (_is_animation_finish || !_is_set_value || !_is_start_animation)
        {
            return;
        }

        if (_animation_type == AnimationType.Zero_To_Average)
        {
            for (int i = 0; i < _VERTEX_SIZE; ++i)
            {
                // Each frame adds 2% of the vertex's full-length vector. For a value of 50 on a
                // 122-unit axis, the target is 61 units out, and 2.44 units per frame gets within
                // 5 units after 23 frames.
                _current_list[i] = _current_list[i] + MaxPropVector[i] * 0.02f;
                // Within 5 units the vertex snaps and is marked done. A zero target, including the
                // centre vertex, is reached on the first frame.
                if (Vector2.Distance(_current_list[i], _prop_list[i]) < 5)
                {
                    _current_list[i] = _prop_list[i];
                    _zero_average_finish[i] = true;
                }
            }
            SetVerticesDirty();

            if (_IsZeroAverageFinish())
            {
                _is_animation_finish = true;
                for (int i = 0; i < _VERTEX_SIZE; ++i)
                {
                    _current_list[i] = _prop_list[i];
                }
                SetVerticesDirty();
                Debug.Log("finish");
            }
        }
        else
        {

            // After 0.7 s the vertices snap to their targets, the animation ends and the targets
            // are saved as the next start point.
            if (Time.time - _start_time >= _ANIMATION_TIME)
            {
                for (int i = 0; i < _VERTEX_SIZE; ++i)
                {
                    _current_list[i] = _prop_list[i];
                }
                this.SetVerticesDirty();
                _is_animation_finish = true;
                _SaveLastData();
                return;
            }


            // This adds the total elapsed time, not the frame time, and recomputes only when the
            // sum passes 1. At a steady 60 fps, 0.017 + 0.033 + ... first passes 1 on the 11th
            // frame, about 0.18 s in; until then the vertices stay as they were.
            _delta += (Time.time - _start_time);
            if (_delta >= 1f)
            {
                _delta = 0;

                float passed_time = (Time.time - _start_time) / _ANIMATION_TIME;
                if (passed_time >= 1f)
                {
                    passed_time = 1f;
                }

                // Zero_To scales the targets up from the centre; the other types interpolate from
                // the last saved targets.
                if (_animation_type == AnimationType.Zero_To)
                {
                    for (int i = 0; i < _VERTEX_SIZE; ++i)
                    {
                        _current_list[i] = _prop_list[i] * passed_time;
                    }
                }
                else
                {
                    for (int i = 0; i < _VERTEX_SIZE; ++i)
                    {
                        _current_list[i] = _last_list[i] + (_prop_list[i] - _last_list[i]) * passed_time;
                    }
                }
            }
            SetVerticesDirty();
        }
    }

    protected override void OnPopulateMesh(VertexHelper help)
    {
        help.Clear();
        // Nothing is drawn until values have been set.
        if (!_is_set_value)
        {
            return;
        }

        for (int i = 0; i < _VERTEX_SIZE; ++i)
        {
            UIVertex v = UIVertex.simpleVert;
            v.color = color;
            // Falls back to the last entry if the list is shorter than six.
            if (i < _current_list.Count)
            {
                v.position = _current_list[i];
            }
            else
            {
                v.position = _current_list[_current_list.Count - 1];
            }
            help.AddVert(v);
        }

        // Fan of five triangles from the centre vertex 5 around the outer points 0..4, closing
        // with 4 to 0.
        help.AddTriangle(5, 0, 1);
        help.AddTriangle(5, 1, 2);
        help.AddTriangle(5, 2, 3);
        help.AddTriangle(5, 3, 4);
        help.AddTriangle(5, 4, 0);
    }
    /// <summary>
    /// Records the current targets as the start point for the next Current_To animation.
    /// </summary>
    private void _SaveLastData()
    {
        for (int i = 0; i < _prop_list.Count; i++)
        {
            _last_list[i] = _prop_list[i];
        }
    }
}
}
