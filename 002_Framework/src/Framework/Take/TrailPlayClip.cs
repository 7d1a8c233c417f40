/*
 * Clip that draws a ribbon mesh between two named attach points on the take's actor. OnInitialize
 * looks up both points. OnEnter builds the element pool, the vertex pool with its index buffer,
 * the snapshot list and a spline of MaxFrame control points. Each update records the current point
 * positions as a snapshot, feeds the snapshots to the spline and rewrites a row of three vertices
 * per granularity step. Exit or interrupt hides and destroys the mesh.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace Framework.Take {
    public class TrailPlayClip : TakePlayClip {
        public TrailPlayClip(TakePlay take_play, TakePlayTrack track, TrailClipData data)
            : base(take_play, track, data) { }

        [NotNull]
        private TrailClipData _data => (TrailClipData)ClipData;

        private Transform _start_transform;
        private Transform _end_transform;
        /// <summary>
        /// _valid is fixed in OnInitialize. When either point is missing, OnEnter logs and returns,
        /// and the update and exit paths skip all mesh work.
        /// </summary>
        private bool _valid;

        public override float StartTime => _data.StartTime;
        public override float Length => _data.Length;

        public class Element {
            public Vector3 PointStart;
            public Vector3 PointEnd;

            public Element(Vector3 start, Vector3 end) {
                PointStart = start;
                PointEnd = end;
            }

            public Element() {
            }

            public Vector3 Pos => (PointStart + PointEnd) / 2.0f;
        }

        /// <summary>
        /// Stack-based element pool: CountAll counts every element ever made, CountInactive counts
        /// those waiting in the stack, and their difference counts those handed out.
        /// </summary>
        public class ElementPool {
            private readonly Stack<Element> _stack = new Stack<Element>();

            public int CountAll { get; private set; }

            public int CountActive => CountAll - CountInactive;

            public int CountInactive => _stack.Count;

            public ElementPool(int preCount) {
                for(var i = 0; i < preCount; i++) {
                    var m = new Element();
                    _stack.Push(m);
                    CountAll++;
                }
            }

            public Element Get() {
                Element element;
                if (_stack.Count == 0) {
                    element = new Element();
                    CountAll++;
                } else {
                    element = _stack.Pop();
                }

                return element;
            }

            public void Release(Element element) {
                // Only the top of the stack is compared, so releasing the most recently released
                // element again is logged; the element is pushed either way.
                if (_stack.Count > 0 && ReferenceEquals(_stack.Peek(), element))
                    Debug.LogError("Internal error. Trying to destroy object that is already released to pool.");
                _stack.Push(element);
            }
        }

        public override void OnInitialize() {
            base.OnInitialize();
            _start_transform = take_play.Actor.GetTransform(_data.StartPointName);
            _end_transform = take_play.Actor.GetTransform(_data.EndPointName);
            _valid = _start_transform != null && _end_transform != null ;
        }

        public override void OnEnter() {
            base.OnEnter();

            if (!_valid) {
                Develop.LogError("cant find attach point");
                return;
            }

            mElemPool = new ElementPool(_data.MaxFrame);
            // The width is the distance between the two points at entry and stays fixed for the
            // clip; points 0.8 apart give rows reaching 0.4 on each side of the spline.
            mTrailWidth = (_start_transform.position - _end_transform.position).magnitude;
            InitMeshObj();
            InitOriginalElements();
            InitSpline();
        }

        protected override void OnUpdate() {
            // Returns before base.OnUpdate when the clip is invalid or has no mesh, so the base
            // update is skipped too.
            if (!_valid || mVertexPool.MyMesh == null) {
                return;
            }
            base.OnUpdate();

            // The order matters: the head moves to the live positions, a snapshot is inserted
            // behind it, the spline is rebuilt from the snapshots, and only then are vertices
            // written and the mesh updated.
            UpdateHeadElem();
            RecordCurElem();
            RefreshSpline();
            UpdateFade();
            UpdateVertex();
            mVertexPool.LateUpdate(PlayTime);
        }

        public override void OnExit() {
            base.OnExit();

            if (_valid && mVertexPool != null) {
                mVertexPool.SetMeshObjectActive(false);
                mVertexPool.Destroy();
            }
        }

        public override void OnInterrupt() {
            base.OnInterrupt();

            if (_valid && mVertexPool != null) {
                mVertexPool.SetMeshObjectActive(false);
                mVertexPool.Destroy();
            }
        }

        public Vector3 CurHeadPos => (_start_transform.position + _end_transform.position) / 2.0f;

        public float TrailWidth => mTrailWidth;

        private void InitSpline() {
            mSpline.Granularity = _data.Granularity;
            mSpline.Clear();
            for (var i = 0; i < _data.MaxFrame; i++) {
                // All MaxFrame control points start at the current midpoint with normal start
                // minus end, so the spline stays collapsed until snapshots spread it.
                mSpline.AddControlPoint(CurHeadPos, (_start_transform.position - _end_transform.position));
            }
        }

        private void RefreshSpline() {
            // Only the first mSnapshotList.Count control points are overwritten. That count never
            // exceeds MaxFrame, so the index stays inside the points made in InitSpline, and the
            // remaining points keep their earlier values.
            for (var i = 0; i < mSnapshotList.Count; i++) {
                mSpline.ControlPoints[i].Position = mSnapshotList[i].Pos;
                mSpline.ControlPoints[i].Normal = mSnapshotList[i].PointEnd - mSnapshotList[i].PointStart;
            }
            mSpline.RefreshSpline();
        }

        private void UpdateVertex() {
            var pool = mVertexSegment.Pool;
            for (var i = 0; i < _data.Granularity; i++) {
                var v0 = mVertexSegment.VertStart + i * 3;
                // tParam runs from 0 up to (Granularity - 1) / Granularity, so 0 to 0.95 for
                // Granularity 20; mFadeT shortens the sampled spline length while fading.
                var tParam = (float) i / _data.Granularity;
                var fadedParam = tParam * mFadeT;
                var uv = Vector2.zero;

                var pos = mSpline.InterpolateByLen(fadedParam);
                var posNormNormalized = mSpline.InterpolateNormalByLen(fadedParam);

                // The spline normal is normalized and scaled by half the width, so the two outer
                // vertices sit mTrailWidth apart around the centre vertex, with UV x values 0, 0.5
                // and 1.
                Vector3 posInverseNorm = pos + posNormNormalized.normalized * mTrailWidth * 0.5f;
                Vector3 posNorm = pos - posNormNormalized.normalized * mTrailWidth * 0.5f;

                pool.Vertices[v0] = posInverseNorm;
                pool.Colors[v0] = _data.Color;
                uv.x = 0;
                uv.y = tParam;
                pool.UVs[v0] = uv;

                pool.Vertices[v0 + 1] = pos;
                pool.Colors[v0 + 1] = _data.Color;
                uv.x = 0.5f;
                uv.y = tParam;
                pool.UVs[v0 + 1] = uv;

                pool.Vertices[v0 + 2] = posNorm;
                pool.Colors[v0 + 2] = _data.Color;
                uv.x = 1;
                uv.y = tParam;
                pool.UVs[v0 + 2] = uv;
            }

            mVertexSegment.Pool.UVChanged = true;
            mVertexSegment.Pool.VertChanged = true;
            mVertexSegment.Pool.ColorChanged = true;
        }

        private void UpdateIndices() {
            var pool = mVertexSegment.Pool;
            // Each pair of neighbouring rows forms two quads, centre to one edge and centre to the
            // other, each made of two triangles: 12 indices per step over Granularity - 1 steps.
            for (var i = 0; i < _data.Granularity - 1; i++) {
                var v0 = mVertexSegment.VertStart + i * 3;
                var v1 = mVertexSegment.VertStart + (i + 1) * 3;
                var iStart = mVertexSegment.IndexStart + i * 12;

                pool.Indices[iStart] = v1;
                pool.Indices[iStart + 1] = v1 + 1;
                pool.Indices[iStart + 2] = v0;
                pool.Indices[iStart + 3] = v1 + 1;
                pool.Indices[iStart + 4] = v0 + 1;
                pool.Indices[iStart + 5] = v0;

                pool.Indices[iStart + 6] = v1 + 1;
                pool.Indices[iStart + 7] = v1 + 2;
                pool.Indices[iStart + 8] = v0 + 1;
                pool.Indices[iStart + 9] = v1 + 2;
                pool.Indices[iStart + 10] = v0 + 2;
                pool.Indices[iStart + 11] = v0 + 1;
            }
            pool.IndiceChanged = true;
        }

        private void UpdateHeadElem() {
            mSnapshotList[0].PointStart = _start_transform.position;
            mSnapshotList[0].PointEnd = _end_transform.position;
        }

        private void UpdateFade() {
            if (!mIsFading) {
                return;
            }

            // Fade progress uses Time.deltaTime rather than the clip's play time; with mFadeTime
            // 1, mFadeT is 0.75 after 0.25 s.
            mFadeElapsedime += Time.deltaTime;
            var t = mFadeElapsedime / mFadeTime;
            mFadeT = 1 - t;
        }

        private void RecordCurElem() {
            var m = mElemPool.Get();
            m.PointStart = _start_transform.position;
            m.PointEnd = _end_transform.position;
            // Index 0 is the live head, so new snapshots go in at index 1 and push older ones
            // back.
            if (mSnapshotList.Count < _data.MaxFrame) {
                mSnapshotList.Insert(1, m);
            } else {
                // Once the list holds MaxFrame elements, the oldest one at the end goes back to
                // the pool; with MaxFrame 3, [head, a, b] becomes [head, new, a].
                mElemPool.Release(mSnapshotList[mSnapshotList.Count - 1]);
                mSnapshotList.RemoveAt(mSnapshotList.Count - 1);
                mSnapshotList.Insert(1, m);
            }
        }

        private void InitOriginalElements() {
            mSnapshotList.Clear();
            mSnapshotList.Add(new Element(_start_transform.position, _end_transform.position));
            mSnapshotList.Add(new Element(_start_transform.position, _end_transform.position));
        }

        private void InitMeshObj() {
            mVertexPool = new XftWeapon.VertexPool(_data.Material, take_play.Actor.gameObject.layer);
            // Reserves Granularity * 3 vertices and (Granularity - 1) * 12 indices, which is 30
            // and 108 for Granularity 10. Indices are written only once, here, because the
            // topology is fixed.
            mVertexSegment = mVertexPool.GetVertices(_data.Granularity*3, (_data.Granularity - 1)*12);
            UpdateIndices();
        }

        protected Element mHeadElem = new Element();
        protected List<Element> mSnapshotList = new List<Element>();
        protected XftWeapon.Spline mSpline = new XftWeapon.Spline();
        protected float mFadeT = 1.0f;
        protected float mFadeTime = 1.0f;
        protected float mTrailWidth;
        protected ElementPool mElemPool;
        protected bool mIsFading;
        protected float mElapsedTime;
        protected float mFadeElapsedime;

        protected GameObject mMeshObj;
        protected XftWeapon.VertexPool mVertexPool;
        protected XftWeapon.VertexPool.VertexSegment mVertexSegment;
    }
}
