/*
 * Wraps Unity AnimationCurves so clip data can hold typed values that change over time. Each
 * subclass keeps one curve per component (one for bool, int and float, three for Vector3, four for
 * Color) and yields them through EnumerateCurve. Each subclass builds its typed result in
 * GetEvalValue by evaluating every curve at the same time. HasValue walks whatever EnumerateCurve
 * yields, so it works for every subclass without being overridden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    public abstract class AnimatedData
    {
        /// <summary>
        /// Yields each curve the subclass owns, in component order; any entry may be null, which
        /// HasValue allows for.
        /// </summary>
        public abstract IEnumerable<AnimationCurve> EnumerateCurve();
        
        public bool HasValue()
        {
            foreach (AnimationCurve curve in EnumerateCurve())
            {
                // Returns true as soon as one curve is non-null and has at least one key, so a
                // Vector3 with only its x curve keyed counts as having a value.
                if (curve != null && curve.keys.Length > 0)
                    return true;
            }
            
            return false;
        }
    }

    [Serializable]
    public class AnimatedData_Bool : AnimatedData
    {
        [SerializeField]
        private AnimationCurve _curve;
        public override IEnumerable<AnimationCurve> EnumerateCurve()
        {
            yield return _curve;
        }
        public bool GetEvalValue(float time)
        {
            // The curve is read as a threshold: a value of 1.0 or above gives true, so 0.99 gives
            // false.
            return _curve.Evaluate(time) >= 1f;
        }
    }

    [Serializable]
    public class AnimatedData_Int : AnimatedData
    {
        [SerializeField]
        private AnimationCurve _curve;
        public override IEnumerable<AnimationCurve> EnumerateCurve()
        {
            yield return _curve;
        }
        public int GetEvalValue(float time)
        {
            // The cast truncates toward zero: 2.7 gives 2 and -1.5 gives -1.
            return (int)_curve.Evaluate(time);
        }
    }
    
    [Serializable]
    public class AnimatedData_Float : AnimatedData
    {
        [SerializeField] 
        private AnimationCurve _curve;
        public override IEnumerable<AnimationCurve> EnumerateCurve()
        {
            yield return _curve;
        }
        public float GetEvalValue(float time)
        {
            return _curve.Evaluate(time);
        }
    }
    
    [Serializable]
    public class AnimatedData_Vector3 : AnimatedData
    {
        [SerializeField] 
        private AnimationCurve _curve_x;
        [SerializeField]
        private AnimationCurve _curve_y;
        [SerializeField]
        private AnimationCurve _curve_z;
        
        public override IEnumerable<AnimationCurve> EnumerateCurve()
        {
            yield return _curve_x;
            yield return _curve_y;
            yield return _curve_z;
        }
        
        public Vector3 GetEvalValue(float time)
        {
            // Each axis is evaluated on its own, so all three curves must be non-null here, even
            // when HasValue found keys on only one of them.
            return new Vector3(_curve_x.Evaluate(time), _curve_y.Evaluate(time), _curve_z.Evaluate(time));
        }
    }
    
    [Serializable]
    public class AnimatedData_Color : AnimatedData
    {
        [SerializeField] 
        private AnimationCurve _curve_r;
        [SerializeField]
        private AnimationCurve _curve_g;
        [SerializeField]
        private AnimationCurve _curve_b;
        [SerializeField]
        private AnimationCurve _curve_a;
        
        public override IEnumerable<AnimationCurve> EnumerateCurve()
        {
            yield return _curve_r;
            yield return _curve_g;
            yield return _curve_b;
            yield return _curve_a;
        }
        
        public Color GetEvalValue(float time)
        {
            return new Color(_curve_r.Evaluate(time), _curve_g.Evaluate(time), _curve_b.Evaluate(time), _curve_a.Evaluate(time));
        }
    }
}
