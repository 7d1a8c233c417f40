/*
 * Blends environment settings for one position each Update and pushes the result to
 * post-processing and the environment's own Apply. The base is the unbound environment that
 * GetUnbound picks, lerped from the default settings by its blendWeight. Then every active
 * UnEnvironment on a collider within the largest blend radius is blended on top in ascending
 * priority. Each is weighted by its distance falloff times its own blendWeight. maxBlendRadius is
 * a lazy cache: -1 means stale, and both GetMaxBlendRaidus and GetUnbound fill it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BranoZo
{
    public class EnvBatcher
    {
        UnEnvironment unboundEnv;

        /// <summary>
        /// Scratch result, reused every frame and overwritten from defaultEnv before any blending.
        /// </summary>
        UnEnvironmentSettings finalEnv = new UnEnvironmentSettings();
        private readonly UnEnvironmentSettings defaultEnv = new UnEnvironmentSettings();

        /// <summary>
        /// Below zero means the cached largest blendRadius must be recomputed on next use.
        /// </summary>
        float maxBlendRadius = -1;

        public EnvBatcher()
        {
        }

        public void Clear()
        {
            unboundEnv = null;
        }

        public void Update(UnPostProcessing postProcessing, Vector3 position)
        {
            if (unboundEnv == null || !unboundEnv.isActiveAndEnabled)
                unboundEnv = GetUnbound();
            // With no usable unbound environment, post-processing is cleared and the untouched
            // defaults are applied.
            if (unboundEnv == null || !unboundEnv.isActiveAndEnabled)
            {
                postProcessing.SetEnvironment(null, null);
                defaultEnv.Apply(position.y);
                return;
            }
            List<UnEnvironment> envs = new List<UnEnvironment>();
            // The sphere uses the largest blendRadius of all environments, so one query reaches
            // every environment that could get a nonzero falloff weight.
            foreach (var c in Physics.OverlapSphere(position, GetMaxBlendRaidus()))
            {
                UnEnvironment env = c.gameObject.GetComponent<UnEnvironment>();
                if (env != null && env.isActiveAndEnabled)
                {
                    env.distanceBlendWeight = CalcWeight(c, position, env.blendRadius);
                    envs.Add(env);
                }
            }
            // Higher priority sorts later, so it is lerped last and dominates. List.Sort does not
            // fix the order among equal priorities.
            envs.Sort((a, b) => a.priority.CompareTo(b.priority));
            finalEnv.LerpUnclamped(defaultEnv, unboundEnv, unboundEnv.blendWeight);
            for (int i = 0; i < envs.Count; i++)
            {
                UnEnvironment env = envs[i];
                float blendWeight = env.distanceBlendWeight * env.blendWeight;
                // Environments with zero weight are skipped, so they leave finalEnv unchanged.
                if (blendWeight > 0)
                    finalEnv.LerpUnclamped(finalEnv, env, blendWeight);
            }
            postProcessing.SetEnvironment(finalEnv.postProcessSettings, finalEnv.colorCorrection);
            finalEnv.Apply(position.y);
        }

        /// <summary>
        /// Weight falls linearly from 1 at the collider bounds to 0 at blendRadius. For example,
        /// radius 10 at distance 4 gives 0.6, and distance 12 gives -0.2, clamped to 0. A radius of
        /// zero or less gives full weight to any overlapping collider.
        /// </summary>
        float CalcWeight(Collider c, Vector3 position, float blendRadius)
        {
            float blendWeight = 1.0f;
            if (blendRadius > 0)
            {
                var closest = c.ClosestPointOnBounds(position);
                blendWeight = 1.0f - (Vector3.Distance(position, closest) / blendRadius);
                blendWeight = Mathf.Clamp01(blendWeight);
            }
            return blendWeight;
        }

        public void UpdateBlendRaidus()
        {
            maxBlendRadius = -1;
        }

        float GetMaxBlendRaidus()
        {
            if (maxBlendRadius < 0)
            {
                maxBlendRadius = 0;
                foreach (var env in Object.FindObjectsOfType(typeof(UnEnvironment)) as UnEnvironment[])
                {
                    maxBlendRadius = Mathf.Max(maxBlendRadius, env.blendRadius);
                }
            }
            return maxBlendRadius;
        }

        /// <summary>
        /// Clears the radius cache, because the caller may be changing which environments are in
        /// play.
        /// </summary>
        public void SetUnbound(UnEnvironment env)
        {
            unboundEnv = env;
            UpdateBlendRaidus();
        }

        /// <summary>
        /// The &gt;= lets a later found environment of equal priority replace an earlier one. The
        /// loop also rebuilds maxBlendRadius as a side effect, so the cache is valid after this
        /// call.
        /// </summary>
        public UnEnvironment GetUnbound()
        {
            UnEnvironment unboundEnv = null;
            maxBlendRadius = 0;
            foreach (var env in Object.FindObjectsOfType(typeof(UnEnvironment)) as UnEnvironment[])
            {
                if (env.unbound)
                {
                    if (unboundEnv == null || env.priority >= unboundEnv.priority)
                        unboundEnv = env;
                }
                maxBlendRadius = Mathf.Max(maxBlendRadius, env.blendRadius);
            }
            return unboundEnv;
        }
    }
}
