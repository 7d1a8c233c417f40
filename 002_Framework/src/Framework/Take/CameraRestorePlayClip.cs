/*
 * Keeps the template defaults: the camera holds its start pose, then blends out to the restore
 * target.
 */
using Framework;
using UnityEngine;
using DG.Tweening;

namespace Framework.Take
{
    public class CameraRestorePlayClip : AbstractCameraTemplatePlayClip
    {
        public CameraRestorePlayClip(TakePlay take_play, TakePlayTrack track, CameraRestoreClipData data) : base(take_play, track, data)
        {
        }
    }
}
