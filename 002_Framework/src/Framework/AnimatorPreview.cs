/*
 * Drives an Animator from a single clip through a playable graph so a pose can be sampled at any
 * time. The clip playable is paused while the graph plays, so time moves only through
 * SetFrameTime. DestroyAnimator releases the graph when sampling is done.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.Playables;
using UnityEngine.Serialization;

namespace Framework {
    public class AnimatorPreview {
        private PlayableGraph _animator_graph;
        private readonly Playable _animator_playable;

        public AnimatorPreview ([NotNull] Animator animator, [NotNull] AnimationClip clip) {
            _animator_graph = PlayableGraph.Create ();
            var output = AnimationPlayableOutput.Create (_animator_graph, "MorphClip", animator);
            _animator_graph.Play ();
            _animator_playable = AnimationClipPlayable.Create (_animator_graph, clip);
            _animator_playable.Pause ();
            output.SetSourcePlayable (_animator_playable);
        }

        /// <summary>
        /// Sets the clip time and evaluates at once, leaving the animator posed at that time so the
        /// pose can be read or baked right away.
        /// </summary>
        public void SetFrameTime (float time) {
            _animator_playable.SetTime (time);
            _animator_graph.Evaluate ();
        }

        public void DestroyAnimator () {
            if (_animator_graph.IsValid ()) {
                _animator_graph.Destroy ();
            }
            if (_animator_playable.IsValid ()) {
                _animator_playable.Destroy ();
            }
        }
    }
}
