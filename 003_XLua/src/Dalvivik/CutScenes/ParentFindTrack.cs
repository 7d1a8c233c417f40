/*
 * Track for ParentFind clips, bound to a GameObject. It uses the default mixer and adds no code of
 * its own.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace Dalvivik.CutScenes
{
    [TrackColor(0.5f, 0.5f, 0.5f)]
    [TrackClipType(typeof(ParentFindPlayableAsset))]
    [TrackBindingType(typeof(GameObject))]
    public class ParentFindTrack : TrackAsset
    {
    }
}
