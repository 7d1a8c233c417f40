// Stand-in for iTween (Unity asset): MoveTo/RotateTo tween a GameObject over time from a component and send the oncomplete message.
using System;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    bool _rotate;
    bool _local;
    Vector3 _from;
    Vector3 _to;
    float _time = 1f;
    float _delay;
    float _elapsed;
    bool _started;
    EaseType _ease = EaseType.easeOutExpo;
    string _oncomplete;
    object _oncompleteparams;
    GameObject _oncompletetarget;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    /// <summary>
    /// Only position or rotation, islocal, time, delay, easetype and the three oncomplete keys are
    /// read here; iTween's other keys, such as x, y, z, speed, looptype and onstart, are ignored.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        Hashtable a = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry entry in args)
        {
            a[entry.Key.ToString()] = entry.Value;
        }
        // A new tween here runs beside any earlier one on the same object, whereas iTween stops an
        // older tween of the same type through its conflict check.
        iTween tween = target.AddComponent<iTween>();
        tween._rotate = rotate;
        tween._local = a.ContainsKey("islocal") && (bool)a["islocal"];
        object value = rotate ? a["rotation"] : a["position"];
        if (value is Transform)
        {
            Transform t = (Transform)value;
            value = rotate ? t.eulerAngles : t.position;
        }
        tween._to = value is Vector3 ? (Vector3)value : Vector3.zero;
        if (a.ContainsKey("time")) tween._time = Convert.ToSingle(a["time"]);
        if (a.ContainsKey("delay")) tween._delay = Convert.ToSingle(a["delay"]);
        if (a.ContainsKey("easetype"))
        {
            object ease = a["easetype"];
            tween._ease = ease is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)ease, true) : (EaseType)ease;
        }
        tween._oncomplete = a["oncomplete"] as string;
        tween._oncompleteparams = a["oncompleteparams"];
        tween._oncompletetarget = a["oncompletetarget"] as GameObject;
    }

    void Update()
    {
        if (!_started)
        {
            if (_delay > 0f)
            {
                _delay -= Time.deltaTime;
                return;
            }
            _started = true;
            _from = _rotate
                ? (_local ? transform.localEulerAngles : transform.eulerAngles)
                : (_local ? transform.localPosition : transform.position);
            if (_rotate)
            {
                _to = new Vector3(_from.x + Mathf.DeltaAngle(_from.x, _to.x), _from.y + Mathf.DeltaAngle(_from.y, _to.y),
                    _from.z + Mathf.DeltaAngle(_from.z, _to.z));
            }
        }
        _elapsed += Time.deltaTime;
        float progress = _time <= 0f ? 1f : Mathf.Clamp01(_elapsed / _time);
        Vector3 value = Vector3.LerpUnclamped(_from, _to, EaseCurves.Evaluate(ToEase(_ease), progress));
        if (_rotate)
        {
            if (_local) transform.localEulerAngles = value;
            else transform.eulerAngles = value;
        }
        else
        {
            if (_local) transform.localPosition = value;
            else transform.position = value;
        }
        if (progress >= 1f)
        {
            Destroy(this);
            if (!string.IsNullOrEmpty(_oncomplete))
            {
                GameObject receiver = _oncompletetarget != null ? _oncompletetarget : gameObject;
                receiver.SendMessage(_oncomplete, _oncompleteparams, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    static Ease ToEase(EaseType type)
    {
        switch (type)
        {
            case EaseType.linear: return Ease.Linear;
            // spring, which iTween draws with its own spring curve, plays DOTween's OutElastic
            // here, and so does punch.
            case EaseType.spring: return Ease.OutElastic;
            case EaseType.punch: return Ease.OutElastic;
            default: return (Ease)Enum.Parse(typeof(Ease), type.ToString().Substring(4), true);
        }
    }
}
