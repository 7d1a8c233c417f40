/*
 * Keeps a ScreenRenderer grab registration in step with the GameObject's layer. Enabling registers
 * it, each Update re-checks the layer and moves the registration if the layer changed, and
 * disabling withdraws it. A nonzero _grab_layer_mask means a grab is currently registered under
 * _grab_layer_index, so each EnableGrab is matched by one DisableGrab.
 */
using System;
using UnityEngine;

namespace Norribex
{
    [Serializable]
    public abstract class GrabTexture : MonoBehaviour
    {
 
        private int _grab_layer_mask;
        private int _grab_layer_index;
        
        internal void OnEnable()
        {
            Update();
        }
        
        internal void OnDisable()
        {
            if (_grab_layer_mask!=0)
            {
                ScreenRenderer.DisableGrab(_grab_layer_index);
                _grab_layer_mask = 0;
            }
        }
        
        internal void Update()
        {
            // Layer L becomes bit L-1, whose index L-1 ScreenRenderer.EnableGrab takes; layer 0 grabs nothing.
            var layer_mask = gameObject.layer == 0 ? 0 : 1 << (gameObject.layer - 1);
            
            if (layer_mask == _grab_layer_mask)
            {
                return;
            }
            
            if (_grab_layer_mask!=0)
            {
                ScreenRenderer.DisableGrab(_grab_layer_index);
            }
            
            _grab_layer_mask = layer_mask;
            
            if (layer_mask == 0)
            {
                return;
            }
            
            _grab_layer_index = 0;
            // Counts the trailing zero bits: layer 5 gives mask 16, so the index is 4.
            while ((layer_mask & 1)==0)
            {
                layer_mask >>= 1;
                _grab_layer_index++;
            }
            
            ScreenRenderer.EnableGrab(_grab_layer_index);
        }
    }
}
