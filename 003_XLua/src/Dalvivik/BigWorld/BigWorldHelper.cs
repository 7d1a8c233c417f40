/*
 * Does index arithmetic for grids stored row by row (index = row * columns + column) and converts
 * between file, asset and resource path strings. MapIndex carries a cell from one grid to another
 * by its row and column offset from each grid's centre. GetNearbyIndices collects the square of
 * cells around a centre, and GetRectIndices the rectangle between two corners. Both drop any index
 * at or beyond total. The path helpers work by locating "Assets/" or AssetRootPath within the
 * string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dalvivik.BigWorld
{
    public static class BigWorldHelper
    {
        public static string AssetRootPath = "Assets/Asset/";

        /// <summary>
        /// 这是个简化版的函数，只按偏移映射。越界的情况都返回 -1
        /// </summary>
        public static int MapIndex(int src_index, int src_center_index, int src_column, int dst_center_index, int dst_row, int dst_column)
        {
            // A zero column count would make the divisions below throw, so it is reported as out
            // of range instead.
            if (src_column == 0 || dst_column == 0)
            {
                return -1;
            }

            // Example: source grid with 3 columns, centre 4 (row 1, column 1), index 0 (row 0,
            // column 0) gives row and column offsets of -1. With target centre 12 in 5 columns
            // (row 2, column 2) and 5 rows, the result is row 1, column 1, so 6.
            var row_delt = src_index / src_column - src_center_index / src_column;

            var column_delt = src_index % src_column - src_center_index % src_column;

            var dst_center_row = dst_center_index / dst_column;
            var dst_center_column = dst_center_index % dst_column;
            
            var dst_row_index = dst_center_row + row_delt;
            // An offset that leaves the target grid returns -1 rather than wrapping into a
            // neighbouring row.
            if (dst_row_index < 0 || dst_row_index >= dst_row)
            {
                return -1;
            }

            var dst_column_index = dst_center_column + column_delt;
            // The column is checked separately, because a column past the edge would otherwise
            // land in the next row's range of indices.
            if (dst_column_index < 0 || dst_column_index >= dst_column)
            {
                return -1;
            }

            return dst_row_index * dst_column + dst_column_index;
        }

        /// <summary>
        /// 获得周围可用的Chunk Index 数组
        /// </summary>
        /// <returns>数组 按行排列</returns>
        public static List<int> GetNearbyIndices(int center_index, int total, int column_number, int range_class)
        {
            var lst = new List<int>();
            var center_row_index = center_index / column_number;
            var center_column_index = center_index % column_number;

            var row_head = Mathf.Max(0, center_row_index - range_class);
            // total / column_number can point one row past the last full row, for example total 10
            // and 3 columns gives row 3. The index < total test below then drops 10 and 11 and
            // keeps 9.
            var row_tail = Mathf.Min(total / column_number, center_row_index + range_class);
            var column_head = Mathf.Max(0, center_column_index - range_class);
            var column_tail = Mathf.Min(column_number - 1, center_column_index + range_class);

            // Example: centre 4, total 9, 3 columns, range 1 gives rows 0..2 and columns 0..2, so
            // the result is 0,1,2,3,5,6,7,8.
            for (var cur_row_index = row_head; cur_row_index <= row_tail; cur_row_index++)
            {
                for (var cur_column_index = column_head; cur_column_index <= column_tail; cur_column_index++)
                {
                    var index = cur_row_index * column_number + cur_column_index;
                    // The centre itself is left out. GetRectIndices keeps every cell in its range.
                    if (index < total && index != center_index)
                    {
                        lst.Add(index);
                    }
                }
            }

            return lst;
        }

        /// <summary>
        /// The corners may come in any order, because min and max put them in order. Example with 3
        /// columns: head 5 (row 1, column 2) and tail 1 (row 0, column 1) give 1,2,4,5.
        /// </summary>
        public static List<int> GetRectIndices(int head_index, int tail_index, int total, int column_number)
        {
            var lst = new List<int>();
            var head_column_index = head_index % column_number;
            var tail_column_index = tail_index % column_number;
            var head_row_index = head_index / column_number;
            var tail_row_index = tail_index / column_number;
            var head_row_index_min = Mathf.Min(head_row_index, tail_row_index);
            var head_row_index_max = Mathf.Max(head_row_index, tail_row_index);
            var head_column_index_min = Mathf.Min(head_column_index, tail_column_index);
            var head_column_index_max = Mathf.Max(head_column_index, tail_column_index);
            for (var cur_row_index = head_row_index_min; cur_row_index <= head_row_index_max; cur_row_index++)
            {
                for (var cur_column_index = head_column_index_min; cur_column_index <= head_column_index_max; cur_column_index++)
                {
                    var index = cur_row_index * column_number + cur_column_index;
                    if (index < total)
                    {
                        lst.Add(index);
                    }
                }
            }

            return lst;
        }

        #region 路径处理

        public static string FilePathToAssetPath(string path)
        {
            // Backslashes are replaced first, so a Windows path finds "Assets/" too. A path
            // without it still makes Substring throw.
            path = path.Replace("\\", "/");
            var resource_path_index = path.IndexOf("Assets/");
            // The first "Assets/" wins: "C:/Proj/Assets/Asset/a.prefab" becomes
            // "Assets/Asset/a.prefab".
            path = path.Substring(resource_path_index);
            return path;
        }

        public static string AssetPathToResourcePath(string path)
        {
            // Cuts everything up to and including AssetRootPath, so "Assets/Asset/Map/a.prefab"
            // gives "Map/a.prefab". ResourcePathToAssetPath puts the prefix back.
            var result_index = path.IndexOf(AssetRootPath, StringComparison.Ordinal) + AssetRootPath.Length;
            return path.Substring(result_index);
        }

        public static string ResourcePathToAssetPath(string path)
        {
            return AssetRootPath + path;
        }

        public static string GetAssetNameFromPath(string asset_path)
        {
            // "Assets/Asset/Map/a.prefab" gives "a". With no slash, LastIndexOf returns -1, so the
            // name starts at index 0.
            var index_head = asset_path.LastIndexOf("/", StringComparison.Ordinal) + 1;
            var index_tail = asset_path.LastIndexOf(".", StringComparison.Ordinal);
            return asset_path.Substring(index_head, index_tail - index_head);
        }

        #endregion
    }
}
