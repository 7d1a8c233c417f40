/*
 * Keeps one AnimationManager per caller-chosen key object, reached through a lazily created shared
 * instance. InitAnimation builds and binds a manager the first time a key is seen, and
 * GetAnimationManager looks it up. Dispose and Release release managers before dropping them from
 * the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class ObjectActionManager
    {
        private static ObjectActionManager _instance = null;

        private Dictionary<object, AnimationManager> _animationdic = new Dictionary<object, AnimationManager>();
        
        public ObjectActionManager()
        {
        }

        public static ObjectActionManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ObjectActionManager());
            }
        }


        public void InitAnimation(object id, Animator animator, string path, Action action = null)
        {
            // A known id keeps its existing manager and animator and ignores the new ones, but the
            // callback still runs. id must not be null, because Dictionary rejects null keys.
            if (_animationdic.ContainsKey(id))
            {
                if (action != null)
                {
                    action();
                }
                return;
            }
            var wrapper = new AnimationManager();
            wrapper.SetAnimator(animator, path);
            _animationdic.Add(id, wrapper);
            if (action != null)
            {
                action();
            }
        }

        public AnimationManager GetAnimationManager(object id)
        {
            if (id == null)
            {
                return null;
            }
            if (_animationdic.ContainsKey(id))
            {
                return _animationdic[id];
            }
            return null;
        }

        public void Dispose(object id)
        {
            if (id == null)
            {
                Develop.LogError("dispose id null");
                return;
            }
            if (!_animationdic.ContainsKey(id))
            {
                return;
            }
            // Releasing first stops the manager's tick and destroys its graph before the manager
            // is forgotten.
            _animationdic[id].Release();
            _animationdic.Remove(id);
        }

        public void Release()
        {
            foreach (var item in _animationdic)
            {
                item.Value.Release();
            }
            _animationdic.Clear();
        }
    }
}
