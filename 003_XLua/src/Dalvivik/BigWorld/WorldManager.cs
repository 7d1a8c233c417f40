/*
 * Streams the blocks of a WorldData grid in and out around a player. Init copies the grid metrics
 * into a RuntimeWorldData, recreates the top-level WorldMapRoot object and registers one
 * SceneBlock per distinct block index. SetPlayer should run before Update reads the player's
 * position. Whenever that x/z position falls in a different grid cell, OnIndexChanged recomputes
 * the surrounding blocks from a StrategyMap, shows or hides each one and drops hidden ones from
 * the mapped set. Release releases every registered block and destroys the root.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Dalvivik.BigWorld
{
    public class WorldManager
    {
        public bool Initialized;

        private Transform _player;
        private int _current_scene_index;
        private StrategyMap _stratrgy_map;

        public GameObject WorldMapRoot;

        /// <summary>
        /// Blocks currently in the streamed neighborhood, keyed by block index; always a subset of
        /// _scene_info_obj.
        /// </summary>
        private Dictionary<int, SceneBlock> _mapped = new Dictionary<int, SceneBlock>();
        private Dictionary<int, SceneBlock> _scene_info_obj = new Dictionary<int, SceneBlock>();

        private List<int> _mapped_indices = new List<int>();
        private List<int> _removable_indices = new List<int>();

        public WorldManager() { }

        public static WorldManager CreateWorldManager(WorldData data)
        {
            if (data == null) return null;

            WorldManager inst = new WorldManager();
            inst.Init(data);
            return inst;
        }

        public RuntimeWorldData WorldData { get; private set; }

        public void Init(WorldData data)
        {
            WorldData = new RuntimeWorldData();
            WorldData.WorldRange = new Vector4(data.Origin.x, data.Origin.y, data.Size.x, data.Size.y);

            if (data.Blocks.Length == 0)
            {
                WorldData.Column = 0;
                WorldData.Row = 0;
            }
            else
            {
                WorldData.Column = data.ColumnNumber;
                // Row count comes from the last block's Index, so blocks must be stored in index
                // order. For example, last index 99 with 10 columns gives 100 / 10 = 10 rows,
                // while integer division drops a partial last row (last index 94 gives 9).
                WorldData.Row = (data.Blocks[data.Blocks.Length - 1].Index + 1) / WorldData.Column;
            }

            WorldData.SplitStep = data.SplitStep;
            WorldData.InstanceCount = data.InstanceCount;

            // The leading slash limits the search to top-level objects, and any existing root is
            // destroyed so that repeated Init calls leave only one.
            WorldMapRoot = GameObject.Find("/WorldMapRoot");
            if (WorldMapRoot != null)
            {
                GameObject.DestroyImmediate(WorldMapRoot);
            }

            WorldMapRoot = new GameObject("WorldMapRoot");
            if (WorldData.BlockCount > 0)
            {
                // Integer division runs first: 800 instances over 100 blocks gives 8 * 16 = 128.
                WorldMapRoot.transform.hierarchyCapacity = WorldData.InstanceCount / WorldData.BlockCount * 16;
            }

            // Origin.y is used as the world z coordinate, so the grid lies on the x/z plane.
            WorldMapRoot.transform.position = new Vector3(data.Origin.x, 0.0f, data.Origin.y);

            foreach (SceneBlock i in data.GenerateBlock())
            {
                // For duplicate block indices, the first block created is kept.
                if (_scene_info_obj.ContainsKey(i.Data.Index))
                    continue;

                i.SetWorldRoot(WorldMapRoot);
                _scene_info_obj.Add(i.Data.Index, i);
            }

            _stratrgy_map = new StrategyMap(StrategyMap.LoadingStrategyMap, 3, 3);
        }

        public void SetPlayer(Transform player)
        {
            _player = player;

            int index = _GetIndex(_player.position.x, _player.position.z);
            OnIndexChanged(index);
        }

        public void Update()
        {
            // With no blocks there is nothing to stream, and the player is not read.
            if (WorldData.BlockCount <= 0) return;

            int index = _GetIndex(_player.position.x, _player.position.z);
            if (index != _current_scene_index)
            {
                OnIndexChanged(index);
            }
        }

        private int _GetIndex(float x, float z)
        {
            // Floor keeps negative offsets in lower cells: with origin x 0 and step 100, x = 250
            // gives cell 2 and x = -1 gives -1 before clamping; z is not clamped.
            int scene_index_x = Mathf.FloorToInt((x - WorldData.WorldRange.x) / WorldData.SplitStep);
            int scene_index_z = Mathf.FloorToInt((z - WorldData.WorldRange.y) / WorldData.SplitStep);
            // Row-major index, e.g. cell (3, 2) with 10 columns gives 2 * 10 + 3 = 23; x is
            // clamped, so a cell past the left or right edge stays in the same row's edge column.
            scene_index_x = Mathf.Clamp(scene_index_x, 0, WorldData.Column - 1);
            return scene_index_z * WorldData.Column + scene_index_x;
        }

        /// <summary>
        /// Collects one candidate world block index per strategy-map cell around center_index;
        /// MapIndex returns -1 for cells it cannot place, and those are skipped.
        /// </summary>
        private void _GetMappedBlockIndex(int center_index, ref List<int> mapped_indices)
        {
            mapped_indices.Clear();

            int map_length = _stratrgy_map.MapLength;

            for (int i = 0; i < map_length; i++)
            {
                int map_index = BigWorldHelper.MapIndex(
                    i,
                    _stratrgy_map.CenterIndex,
                    _stratrgy_map.MapColumnCount,
                    center_index,
                    WorldData.Row,
                    WorldData.Column);

                if (map_index == -1) continue;

                mapped_indices.Add(map_index);
            }
        }

        /// <summary>
        /// Blocks are first flagged OutMap, and the flag is then cleared for each block still in
        /// the new neighborhood, so only blocks that left it stay flagged.
        /// </summary>
        public void OnIndexChanged(int current_index)
        {
            _current_scene_index = current_index;

            // 先将上一个块全部标记失效
            foreach (KeyValuePair<int, SceneBlock> kvp in _mapped)
            {
                kvp.Value.OutMap = true;
            }

            _GetMappedBlockIndex(_current_scene_index, ref _mapped_indices);

            for (int i = 0; i < _mapped_indices.Count; i++)
            {
                int mapped_index = _mapped_indices[i];

                // 存在空块，跳过
                if (!_scene_info_obj.ContainsKey(mapped_index))
                    continue;

                if (!_mapped.ContainsKey(mapped_index))
                {
                    _mapped.Add(mapped_index, _scene_info_obj[mapped_index]);
                    _scene_info_obj[mapped_index].OutMap = false;
                }
                else
                {
                    _mapped[mapped_index].OutMap = false;
                }
            }

            _removable_indices.Clear();

            foreach (KeyValuePair<int, SceneBlock> kvp in _mapped)
            {
                SceneBlock block = kvp.Value;

                if (block.OutMap)
                {
                    block.Hide();
                    _removable_indices.Add(kvp.Key);
                }
                else
                {
                    int map_index = BigWorldHelper.MapIndex(kvp.Key, _current_scene_index, WorldData.Column, _stratrgy_map.CenterIndex, _stratrgy_map.MapRowCount, _stratrgy_map.MapColumnCount);
                    StrategyBlockFlag flag = _stratrgy_map.GatBlockFlag(map_index);
                    // Center and Show blocks stay mapped, while Hide blocks are hidden and queued
                    // for removal just like blocks that left the neighborhood.
                    switch (flag)
                    {
                        case StrategyBlockFlag.Center:
                        case StrategyBlockFlag.Show:
                            block.Show();
                            break;
                        case StrategyBlockFlag.Hide:
                            block.Hide();
                            _removable_indices.Add(kvp.Key);
                            break;
                    }
                }
            }

            // Removal waits until here because removing from _mapped while enumerating it throws
            // InvalidOperationException.
            foreach (int i in _removable_indices)
            {
                _mapped.Remove(i);
            }
            _removable_indices.Clear();
        }

        public void Release()
        {
            // Mapped blocks are only dropped from the set here, not hidden; each registered block
            // is then released once through _scene_info_obj.
            _mapped.Clear();

            foreach (KeyValuePair<int, SceneBlock> kvp in _scene_info_obj)
            {
                kvp.Value.Release();
            }
            _scene_info_obj.Clear();

            _mapped_indices.Clear();
            _removable_indices.Clear();

            GameObject.DestroyImmediate(WorldMapRoot);
        }

        public void OnDrawGizmos()
        {
            foreach (KeyValuePair<int, SceneBlock> kvp in _mapped)
            {
                kvp.Value.DrawGizmo();
            }

            // The current cell may have no mapped block, so the outline is drawn only when it
            // does.
            if (!_mapped.ContainsKey(_current_scene_index))
                return;

            SceneBlock cur_block = _mapped[_current_scene_index];
            Gizmos.color = Color.blue;
            Vector4 block_range = cur_block.WorldRange;
            // Traces a rectangle at height 0, using the x and z of WorldRange as its two x edges
            // and y and w as its two z edges.
            Gizmos.DrawLine(new Vector3(block_range.x, 0.0f, block_range.y), new Vector3(block_range.x, 0.0f, block_range.w));
            Gizmos.DrawLine(new Vector3(block_range.x, 0.0f, block_range.w), new Vector3(block_range.z, 0.0f, block_range.w));
            Gizmos.DrawLine(new Vector3(block_range.z, 0.0f, block_range.w), new Vector3(block_range.z, 0.0f, block_range.y));
            Gizmos.DrawLine(new Vector3(block_range.z, 0.0f, block_range.y), new Vector3(block_range.x, 0.0f, block_range.y));
        }
    }
}
