/*
 * Holds five kinds of camera clip arrays for one camera track: attach, animate, focus, parallel
 * and restore. CopyData makes another track share these arrays by reference. Absorb appends
 * another track's clips onto this track's clips, one array at a time. CreatePlay builds a
 * CameraPlayTrack only when GetIsEmpty finds at least one clip. GetClipDatas merges all five
 * arrays into one sequence ordered by StartTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    /// <summary>
    /// 相机轨面数据
    /// </summary>
    [System.Serializable]
    public class CameraTrackData : TakeTrackData
    {
        /// <summary>
        /// Each of the five arrays may be null or empty, and every method below treats both cases
        /// as holding no clips.
        /// </summary>
        [HideInInspector]
        public AttachCameraClipData[] CameraAttachClipDatas;
        [HideInInspector]
        public CameraAnimateClipData[] CameraAnimateDatas;
        [HideInInspector]
        public CameraFocusClipData[] CameraFocusClipDatas;
        [HideInInspector]
        public CameraParallelClipData[] CameraParallelClipDatas;
        [HideInInspector]
        public CameraRestoreClipData[] CameraRestoreClipDatas;

        /// <summary>
        /// Assigns the array references, so afterwards both tracks point at the same five arrays
        /// and a change to an element shows up in both.
        /// </summary>
        public void CopyData(CameraTrackData target)
        {
            target.CameraAttachClipDatas = CameraAttachClipDatas;
            target.CameraAnimateDatas = CameraAnimateDatas;
            target.CameraFocusClipDatas = CameraFocusClipDatas;
            target.CameraParallelClipDatas = CameraParallelClipDatas;
            target.CameraRestoreClipDatas = CameraRestoreClipDatas;
        }

        /// <summary>
        /// 吸收轨道数据
        /// </summary>
        /// <param name="target"></param>
        public void Absorb(CameraTrackData target)
        {
            // Each of the five blocks follows the same rule. It skips when the source has no
            // clips, takes a clone of the source array when this track has none, and otherwise
            // appends the source clips after this track's own. Example: 2 own attach clips plus 3
            // from target gives 5, with the own ones first.
            if (target.CameraAttachClipDatas != null && target.CameraAttachClipDatas.Length > 0)
            {
                if (CameraAttachClipDatas == null || CameraAttachClipDatas.Length == 0)
                {
                    // Clone copies the array but not the clip objects, so both tracks share the
                    // same clip instances while keeping separate arrays.
                    CameraAttachClipDatas = (AttachCameraClipData[])target.CameraAttachClipDatas.Clone();
                }
                else
                {
                    // Appending through lists builds a new array without sorting or removing
                    // duplicates, so absorbing the same target twice adds its clips twice.
                    List<AttachCameraClipData> clip_list1 = new List<AttachCameraClipData>(CameraAttachClipDatas);
                    List<AttachCameraClipData> clip_list2 = new List<AttachCameraClipData>(target.CameraAttachClipDatas);
                    clip_list1.AddRange(clip_list2);
                    CameraAttachClipDatas = clip_list1.ToArray();
                }
            }

            // The animate, focus, parallel and restore arrays below are merged by the same rule as
            // the attach clips.
            if (target.CameraAnimateDatas != null && target.CameraAnimateDatas.Length > 0)
            {
                if (CameraAnimateDatas == null || CameraAnimateDatas.Length == 0)
                {
                    CameraAnimateDatas = (CameraAnimateClipData[])target.CameraAnimateDatas.Clone();
                }
                else
                {
                    List<CameraAnimateClipData> clip_list3 = new List<CameraAnimateClipData>(CameraAnimateDatas);
                    List<CameraAnimateClipData> clip_list4 = new List<CameraAnimateClipData>(target.CameraAnimateDatas);
                    clip_list3.AddRange(clip_list4);
                    CameraAnimateDatas = clip_list3.ToArray();
                }
            }

            if (target.CameraFocusClipDatas != null && target.CameraFocusClipDatas.Length > 0)
            {
                if (CameraFocusClipDatas == null || CameraFocusClipDatas.Length == 0)
                {
                    CameraFocusClipDatas = (CameraFocusClipData[])target.CameraFocusClipDatas.Clone();
                }
                else
                {
                    List<CameraFocusClipData> clip_list5 = new List<CameraFocusClipData>(CameraFocusClipDatas);
                    List<CameraFocusClipData> clip_list6 = new List<CameraFocusClipData>(target.CameraFocusClipDatas);
                    clip_list5.AddRange(clip_list6);
                    CameraFocusClipDatas = clip_list5.ToArray();
                }
            }

            if (target.CameraParallelClipDatas != null && target.CameraParallelClipDatas.Length > 0)
            {
                if (CameraParallelClipDatas == null || CameraParallelClipDatas.Length == 0)
                {
                    CameraParallelClipDatas = (CameraParallelClipData[])target.CameraParallelClipDatas.Clone();
                }
                else
                {
                    List<CameraParallelClipData> clip_list7 = new List<CameraParallelClipData>(CameraParallelClipDatas);
                    List<CameraParallelClipData> clip_list8 = new List<CameraParallelClipData>(target.CameraParallelClipDatas);
                    clip_list7.AddRange(clip_list8);
                    CameraParallelClipDatas = clip_list7.ToArray();
                }
            }

            if (target.CameraRestoreClipDatas != null && target.CameraRestoreClipDatas.Length > 0)
            {
                if (CameraRestoreClipDatas == null || CameraRestoreClipDatas.Length == 0)
                {
                    CameraRestoreClipDatas = (CameraRestoreClipData[])target.CameraRestoreClipDatas.Clone();
                }
                else
                {
                    List<CameraRestoreClipData> clip_list9 = new List<CameraRestoreClipData>(CameraRestoreClipDatas);
                    List<CameraRestoreClipData> clip_list10 = new List<CameraRestoreClipData>(target.CameraRestoreClipDatas);
                    clip_list9.AddRange(clip_list10);
                    CameraRestoreClipDatas = clip_list9.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns null for a track with no clips in any array, so callers must handle a missing
        /// play track.
        /// </summary>
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            if (GetIsEmpty())
            {
                return null;
            }
            CameraPlayTrack camera_play_track = new CameraPlayTrack(play, group, this);
            return camera_play_track;
        }

        /// <summary>
        /// Returns false as soon as any one array holds a clip, and returns true only when all five
        /// are null or empty.
        /// </summary>
        public bool GetIsEmpty()
        {
            if(CameraAttachClipDatas != null && CameraAttachClipDatas.Length > 0)
            {
                return false;
            }

            if (CameraAnimateDatas != null && CameraAnimateDatas.Length > 0)
            {
                return false;
            }

            if (CameraFocusClipDatas != null && CameraFocusClipDatas.Length > 0)
            {
                return false;
            }

            if (CameraParallelClipDatas != null && CameraParallelClipDatas.Length > 0)
            {
                return false;
            }

            if (CameraRestoreClipDatas != null && CameraRestoreClipDatas.Length > 0)
            {
                return false;
            }

            return true;
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            // The first pass adds up the lengths of the non-null arrays to size one combined
            // buffer.
            int length = 0;

            if (CameraAttachClipDatas != null)
                length += CameraAttachClipDatas.Length;

            if (CameraAnimateDatas != null)
                length += CameraAnimateDatas.Length;

            if (CameraFocusClipDatas != null)
                length += CameraFocusClipDatas.Length;
            
            if (CameraParallelClipDatas != null)
                length += CameraParallelClipDatas.Length;
            
            if (CameraRestoreClipDatas != null)
                length += CameraRestoreClipDatas.Length;

            // There is nothing to enumerate when all five arrays are null or empty.
            if (length == 0)
            {
                yield break;
            }

            BaseClipData[] datas = new BaseClipData[length];

            // index marks the next free slot. Each array is copied in right after the previous
            // one, in the fixed order attach, animate, focus, parallel, restore.
            int index = 0;
            if (CameraAttachClipDatas != null)
            {
                // The first copy starts at slot 0, so the short Array.Copy overload is enough.
                System.Array.Copy(CameraAttachClipDatas, datas, CameraAttachClipDatas.Length);
                index += CameraAttachClipDatas.Length;
            }

            if (CameraAnimateDatas != null)
            {
                // Example: with 2 attach clips and 3 animate clips, the animate clips go into
                // slots 2 to 4 and index becomes 5.
                System.Array.Copy(CameraAnimateDatas, 0, datas, index, CameraAnimateDatas.Length);
                index += CameraAnimateDatas.Length;
            }

            if (CameraFocusClipDatas != null)
            {
                System.Array.Copy(CameraFocusClipDatas, 0, datas, index, CameraFocusClipDatas.Length);
                index += CameraFocusClipDatas.Length;
            }

            if (CameraParallelClipDatas != null)
            {
                System.Array.Copy(CameraParallelClipDatas, 0, datas, index, CameraParallelClipDatas.Length);
                index += CameraParallelClipDatas.Length;
            }

            if (CameraRestoreClipDatas != null)
            {
                System.Array.Copy(CameraRestoreClipDatas, 0, datas, index, CameraRestoreClipDatas.Length);
                index += CameraRestoreClipDatas.Length;
            }

            // Sorts by StartTime in ascending order. Equal start times compare as 0, and
            // Array.Sort is not stable, so clips that start together may come out in any order.
            System.Array.Sort(datas, (e1, e2) =>
            {
                if (e1.StartTime > e2.StartTime)
                {
                    return 1;
                }
                if (e1.StartTime < e2.StartTime)
                {
                    return -1;
                }
                return 0;
            });

            // Yields from the sorted copy, so the stored arrays keep their original order.
            for (int i = 0; i < datas.Length; i++)
            {
                yield return datas[i];
            }
        }
    }
}
