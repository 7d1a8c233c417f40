/*
 * Keeps a general track's clips as BaseClipData objects at run time, while Unity serializes them
 * through BaseClipDataProxy ScriptableObjects. OnBeforeSerialize does nothing, so the proxy array
 * reflects ClipDatas only after Serialize has run. OnAfterDeserialize rebuilds ClipDatas from each
 * proxy's Data after loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework.Take
{
    [System.Serializable]
    public class CommonTrackData : TakeTrackData, ISerializationCallbackReceiver
    {
        /// <summary>
        /// Unity does not serialize this array; it is rebuilt from _scriptable_datas after every
        /// deserialization.
        /// </summary>
        [System.NonSerialized]
        public BaseClipData[] ClipDatas;

        [SerializeField]
        private BaseClipDataProxy[] _scriptable_datas;

        public ScriptableObject[] ScriptableObjects
        {
            get
            {
                return _scriptable_datas;
            }
        }
        public override TakePlayTrack CreatePlay(TakePlay play, TakePlayGroup group)
        {
            return new CommonPlayTrack(play, group, this);
        }

        public override IEnumerator<BaseClipData> GetClipDatas()
        {
            if (ClipDatas == null)
            {
                yield break;
            }
            foreach (var e in ClipDatas)
            {
                yield return e;
            }
        }

        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
            _Deserialize();
        }

        public void Serialize()
        {
            // When the sizes differ, the proxy array is replaced with a fresh all-null array the
            // same length as ClipDatas.
            int size = ClipDatas != null ? ClipDatas.Length : 0;

            if (_scriptable_datas == null || _scriptable_datas.Length != size)
            {
                _scriptable_datas = new BaseClipDataProxy[size];
            }

            for (int i = 0; i < size; i++)
            {
                var clip_data = ClipDatas[i];
                var proxy = _scriptable_datas[i];

                // A null clip gets a null proxy slot, which keeps the indexes of the two arrays
                // aligned.
                if (clip_data == null)
                {
                    _scriptable_datas[i] = null;
                }
                else
                {
                    // An existing proxy is kept only when it already wraps this exact clip
                    // instance; otherwise CommonRegister.CreateProxy makes a new one.
                    if (proxy == null || proxy.Data != clip_data)
                    {

                        _scriptable_datas[i] = CommonRegister.CreateProxy(clip_data);
                    }
                }
            }
        }

        private void _Deserialize()
        {
            int size = _scriptable_datas != null ? _scriptable_datas.Length : 0;

            if (ClipDatas == null || ClipDatas.Length != size)
            {
                ClipDatas = new BaseClipData[size];
            }

            for (int i = 0; i < size; i++)
            {
                var proxy = _scriptable_datas[i];

                // A null proxy becomes a null clip, so both arrays stay aligned by index.
                if (proxy == null)
                {
                    ClipDatas[i] = null;
                }
                else
                {
                    var clip_data = _scriptable_datas[i].Data;

                    ClipDatas[i] = clip_data;

                }
            }
        }
    }
}
