/*
 * Switches tagged cameras on or off when its clip starts, and can put them back when it pauses. On
 * play, it looks up the Lua list of camera tag names, caching it after the first success. It then
 * records the current enabled state of every camera on any listed tag and applies the enable and
 * disable bitmasks by tag index. On pause, the recorded states are written back if revert is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using XLua;
using Dalvivik;

namespace Dalvivik.CutScenes
{
    public class CameraPlayableBehaviour : PlayableBehaviour
    {
        public int enableCameraTags;
        public int disableCameraTags;
        public bool revert;

        private string[] cameraTags;
        /// <summary>
        /// Maps each camera found on the last play to its enabled state before this clip changed
        /// it. Cameras on tags with neither bit set are recorded too.
        /// </summary>
        private Dictionary<Camera, bool> _changed_cameras = new Dictionary<Camera, bool>(5);
        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            _UpdateCamera();
        }

        public override void OnBehaviourPause(Playable playable, FrameData info)
        {
            if (revert)
            { 
                foreach (var kv in _changed_cameras)
                {
                    // Unity's overloaded null check also skips cameras destroyed since the play.
                    if (null == kv.Key)
                        continue;
                    kv.Key.enabled = kv.Value;
                }
            }
        }

        private void _UpdateCamera()
        {
            // The tag list is fetched only once, and a failed fetch is tried again on the next
            // play.
            if (cameraTags == null)
            {
                cameraTags = XLuaExtensions.GetLuaMember<string[]>("Game.Modules.Cutscenes.CutscenesDefine", "CameraTag");
            }
            if (cameraTags == null)
            {
                Develop.LogError("无法获取CameraTags");
                return;
            }
            // Cleared on each play, so a revert restores the states from the latest play only.
            _changed_cameras.Clear();
            //首先找下是否有需要激活的
            for (int i = 0; i < cameraTags.Length; i++)
            {
                var gos = GameObject.FindGameObjectsWithTag(cameraTags[i]);
                if (gos == null)
                    continue;
                // Example: enableCameraTags = 5 and disableCameraTags = 2 enable cameras on tags 0
                // and 2 and disable those on tag 1.
                bool enable = (enableCameraTags & 1 << i) > 0;
                bool disable = (disableCameraTags & 1 << i) > 0;
                for (int j = 0; j < gos.Length; j++)
                {
                    var camera = gos[j].GetComponent<Camera>();
                    if (!camera)
                        continue;
                    _changed_cameras.Add(camera, camera.enabled);
                    if (enable)
                    {
                        camera.enabled = true;
                    }
                    // Checked after enable, so a camera whose tag has both bits set ends up
                    // disabled.
                    if (disable)
                    {
                        camera.enabled = false;
                    }
                }
            }
        }
    }
}
