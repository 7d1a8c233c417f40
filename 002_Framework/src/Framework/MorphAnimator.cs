/*
 * Plays a baked vertex-morph animation in place of a skinned one. Setup mirrors the source's
 * skinned renderers as plain MeshRenderers with morph-shader materials. It then runs a MorphSetup
 * bake that samples the clip at each frame time, gives each MeshFilter the base mesh, keeps later
 * frame sets in _frame_meshes and records spot poses per frame. At runtime Update advances a
 * looping time, and _SetAnimationTime finds the current frame and blend rate, lerps the spots,
 * swaps in the matching extra vertex streams and publishes a four-slot weight as a global shader
 * vector.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using Object = System.Object;

namespace Framework {
    [ExecuteInEditMode]
    public class MorphAnimator : MonoBehaviour {
        public const string SPOTS_NAME = "Spots";
        private const string _WEIGHT_NAME = "_BakeMorphWeight";
        [SerializeField]
        private float[] _frame_times;
        [SerializeField]
        private float _clip_length;
        [SerializeField]
        private Transform[] _spots_transforms;
        [SerializeField]
        private TransformValue[] _spots_frames;
        [SerializeField]
        private Mesh[] _frame_meshes;
        [SerializeField]
        private MeshRenderer[] _mesh_renderers;

        public float ClipLength => _clip_length;

        public int FrameCount => _frame_times == null ? 0 : _frame_times.Length;

        /// <summary>
        /// Multiplier on Time.deltaTime when advancing playback; 0 holds the current time.
        /// </summary>
        [Range (0f, 4f)]
        public float FrameSpeed;

        /// <summary>
        /// Rebuilds all baked data from a morph clip. The arrays must be allocated before
        /// MorphSetup is built, because its constructor captures _mesh_renderers, _frame_meshes and
        /// _spots_frames from this object.
        /// </summary>
        public void Setup (MorphClip morph_clip, Animator source_animator, SkinnedMeshRenderer[] source_skinned_renders) {
            _frame_times = morph_clip.Frames;
            var frame_count = _frame_times == null ? 0 : _frame_times.Length;
            // A missing clip gives a length of 0.
            _clip_length = morph_clip.Clip == null ? 0 : morph_clip.Clip.length;

            Transform animator_transform;
            Vector3 old_position;
            Quaternion old_rotation;
            // The source root is moved to the origin while baking so baked vertices and recorded
            // poses come out relative to it; the original pose is restored after the bake.
            if (source_animator == null) {
                animator_transform = null;
                old_position = Vector3.zero;
                old_rotation = Quaternion.identity;
            } else {
                animator_transform = source_animator.transform;
                old_position = animator_transform.position;
                old_rotation = animator_transform.rotation;
                animator_transform.position = Vector3.zero;
                animator_transform.rotation = Quaternion.identity;
            }

            Transform this_transform = this.transform;

            var old_mesh_renders = _mesh_renderers;
            var old_mesh_renderer_count = 0;

            int new_mesh_renderer_count;
            if (source_skinned_renders == null || source_skinned_renders.Length == 0) {
                new_mesh_renderer_count = 0;
                _mesh_renderers = null;
            } else {
                new_mesh_renderer_count = source_skinned_renders.Length;

                _mesh_renderers = new MeshRenderer[new_mesh_renderer_count];

                // Keeps up to min(new, old) existing renderers in place; for example 3 old and 2
                // new keeps indices 0 and 1.
                if (old_mesh_renders != null) {
                    for (int i = 0, count = Math.Min (new_mesh_renderer_count, old_mesh_renders.Length); i < count; i++) {
                        _mesh_renderers[i] = old_mesh_renders[i];
                        old_mesh_renderer_count++;
                    }
                }
            }

            // Destroys old renderers past the kept ones, so 3 old and 2 new destroys index 2; with
            // no source renderers the kept count stays 0 and all go.
            if (old_mesh_renders != null) {
                for (var i = old_mesh_renderer_count; i < old_mesh_renders.Length; i++) {
                    EntityUtility.DestroyAppropriate (old_mesh_renders[i].gameObject);
                }
            }

            if (source_skinned_renders != null && _mesh_renderers != null) {
                for (int i = 0; i < new_mesh_renderer_count; i++) {
                    MeshRenderer mesh_renderer = _mesh_renderers[i];
                    var source_renderer = source_skinned_renders[i];
                    // New renderers get only a MeshRenderer; their MeshFilter is added when
                    // OnMeshBake hands over the base mesh.
                    if (mesh_renderer == null) {
                        var go = new GameObject (source_renderer.name);
                        mesh_renderer = go.AddComponent<MeshRenderer> ();
                        _mesh_renderers[i] = mesh_renderer;
                    } else {
                        _mesh_renderers[i].name = source_renderer.name;
                    }

                    mesh_renderer.transform.SetParent (this_transform);
                    // The source renderer's world pose, taken while its root sits at the origin,
                    // becomes the local pose under this object.
                    mesh_renderer.transform.localPosition = source_renderer.transform.position;
                    mesh_renderer.transform.localRotation = source_renderer.transform.rotation;
                }
            }

            // Frames 0 to 3 fit in the base mesh and each further set covers three more frames: 4
            // or fewer frames give no set, 5 or 6 give 1, 7 to 9 give 2.
            var mesh_sets = frame_count <= 4 ? 0 : (frame_count - 1) / 3;

            _frame_meshes = mesh_sets <= 0 ? null : new Mesh[new_mesh_renderer_count * mesh_sets];
            // Playback starts with only the base mesh streams active.
            _mesh_index = 0;

            if (_mesh_renderers != null && source_skinned_renders != null) {
                // Each renderer gets fresh materials on the morph shader, found by name, with
                // properties copied from the source's shared materials.
                for (int i = new_mesh_renderer_count - 1; i >= 0; i--) {
                    var source_materials = source_skinned_renders[i].sharedMaterials;
                    var mats = new Material[source_materials.Length];
                    for (int j = source_materials.Length - 1; j >= 0; j--) {
                        var shader = Shader.Find ("Dalvivik/Role/Morph");
                        mats[j] = new Material (shader);
                        mats[j].CopyPropertiesFromMaterial (source_materials[j]);
                    }
                    _mesh_renderers[i].sharedMaterials = mats;
                }
            }

            // Spot objects from a previous Setup are destroyed before new ones are made.
            if (_spots_transforms != null) {
                for (int i = 0; i < _spots_transforms.Length; i++) {
                    if (_spots_transforms[i])
                        EntityUtility.DestroyAppropriate (_spots_transforms[i].gameObject);
                }
            }

            Transform spot_transform = this_transform.Find (SPOTS_NAME);
            var animator_spot = source_animator == null ? null : source_animator.GetComponent<AnimatorSpot> ();
            var source_spots = animator_spot == null ? null : animator_spot.SpotTransforms;

            // Without an AnimatorSpot on the source, spot data is cleared and the Spots container
            // is removed.
            if (source_spots == null) {
                _spots_transforms = null;
                _spots_frames = null;
                if (spot_transform)
                    EntityUtility.DestroyAppropriate (spot_transform.gameObject);
            } else {
                if (spot_transform == null) {
                    spot_transform = new GameObject (SPOTS_NAME).GetComponent<Transform> ();
                    spot_transform.parent = this_transform;
                }
                spot_transform.localPosition = Vector3.zero;
                spot_transform.localRotation = Quaternion.identity;

                _spots_transforms = new Transform[source_spots.Length];
                // Sized for every spot at every frame; MorphSetup.OnSetFrame fills it during the
                // bake.
                _spots_frames = new TransformValue[source_spots.Length * frame_count];

                for (var i = 0; i < source_spots.Length; i++) {
                    var spot = new GameObject (source_spots[i].name).GetComponent<Transform> ();
                    _spots_transforms[i] = spot;
                    spot.parent = spot_transform;
                    // The initial local pose copies the source spot's world pose at the animator's
                    // current state.
                    spot.localPosition = source_spots[i].position;
                    spot.localRotation = source_spots[i].rotation;
                }

            }

            // Bakes every frame, then destroys the preview graph before the source root's pose is
            // restored.
            var setup_state = new MorphSetup (this, source_animator, source_spots, morph_clip.Clip, morph_clip.Frames, source_skinned_renders);
            setup_state.Process ();
            setup_state.DestroyAnimator ();
            if (animator_transform != null) {
                animator_transform.position = old_position;
                animator_transform.rotation = old_rotation;
            }
        }

        /// <summary>
        /// Bake callbacks that write spot poses per frame and meshes per set into the owner's
        /// arrays.
        /// </summary>
        private class MorphSetup : MorphMeshBaker {
            private readonly Transform[] _spots;
            private readonly TransformValue[] _spots_frames;
            private readonly MeshRenderer[] _mesh_renderers;
            private readonly Mesh[] _frame_meshes;
            private readonly int _spot_frame_count;
            public MorphSetup (MorphAnimator owner, Animator source_animator, Transform[] spots, AnimationClip clip, float[] frames, SkinnedMeshRenderer[] source_renderers) : base (source_animator, clip, frames, source_renderers) {
                _spots = spots;
                _spots_frames = owner._spots_frames;
                _mesh_renderers = owner._mesh_renderers;
                _frame_meshes = owner._frame_meshes;
                _spot_frame_count = frames == null ? 0 : frames.Length;
            }
            protected override void OnSetFrame (int frame) {
                if (_spots == null)
                    return;

                for (int i = _spots.Length - 1; i >= 0; i--) {
                    // Spot i at frame f goes to i * frame count + f, the layout _SetAnimationTime
                    // reads.
                    _spots_frames[i * _spot_frame_count + frame] =
                        new TransformValue () { Position = _spots[i].position, Rotation = _spots[i].rotation };
                }
            }

            protected override void OnMeshBake (Mesh frame_mesh, int renderer_index, int mesh_index) {
                // Set 0 is the base mesh, shown through the renderer's MeshFilter; later sets are
                // kept for swapping in as additional vertex streams.
                if (mesh_index == 0) {
                    var mesh_filter = Norribex.EntityUtil.MakeComponent<MeshFilter> (_mesh_renderers[renderer_index].gameObject);
                    mesh_filter.sharedMesh = frame_mesh;
                } else {
                    // For example, with 2 renderers set 2 for renderer 1 goes to (2 - 1) * 2 + 1 =
                    // 3.
                    _frame_meshes[(mesh_index - 1) * _mesh_renderers.Length + renderer_index] =
                        frame_mesh;
                }
            }
        }

        /// <summary>
        /// Last playback time within the clip, kept to detect a wrap.
        /// </summary>
        private float _frame_time;

        /// <summary>
        /// Runs in edit mode too, because of ExecuteInEditMode, so playback also advances in the
        /// editor.
        /// </summary>
        internal void Update () {
            if (_frame_times != null && _frame_times.Length > 0) {
                var frame_time = _frame_time + Time.deltaTime * FrameSpeed;
                _SetAnimationTime (frame_time);
            }
        }

        private void _SetAnimationTime (float frame_time) {
            if (_frame_times == null)
                return;

            // Wraps the time into the clip; a time below the previous one, as after a wrap,
            // restarts the forward scan from frame 0.
            frame_time %= _clip_length;
            if (frame_time < _frame_time) {
                _frame_index = 0;
            }
            _frame_time = frame_time;

            float rate;
            // Scans forward from the current frame until the time lies before the next frame time;
            // the last frame blends over the span up to the clip end. With times 0, 0.5, 1, 1.5
            // and length 2, time 0.75 gives frame 1 and rate (0.75 - 0.5) / (1 - 0.5) = 0.5, and
            // time 1.8 gives frame 3 and rate 0.3 / 0.5 = 0.6.
            for (int lastIndex = _frame_times.Length - 1; ; ) {
                if (_frame_index == lastIndex) {
                    rate = (frame_time - _frame_times[_frame_index]) / (_clip_length - _frame_times[_frame_index]);
                    break;
                } else if (frame_time < _frame_times[_frame_index + 1]) {
                    rate = (frame_time - _frame_times[_frame_index]) /
                        (_frame_times[_frame_index + 1] - _frame_times[_frame_index]);
                    break;
                } else {
                    _frame_index++;
                }
            }

            var source_frame_index = _frame_index;
            int dest_frame_index;

            // Spots blend towards the next frame, and the last frame blends towards frame 0 to
            // close the loop.
            if (_spots_transforms != null) {
                if (source_frame_index < _frame_times.Length - 1) {
                    dest_frame_index = source_frame_index + 1;
                } else {
                    dest_frame_index = 0;
                }

                for (int i = _spots_transforms.Length - 1; i >= 0; i--) {
                    var spot = _spots_transforms[i];
                    // Each spot's poses occupy a block of FrameCount entries.
                    var index = _frame_times.Length * i;
                    spot.localPosition = Vector3.Lerp (_spots_frames[index + source_frame_index].Position, _spots_frames[index + dest_frame_index].Position, rate);
                    spot.localRotation = Quaternion.Slerp (_spots_frames[index + source_frame_index].Rotation, _spots_frames[index + dest_frame_index].Rotation, rate);
                }
            }

            if (_mesh_renderers == null)
                return;

            Vector4 weight;

            // Frames 0 to 2, and frame 3 when no extra sets exist, come from the base mesh alone,
            // so any extra streams are removed first.
            if (source_frame_index < 3 || (source_frame_index == 3 && (_frame_meshes == null || _frame_meshes.Length <= 0))) {
                if (_mesh_index != 0) {
                    _mesh_index = 0;
                    for (int i = 0; i < _mesh_renderers.Length; i++) {
                        _mesh_renderers[i].additionalVertexStreams = null;
                    }
                }

                // With four or more frames the base mesh holds frames 3, 1, 2, 0 in slots 0 to 3.
                // Frame 0 blends slot 3 to slot 1, frame 1 slot 1 to 2, frame 2 slot 2 to slot 0
                // (frame 3), and a final frame 3 slot 0 to slot 3 (frame 0).
                switch (source_frame_index) {
                    case 0:
                        source_frame_index = 3; dest_frame_index = 1; break;
                    case 1:
                        dest_frame_index = 2; break;
                    case 2:
                        dest_frame_index = 0; break;
                    default:
                        source_frame_index = 0; dest_frame_index = 3; break;
                }
            } else {
                // Set m holds frames 3m to 3m + 2 in slots 0 to 2 and frame 3m + 3 in slot 3; for
                // example frame 7 uses set 2, slot 1, blending to slot 2.
                var mesh_index = source_frame_index / 3;
                if (_mesh_index != mesh_index) {
                    _mesh_index = mesh_index;
                    // Switching sets replaces every renderer's extra streams with that set's
                    // meshes.
                    mesh_index = (mesh_index - 1) * _mesh_renderers.Length;
                    for (int i = 0; i < _mesh_renderers.Length; i++) {
                        _mesh_renderers[i].additionalVertexStreams = _frame_meshes[mesh_index + i];
                    }
                }

                // The last frame's set was built without slot 3 data, so its stream mesh has no
                // UV0 or UV1 and the base mesh's channels, which hold frame 0, stay in effect.
                if (source_frame_index == _frame_times.Length - 1) {
                    source_frame_index = source_frame_index % 3; dest_frame_index = 3;
                } else {
                    source_frame_index = source_frame_index % 3; dest_frame_index = source_frame_index + 1;
                }
            }

            // One weight per slot, summing to 1; frame 1 at rate 0.5 gives (0, 0.5, 0.5, 0). Being
            // global, it reaches every material that reads _BakeMorphWeight.
            weight = Vector4.zero;
            weight[source_frame_index] = 1.0f - rate;
            weight[dest_frame_index] = rate;
            Shader.SetGlobalVector (_WEIGHT_NAME, weight);
        }
        /// <summary>
        /// Frame found by the last scan, kept so the next scan resumes there.
        /// </summary>
        private int _frame_index;
        /// <summary>
        /// Extra stream set now applied; 0 means only the base mesh is in use.
        /// </summary>
        private int _mesh_index;
    }
}
