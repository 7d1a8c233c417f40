/*
 * Streams one square cell of a large world. The constructor derives the cell's world-space bounds
 * from its index, the world origin and the step size. Show creates a root object under the world
 * root on first use. It then starts a coroutine on Norribex.Main that rents terrain and unit
 * objects from Framework.SceneObjectCache and parents them under that root, spreading the units
 * over several frames. Hide and Release stop any load in progress and return every rented object;
 * Hide also deactivates the root and clears Showed. SetWorldRoot must come before the first Show
 * or Hide, because _CheckRoot parents the new root under the world root.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dalvivik.BigWorld
{
    /// <summary>
    /// 步进场景原子
    /// </summary>
    public class SceneBlock
    {
        /// <summary>
        /// Number of scene units placed before the loader waits a frame. The terrain piece is not
        /// counted.
        /// </summary>
        private static int _frame_load_limit = 5;

        /// <summary>
        /// Non-null only while _Load runs, so Show cannot start a second load.
        /// </summary>
        private Coroutine _load_coroutine;
        
        /// <summary>
        /// Every object this block has rented. Hide and Release hand them back and empty the list.
        /// </summary>
        private readonly List<GameObject> _elements = new List<GameObject>();

        private GameObject _root;

        private WorldData _world_data;

        private GameObject _world_root;
        
        /// <summary>
        /// 是否在边界
        /// </summary>
        public bool OutMap = true;

        /// <summary>
        /// 块数据
        /// </summary>
        public BlockData Data { get; private set; }

        /// <summary>
        /// 块显示过？
        /// </summary>
        public bool Showed = false;

        /// <summary>
        /// 世界坐标范围 x起点x  y起点z  z终点x  w终点z
        /// </summary>
        public Vector4 WorldRange { get; private set; }

        public SceneBlock(WorldData world_data, BlockData data)
        {
            _world_data = world_data;
            Data = data;
            // Example: origin (0,0), 4 columns, step 64, index 6 gives column 2, row 1, so bounds
            // (128,64) to (192,128). Origin.y and the second component are world z.
            var begin_vec2 = new Vector2(world_data.Origin.x + data.Index % world_data.ColumnNumber * world_data.SplitStep,
                world_data.Origin.y + data.Index / world_data.ColumnNumber * world_data.SplitStep);
            var end_vec2 = new Vector2(begin_vec2.x + world_data.SplitStep, begin_vec2.y + world_data.SplitStep);
            WorldRange = new Vector4(begin_vec2.x, begin_vec2.y, end_vec2.x, end_vec2.y);
        }

        public void SetWorldRoot(GameObject world_root)
        {
            _world_root = world_root;
        }

        public void Show()
        {
            // Does nothing while loading or once fully shown. Showed is only set when _Load
            // finishes.
            if (_load_coroutine != null || Showed)
            {
                return;
            }

            if (!_CheckRoot())
            {
                return;
            }

            _root.SetActive(true);
            // Returns at once; the objects appear over the following frames.
            _load_coroutine = Norribex.Main.StartCoroutine(_Load());
        }

        private IEnumerator _Load()
        {
            if (Data.TerrainAsset != null)
            {
                var go = Framework.SceneObjectCache.Rent(Data.TerrainAsset);
                if (go != null)
                {
                    go.SetActive(true);
                    go.transform.parent = _root.transform;
                    go.transform.localPosition = Data.LocalPosition;
                    // Face counts quarter turns about Y, so Face 1 turns the terrain 90 degrees.
                    go.transform.localEulerAngles = new Vector3(0, 90 * Data.Face, 0);
                    
                    _elements.Add(go);
                }
            }
            
            var count = 0;
            for (var i = 0; i < Data.SceneUnits.Length; i++)
            {
                var go_info = Data.SceneUnits[i];

                var obj = Framework.SceneObjectCache.Rent(go_info.UnitAsset);
                if (obj != null)
                {
                    obj.SetActive(true);
                    obj.transform.parent = _root.transform;
                    obj.transform.localPosition = go_info.LocalPosition;
                    obj.transform.localEulerAngles = go_info.LocalEuler;
                    obj.transform.localScale = go_info.LocalScale;
                    _elements.Add(obj);
                }

                // With 12 units the coroutine yields after the 5th and 10th, and the last 2 are
                // placed in the third frame.
                if (++count >= _frame_load_limit)
                {
                    count = 0;
                    yield return null;
                }
            }

            Showed = true;
            _load_coroutine = null;
        }

        public void Hide()
        {
            // Objects rented before the stop are already in _elements, so the loop below still
            // returns them.
            if (_load_coroutine != null)
            {
                Norribex.Main.StopCoroutine(_load_coroutine);
                _load_coroutine = null;
            }

            Showed = false;
            // On a block never shown, this creates the root only to deactivate it.
            if (!_CheckRoot())
            {
                return;
            }
            
            foreach (var cur_go in _elements)
            {
                Framework.SceneObjectCache.Return(cur_go);
            }
            
            _elements.Clear();
            _root.SetActive(false);
        }

        private bool _CheckRoot()
        {
            if (_root == null)
            {
                _root = new GameObject($"Block_{Data.Index}");
                // The root sits at the block's start corner at height 0, so local positions in
                // Data are measured from that corner.
                _root.transform.position = new Vector3(WorldRange.x, 0f, WorldRange.y);
                _root.transform.parent = _world_root.transform;
            }

            return _root != null;
        }

        /// <summary>
        /// Unlike Hide, this keeps the root and leaves Showed unchanged.
        /// </summary>
        public void Release()
        {
            if (_load_coroutine != null)
            {
                Norribex.Main.StopCoroutine(_load_coroutine);
                _load_coroutine = null;
            }

            foreach (var cur_go in _elements)
            {
                Framework.SceneObjectCache.Return(cur_go);
            }
            
            _elements.Clear();
        }

        /// <summary>
        /// Outlines WorldRange as a rectangle in the XZ plane at height 0.
        /// </summary>
        public void DrawGizmo()
        {
            var wr = WorldRange;
            Gizmos.DrawLine(new Vector3(wr.x, 0, wr.y), new Vector3(wr.x, 0, wr.w));
            Gizmos.DrawLine(new Vector3(wr.x, 0, wr.w), new Vector3(wr.z, 0, wr.w));
            Gizmos.DrawLine(new Vector3(wr.z, 0, wr.w), new Vector3(wr.z, 0, wr.y));
            Gizmos.DrawLine(new Vector3(wr.z, 0, wr.y), new Vector3(wr.x, 0, wr.y));
        }
    }
}
