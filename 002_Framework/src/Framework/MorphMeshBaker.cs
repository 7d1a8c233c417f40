/*
 * Bakes a skinned animation into meshes that each pack up to four sampled poses. The clip is
 * stepped to each frame time through the preview graph, every skinned renderer is baked, and
 * positions and normals are packed into vertex, normal, tangent and UV channels. Subclasses learn
 * of each sampled frame through OnSetFrame and receive each finished mesh through OnMeshBake.
 * Process builds the base mesh from frames 3, 1, 2, 0, then one extra mesh per renderer for each
 * run of frames starting at 3, 6, 9 and so on. The usual order is construct, Process, then
 * DestroyAnimator.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework {
    public abstract class MorphMeshBaker : AnimatorPreview {
        /// <summary>
        /// With no frames the baker stays empty and Process returns at once. Only renderers with a
        /// shared mesh get a work entry, packed at the front, so _working_count can be below the
        /// renderer count and RenderIndex maps each entry back to its renderer.
        /// </summary>
        protected MorphMeshBaker (Animator source_animator, AnimationClip clip, float[] frames, SkinnedMeshRenderer[] source_renderers) : base (source_animator, clip) {
            if (frames == null || frames.Length == 0)
                return;

            _frames = frames;
            var frame_count = frames.Length;
            _frame_count = frame_count;
            _source_renderers = source_renderers;
            _workings = new MeshWork[source_renderers.Length];
            _working_count = 0;
            for (int i = 0, count = _workings.Length; i < count; i++) {
                var mesh = source_renderers[i].sharedMesh;
                if (mesh == null)
                    continue;
                var entry = _working_count++;
                _workings[entry].RenderIndex = i;
                _workings[entry].SourceMesh = mesh;
                _workings[entry].VertexCount = mesh.vertexCount;
                _workings[entry].Tangents = new Vector4[mesh.vertexCount];
            }
            // A static scratch mesh, shared by all bakers, receives bakes whose data is only
            // copied out.
            if (_baked_mesh == null)
                _baked_mesh = new Mesh ();
        }

        public void Process () {
            if (_frame_count <= 0)
                return;

            // The base mesh orders frames 3,1,2,0 so that frame 0 sits in slot 3 and is always
            // present for blending the loop back. With fewer than four frames slot 0 holds frame 0
            // too, which the last frame blends towards.
            _BuildFrameMesh (_frame_count > 3 ? 3 : 0, 1, 2, 0);

            for (int i = _working_count - 1; i >= 0; i--) {
                var baking_mesh = _workings[i].BakingMesh;
                baking_mesh.name = _workings[i].SourceMesh.name;
                // UploadMeshData(true) sends the data to the GPU and frees the CPU copy, so the
                // mesh is no longer readable.
                baking_mesh.UploadMeshData (true);
                OnMeshBake (baking_mesh, _workings[i].RenderIndex, 0);
            }

            if (_frame_count > 4) {
                // Set m packs frames 3m to 3m + 3; with 7 frames, set 1 covers frames 3 to 6 and
                // set 2 covers frames 6 to 9, of which only frame 6 exists.
                for (int i = 3, count = _frame_count, mesh_index = 1; i < count; i += 3, mesh_index++) {
                    for (int j = _working_count - 1; j >= 0; j--) {
                        _workings[j].BakingMesh = new Mesh () { name = mesh_index.ToString () };
                    }

                    _BuildFrameMesh (i, i + 1, i + 2, i + 3);

                    for (int j = _working_count - 1; j >= 0; j--) {
                        var baking_mesh = _workings[j].BakingMesh;
                        baking_mesh.UploadMeshData (true);
                        OnMeshBake (baking_mesh, _workings[j].RenderIndex, mesh_index);
                    }
                }
            }
        }

        /// <summary>
        /// Called once the clip is posed at a frame, before that pose is baked.
        /// </summary>
        protected abstract void OnSetFrame (int frame);
        /// <summary>
        /// A mesh_index of 0 is the base mesh; higher values are the extra sets.
        /// </summary>
        protected abstract void OnMeshBake (Mesh frame_mesh, int renderer_index, int mesh_index);

        /// <summary>
        /// Slot layout: frame0 in vertices and normals, frame1 in tangent xy and UV2, frame2 in
        /// tangent zw and UV3, frame3 in UV0 zw and UV1 beside the original UV0 xy.
        /// </summary>
        private void _BuildFrameMesh (int frame0, int frame1, int frame2, int frame3) {
            SetFrameTime (_frames[frame0]);
            OnSetFrame (frame0);
            for (int j = _working_count - 1; j >= 0; j--) {
                var baking_mesh = new Mesh () { name = _workings[j].SourceMesh.name };
                _workings[j].BakingMesh = baking_mesh;
                // An entry's first bake yields a complete mesh with topology and UVs, whose UV0 is
                // kept; later sets copy only vertices and normals, so they carry just the channels
                // added here.
                if (_workings[j].Base_UVs == null) {
                    _BakeMesh (_source_renderers[_workings[j].RenderIndex], baking_mesh);
                    _workings[j].Base_UVs = new List<Vector4> (baking_mesh.vertexCount);
                    baking_mesh.GetUVs (0, _workings[j].Base_UVs);
                } else {
                    _BakeMesh (_source_renderers[_workings[j].RenderIndex], _baked_mesh);
                    baking_mesh.vertices = _baked_mesh.vertices;
                    baking_mesh.normals = _baked_mesh.normals;
                }
            }

            if (_baked_mesh == null)
                _baked_mesh = new Mesh ();

            if (frame1 < _frame_count) {
                SetFrameTime (_frames[frame1]);
                OnSetFrame (frame1);
                for (int j = _working_count - 1; j >= 0; j--) {
                    _BakeMesh (_source_renderers[_workings[j].RenderIndex], _baked_mesh);
                    _workings[j].Positions = _baked_mesh.vertices;
                    _workings[j].Normals = _baked_mesh.normals;
                }

                // Without a frame2, tangent zw is left as (0, 1) and UV3 is not set.
                if (frame2 >= _frame_count) {
                    for (int j = _working_count - 1; j >= 0; j--) {
                        var positions = _workings[j].Positions;
                        var normals = _workings[j].Normals;
                        var vertex_count = _workings[j].VertexCount;
                        var tangents = _workings[j].Tangents;
                        var uv = new List<Vector4> (vertex_count);

                        for (int i = 0; i < vertex_count; i++) {
                            tangents[i] = new Vector4 (positions[i].x, positions[i].y, 0, 1);
                            uv.Add (new Vector4 (positions[i].z, normals[i].x, normals[i].y, normals[i].z));
                        }

                        var frame_mesh = _workings[j].BakingMesh;
                        frame_mesh.tangents = tangents;
                        frame_mesh.SetUVs (2, uv);
                    }
                } else {
                    SetFrameTime (_frames[frame2]);
                    OnSetFrame (frame2);
                    for (int j = _working_count - 1; j >= 0; j--) {
                        var positions = _workings[j].Positions;
                        var normals = _workings[j].Normals;
                        _BakeMesh (_source_renderers[_workings[j].RenderIndex], _baked_mesh);
                        var delta_positions = _baked_mesh.vertices;
                        var delta_normals = _baked_mesh.normals;
                        var vertex_count = _workings[j].VertexCount;
                        var tangents = _workings[j].Tangents;
                        var packed_a = new List<Vector4> (vertex_count);
                        var packed_b = new List<Vector4> (vertex_count);

                        for (int i = 0; i < vertex_count; i++) {
                            tangents[i] = new Vector4 (
                                positions[i].x, positions[i].y,
                                delta_positions[i].x, delta_positions[i].y
                            );
                            packed_a.Add (new Vector4 (positions[i].z, normals[i].x, normals[i].y, normals[i].z));
                            packed_b.Add (new Vector4 (delta_positions[i].z, delta_normals[i].x, delta_normals[i].y, delta_normals[i].z));
                        }

                        var frame_mesh = _workings[j].BakingMesh;
                        frame_mesh.tangents = tangents;
                        frame_mesh.SetUVs (2, packed_a);
                        frame_mesh.SetUVs (3, packed_b);
                    }
                }
            }

            // Without a frame3, UV0 and UV1 are left unset on this mesh.
            if (frame3 >= _frames.Length) {
                return;
            }
            SetFrameTime (_frames[frame3]);
            OnSetFrame (frame3);
            for (int j = _working_count - 1; j >= 0; j--) {
                _BakeMesh (_source_renderers[_workings[j].RenderIndex], _baked_mesh);
                var positions = _baked_mesh.vertices;
                var normals = _baked_mesh.normals;
                var vertex_count = _workings[j].VertexCount;
                var uv = _workings[j].Base_UVs;
                var packing = new List<Vector4> (vertex_count);
                for (int i = 0; i < vertex_count; i++) {
                    // Base_UVs is rewritten in place, keeping the original xy and replacing zw
                    // with this frame's position, and is reused by later sets.
                    uv[i] = new Vector4 (uv[i].x, uv[i].y, positions[i].x, positions[i].y);
                    packing.Add (new Vector4 (positions[i].z, normals[i].x, normals[i].y, normals[i].z));
                }
                var frame_mesh = _workings[j].BakingMesh;
                frame_mesh.SetUVs (0, uv);
                frame_mesh.SetUVs (1, packing);
            }
        }

        private static void _BakeMesh (SkinnedMeshRenderer source_renderer, Mesh baked_mesh) {
            source_renderer.BakeMesh (baked_mesh);
        }

        /// <summary>
        /// Per-renderer bake state reused across sets; Positions and Normals hold frame1 until it
        /// is packed with frame2.
        /// </summary>
        private struct MeshWork {
            public Mesh SourceMesh;
            public int VertexCount;
            public List<Vector4> Base_UVs;
            public int RenderIndex;
            public Mesh BakingMesh;
            public Vector3[] Positions;
            public Vector3[] Normals;
            public Vector4[] Tangents;
        }
        private readonly float[] _frames;
        private readonly int _frame_count;
        private readonly SkinnedMeshRenderer[] _source_renderers;
        private readonly MeshWork[] _workings;
        private readonly int _working_count;
        private static Mesh _baked_mesh;
    }
}
