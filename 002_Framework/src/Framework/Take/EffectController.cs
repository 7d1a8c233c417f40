/*
 * Instantiates an effect prefab under a parent and collects its particle systems so callers can
 * visit, relayer, stop or destroy them. InitEffect fills the effect and particle arrays that the
 * other methods use. StopParticleSystem stops every system and then calls back after the longest
 * remaining start lifetime. Stop destroys the effect at once.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.Animations;

namespace Framework.Take
{
    public class EffectController
    {
        private GameObject _effect;
        private ParticleSystem[] _particle_system_roots;
        private ParticleSystem[] _particle_systems;
        private ParticleSystem _CachedSystem;
        private int _original_layer;

        private float _last_time_scale = 1f;

        private AnimationClipPlayable _test;

        /// <summary>
        /// Fetches the root object's ParticleSystem on first use and caches it.
        /// </summary>
        private ParticleSystem system
        {
            get
            {
                if (_CachedSystem == null)
                {
                    _CachedSystem = _effect.GetComponent<ParticleSystem>();
                }
                return _CachedSystem;
            }
        }

        public Transform InitEffect(GameObject asset, Transform parent)
        {
            _effect = GameObject.Instantiate(asset);

            if (_effect == null)
            {
                return null;
            }

            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // new parent.
            _effect.transform.SetParent(parent, false);

            _particle_system_roots = GetParticleSystemsParent(_effect);
            _particle_systems = GetParticleSystems(_particle_system_roots);

            return _effect.transform;
        }

        /// <summary>
        /// idx is the position in the collected array and still increases for skipped systems, so
        /// indexes stay stable. With check_active, a system is skipped if it or any ancestor,
        /// including ancestors outside the effect, has activeSelf false.
        /// </summary>
        public void EachParticle(Action<ParticleSystem, int> action, bool check_active)
        {
            int idx = 0;
            foreach (var particle in _particle_systems)
            {
                bool active = true;
                if (check_active)
                {
                    var trans = particle.gameObject.transform;

                    while (trans != null)
                    {
                        active = trans.gameObject.activeSelf;

                        if (!active)
                        {
                            break;
                        }

                        trans = trans.parent;
                    }
                }

                if (active)
                {
                    action(particle, idx);
                }

                idx++;
            }
        }

        public void Simulate(float time)
        {
            if(_effect == null)
            {
                return;
            }
        }

        public void Stop()
        {
            DoDestroy();
        }

        public void SetEffectLayer(int layer)
        {
            if (_effect == null)
            { 
                return;
            }
            // Only the root layer is compared. If the root already has the target layer, children
            // with other layers are not changed.
            if (_effect.layer != layer) TakeUtility.SetLayerRecursively(_effect, layer);
        }

        public void ResetEffectLayer()
        {
            if (_effect == null)
            {
                return;
            }
                
            if (_effect.layer != _original_layer) TakeUtility.SetLayerRecursively(_effect, _original_layer);
        }

        /// <summary>
        /// The layer is reset before the object is destroyed immediately, not at the end of the
        /// frame.
        /// </summary>
        private void DoDestroy()
        {
            if (_effect != null)
            {
                SetEffectLayer(_original_layer);

                GameObject.DestroyImmediate(_effect);
            }
        }

        /// <summary>
        /// If the root has a ParticleSystem, it is the only root. Otherwise each branch is searched
        /// down to its nearest ParticleSystem, and the search stops there.
        /// </summary>
        private static ParticleSystem[] GetParticleSystemsParent(GameObject root)
        {
            var ret = new List<ParticleSystem>();

            var ps = root.GetComponent<ParticleSystem>();

            if (ps != null)
            {
                ret.Add(ps);
                return ret.ToArray();
            }

            GetDirectParticleSystemParentRecursive(root.transform, ret);

            return ret.ToArray();
        }

        private static void GetDirectParticleSystemParentRecursive(Transform transform, List<ParticleSystem> particleSystems)
        {
            foreach (Transform child in transform)
            {
                var ps = child.gameObject.GetComponent<ParticleSystem>();

                if (ps != null)
                {
                    particleSystems.Add(ps);
                }
                else
                {
                    GetDirectParticleSystemParentRecursive(child, particleSystems);
                }
            }
        }
        private static ParticleSystem[] GetParticleSystems(ParticleSystem[] roots)
        {
            var ret = new List<ParticleSystem>();

            foreach (var root in roots)
            {
                ret.Add(root);
                 GetDirectParticleSystemChildrenRecursive(root.transform, ret);   
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Descends only through children that have a ParticleSystem. For a chain A(PS) → B(no PS)
        /// → C(PS), C is not collected.
        /// </summary>
        private static void GetDirectParticleSystemChildrenRecursive(Transform transform, List<ParticleSystem> particleSystems)
        {
            foreach (Transform child in transform)
            {
                var ps = child.gameObject.GetComponent<ParticleSystem>();

                if (ps != null)
                {
                    particleSystems.Add(ps);
                    GetDirectParticleSystemChildrenRecursive(child, particleSystems);
                }
            }
        }

        public void StopParticleSystem(Action stoped_callback)
        {
            if (_particle_systems == null)
            {
                return;
            }

            // Waits for the largest startLifetimeMultiplier among systems still alive after Stop.
            // Multipliers of 1.5 and 3 give a 3-second wait. If none are alive, the wait is 0.
            float max_wait_time = 0;
            for (int i = 0; i < _particle_systems.Length; i++)
            {
                _particle_systems[i].Stop();
                var wait_time = _particle_systems[i].main.startLifetimeMultiplier;
                var time = _particle_systems[i].main.startLifetime;
                if (_particle_systems[i].IsAlive() && wait_time > max_wait_time) max_wait_time = wait_time;
            }

            DelayCall(max_wait_time, stoped_callback);
        }

        void DelayCall(float wait_time, Action callback)
        {
            // Runs on Norribex.Main's coroutine host, so the callback fires even if this controller
            // is dropped.
            Norribex.Main.StartCoroutine(DelayIEnumeratorCall(wait_time, callback));
        }

        IEnumerator DelayIEnumeratorCall(float wait_time, Action callback)
        {
            // WaitForSeconds counts scaled game time. A null callback is allowed.
            yield return new UnityEngine.WaitForSeconds(wait_time);

            if (callback != null)
                callback();
        }
    }
}
