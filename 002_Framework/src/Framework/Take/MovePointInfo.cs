/*
 * Plain value-type pose of position, rotation and scale; its default has zero scale and an
 * all-zero quaternion, which is what a failed offset lookup returns.
 */
using UnityEngine;
using UnityEngine.Playables; 

namespace Framework.Take{
    //åŠ¨ç”»å‰ªè¾‘ç‚¹ä½å½“å‰çš„åæ ‡ã€å››å…ƒè§’çŠ¶æ€ä»¥åŠç¼©æ”¾
    public struct MovePointInfo{
        public UnityEngine.Vector3 Position;
        public UnityEngine.Quaternion Rotation;
        public UnityEngine.Vector3 Scale;
        public MovePointInfo(UnityEngine.Vector3 vec, UnityEngine.Quaternion rot, UnityEngine.Vector3 scale)
        {
            Position = vec;
            Rotation = rot;
            Scale = scale;
        }
    }
}
