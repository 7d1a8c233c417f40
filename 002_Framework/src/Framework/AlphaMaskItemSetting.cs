/*
 * Whenever this component is enabled, it puts its one assigned material on every Renderer and
 * every UI Graphic found by GetComponentsInChildren, which covers this object and its active
 * children.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Framework
{
    public class AlphaMaskItemSetting : MonoBehaviour
    {
        [FormerlySerializedAs("itemMaterial")][SerializeField]
        private Material _item_material;

        #region method

        public void ChangeMaterial()
	    {
		    // Nothing is changed while no material is assigned, and Renderers and Graphics are
		    // handled in the same way.
		    if (transform != null && _item_material != null)
		    {
				Renderer[] components = transform.gameObject.GetComponentsInChildren<Renderer>();
				UnityEngine.UI.Graphic[] components1 = transform.gameObject.GetComponentsInChildren<UnityEngine.UI.Graphic>();

				foreach (Renderer renderer in components)
				{
					if (renderer != null)
					{
						renderer.material = _item_material;
					}
				}
				foreach (UnityEngine.UI.Graphic renderer in components1)
				{
					if (renderer != null)
					{
						renderer.material = _item_material;
					}
				}
			}
	    }
        #endregion

   
#region MonoBehaviour functions

        private void OnEnable()
        {
            ChangeMaterial();
        }

        #endregion
    }

}
