/*
 * Keeps one prefab instance alive while one of the track's clips plays at full weight. Each frame,
 * a LifetimeEntity on the track binding is adopted. If there is none, the first full-weight clip
 * with a prefab instantiates it, moves it to the CutscenesUnit layer, sets its transform and binds
 * it to every track in the enclosing group. When no clip qualifies, the entity is destroyed, and
 * OnGraphStop destroys it too.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    public class LifetimeMixerBehaviour : PlayableBehaviour
    {
        public TrackAsset track;
        public UnityEngine.Playables.PlayableDirector director;
        /// <summary>
        /// The spawned or adopted object, kept across frames so that only one instance exists at a
        /// time.
        /// </summary>
        LifetimeEntity entity;

        public override void ProcessFrame(UnityEngine.Playables.Playable playable, UnityEngine.Playables.FrameData info, object playerData)
        {
            if (null == track.GetGroup())
            {
                Debug.LogError("LifetimeTrack needs to be inside a GroupTrack!");
                return;
            }
            var trackBinding = playerData as GameObject;
            // A binding that carries LifetimeEntity is adopted, and it is then destroyed like a
            // spawned object when no clip is active.
            if (!entity && null != trackBinding)
            {
                entity = trackBinding.GetComponent<LifetimeEntity>();
            }

            for (int i = 0, count = playable.GetInputCount(); i < count; i++)
            {
                var weight = playable.GetInputWeight(i);
                var inputPlayable = (ScriptPlayable<LifetimePlayableBehaviour>)playable.GetInput(i);
                var inputBehaviour = inputPlayable.GetBehaviour();
                // Weight must be exactly 1, so during a blend no input qualifies. The object is
                // destroyed and then spawned again once the next clip reaches full weight.
                if (weight == 1 && inputBehaviour.prefab != null)
                {
                    // If clips sit back to back without a blend, the object from the first clip
                    // stays for the second, because a live entity skips spawning.
                    if (!entity)
                    {
                        var go = GameObject.Instantiate(inputBehaviour.prefab);
                        if (!go)
                        {
                            Debug.LogError("Behaviour prefab can't instantiate!");
                            break;
                        }

                        go.transform.UpdateAllLayer(LayerMask.NameToLayer("CutscenesUnit"));
                        entity = go.AddComponent<LifetimeEntity>();
                        // Example: group "Boss" and input 2 give the name Boss_2.
                        entity.name = string.Format("{0}_{1}", track.GetGroup().name, i);
                        // The object is instantiated without a parent, so these local values are
                        // also world values.
                        entity.transform.localPosition = inputBehaviour.position;
                        entity.transform.localRotation = Quaternion.Euler(inputBehaviour.rotation);
                        entity.transform.localScale = inputBehaviour.scale;
                        // Applies whether or not the group holds an animation track.
                        if (inputBehaviour.AddAnimator)
                        {
                            if (go.GetComponent<Animator>() == null)
                            { 
                                go.AddComponent<Animator>();
                            }
                        }
                        // Binding goes to every child track of the group, this one included.
                        foreach (TrackAsset child in track.GetGroup().GetChildTracks())
                        {
                            if (child is UnityEngine.Timeline.AnimationTrack)
                            {
                                // Unity's overloaded null check is used so that a missing or
                                // destroyed Animator counts as absent. AlwaysAnimate keeps the
                                // object animating even when it is off screen.
                                var animator = entity.GetComponent<Animator>();
                                if (animator == null) animator = entity.gameObject.AddComponent<Animator>();
                                animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                            }
                            director.SetGenericBinding(child, entity.gameObject);
                        }
                    }
                    return;
                }
            }
            // Reached when no clip is at full weight with a prefab, or when instantiation failed.
            if (entity)
            {
                // Destroy may not be called in edit mode, so DestroyImmediate is used there.
                if (Application.isPlaying) GameObject.Destroy(entity.gameObject);
                else GameObject.DestroyImmediate(entity.gameObject);
            }
        }

        public override void OnGraphStop(Playable playable)
        {
            if (Application.isPlaying)
            {
                if (entity)
                {
                    GameObject.Destroy(entity.gameObject);
                }
            }
            else if (entity)
            {
                GameObject.DestroyImmediate(entity.gameObject);
            }
        }
    }
}
