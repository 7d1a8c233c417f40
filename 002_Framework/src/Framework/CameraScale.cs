/*
 * Widens the camera's vertical field of view on screens taller than 1334×750 so the reference
 * width stays visible.
 */
using UnityEngine;
namespace Framework
{
    [RequireComponent(typeof(Camera))]
    public class CameraScale : MonoBehaviour {
	
        internal void Awake()
        {
            var width = 1334;
            var height = 750;
            float commonWidth;
            // Example: a 1000×1000 screen gives commonWidth 1334 and ratio 1334/750, turning 60°
            // into about 106.7°; wider screens keep ratio 1.
            if (System.Convert.ToSingle(Screen.height) / Screen.width > System.Convert.ToSingle(height) / width)
            {
                commonWidth = Mathf.RoundToInt(width / (float)Screen.width * Screen.height);
            }
            else
            {
                commonWidth = height;
            }

            var camera = GetComponent<Camera>();
            var ratio = commonWidth/ (height * 1f);
            camera.fieldOfView *= ratio;
        }

    }
}
