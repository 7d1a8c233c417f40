/*
 * Shows one 3D model at a time under a fixed attach point for dialogue display. ShowModel hides
 * whatever is shown, then reuses a copy cached under the source object's name or instantiates a
 * new one, parents it with a zero local pose and moves its whole hierarchy to the UIDialogue
 * layer. A single shared instance is loaded from a prefab on demand and kept across scene loads.
 * StaticRelease destroys its cached copies and forgets it, so the next access loads afresh.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Framework.Take
{
    public class TakeDialogueImageController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _3dmodel_attach;
        private GameObject _current_model;
        private static TakeDialogueImageController _static_instance;
        private Dictionary<string, GameObject> _actor_models = new Dictionary<string, GameObject>();

        public void ShowModel(GameObject obj)
        {
            HideModel();
            if (obj == null)
            {
                Develop.LogError("null obj");
                return;
            }
            // The cache key is only the name, so two different sources with the same name share
            // the first one's copy.
            if (!_actor_models.TryGetValue(obj.name, out _current_model))
            {
                _current_model = Instantiate(obj);
                if (_current_model != null)
                {
                    _actor_models[obj.name] = _current_model;
                    _current_model.transform.parent = _3dmodel_attach.transform;
                    _current_model.transform.localPosition = Vector3.zero;
                    _current_model.transform.localRotation = Quaternion.identity;
                    Norribex.EntityUtil.SetLayerRecursivley(_current_model, LayerMask.NameToLayer("UIDialogue"));
                }
            }
            if (_current_model != null)
            {
                _current_model.SetActive(true);
            }
        }

        public void HideModel()
        {
            if (_current_model != null)
            {
                _current_model.SetActive(false);
            }
            _current_model = null;
        }

        public void Release()
        {
            foreach (var item in _actor_models)
            {
                // DestroyImmediate removes each copy at once, before the dictionary is cleared.
                DestroyImmediate(item.Value);
            }
            _actor_models.Clear();
        }

        public static TakeDialogueImageController StaticInstance
        {
            get
            {
                // Unity's null check also catches a destroyed instance, so a fresh one is loaded
                // from the prefab in that case too.
                if (_static_instance == null)
                {
                    // 处理 _static_instance 重置的情况
                    var obj = AssetManager.LoadSync("Scenario/Dialogue3DAttach.prefab", null, false, true) as GameObject;
                    if (obj == null)
                    {
                        Develop.LogError("this component should be used while playing by now");
                        return null;
                    }
                    obj = Object.Instantiate(obj);
                    if (obj != null)
                    {
                        GameObject.DontDestroyOnLoad(obj);
                        _static_instance = obj.GetComponent<TakeDialogueImageController>();
                    }
                }
                return _static_instance;
            }
        }

        public static void StaticRelease()
        {
            if (_static_instance == null)
            {
                return;
            }
            _static_instance.Release();
            _static_instance = null;
        }
    }
}
