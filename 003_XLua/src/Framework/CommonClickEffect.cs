/*
 * Plays a particle prefab as a child of this object each time HandleEvent is called. The first
 * call instantiates click_eff under this transform and caches all of its ParticleSystems in ps,
 * and later calls reuse that cache. OnDisable and OnDestroy stop the systems, destroy the instance
 * and clear both fields. The next HandleEvent therefore spawns a fresh copy. Subclasses extend
 * HandleEvent and call the base to get the effect.
 */
using UnityEngine;
using AK.Wwise;
using Framework;

namespace Framework
{
    public class CommonClickEffect : MonoBehaviour
    {
        public GameObject click_eff = null;
        GameObject click_eff_instance = null;
        ParticleSystem[] ps = null;

        /// <summary>
        /// Spawns only when a prefab is assigned and no instance exists yet. Passing false keeps
        /// the prefab's local position, rotation and scale relative to this transform.
        /// </summary>
        void _Spawn()
        {
            if (click_eff != null && click_eff_instance == null)
            {
                click_eff_instance = GameObject.Instantiate(click_eff, transform, false);
                if (click_eff_instance != null)
                {
                    // GetComponentsInChildren also returns a ParticleSystem on the instance's
                    // root, so a single-system prefab still fills ps.
                    ps = click_eff_instance.GetComponentsInChildren<ParticleSystem>();
                }
                else
                {
                    // If instantiation fails, ps stays null, the error names this object, and
                    // HandleEvent does nothing further.
                    Develop.LogError("无法实例化特效prefab：" + gameObject.name);
                }
            }
        }

        void OnEnable()
        {
            if (ps != null)
            {
                foreach (var child in ps)
                {
                    if (child != null && child.isPlaying)
                    {
                        child.Stop(true);
                    }
                }
            }
        }

        void OnDisable()
        {
            if (ps != null)
            {
                foreach (var child in ps)
                {
                    if (child != null && child.isPlaying)
                    {
                        child.Stop(true);
                    }
                }
                // ps and click_eff_instance are cleared together, so _Spawn's null check builds a
                // new instance and a matching cache after re-enabling.
                ps = null;
            }
            if (click_eff_instance != null)
            {
                GameObject.Destroy(click_eff_instance);
                click_eff_instance = null;
            }
        }

        void OnDestroy()
        {
            if (ps != null)
            {
                foreach (var child in ps)
                {
                    if (child != null && child.isPlaying)
                    {
                        child.Stop(true);
                    }
                }
                ps = null;
            }
            if (click_eff_instance != null)
            {
                GameObject.Destroy(click_eff_instance);
                click_eff_instance = null;
            }
        }

        /// <summary>
        /// Without a click_eff prefab, ps stays null and the call has no visible effect.
        /// </summary>
        public virtual void HandleEvent(GameObject in_game_object)
        {
            _Spawn();
          
            if (ps != null)
            {
                foreach (var child in ps)
                {
                    if (child != null)
                    {
                        // hide素材木有loop改成的mesh，无法自动回收，先不循环，手动stop
                        if (child.isPlaying)
                        {
                            // Stop(true) followed by Play(true) restarts a system that is already
                            // playing from its beginning. Its children are restarted too, so rapid
                            // clicks replay the effect instead of being ignored.
                            child.Stop(true);
                            child.Play(true);
                        }
                        else
                        {
                            child.Play(true);
                        }
                    }
                }
            }
        }
    }
}
