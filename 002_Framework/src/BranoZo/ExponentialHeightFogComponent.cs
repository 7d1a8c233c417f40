using UnityEngine;

namespace BranoZo
{
    /// <summary>
	/// Exponential Height Fog, needs to be picky about which buffer it samples from depending on LIGHTMAP_ON, REFLECTION_BUFFERS
	/// Also handle dev show flags on all of these
	/// </summary>
	[ExecuteInEditMode]
	public class ExponentialHeightFogComponent : MonoBehaviour 
	{
        public ExponentialHeightFog fog = new ExponentialHeightFog();

		public void OnEnable()
		{
            Apply(Camera.main);
		}

        public void OnDisable()
        {
            fog.Clear();
        }

        public void Reset()
		{
			fog.Reset(transform.position.y);
		}

        public void Update()
        {
            Apply(FindCamera());
        }

        public void Apply(Camera c)
        {
            // The fog height always follows this object's y, so the serialized fogHeight is
            // overwritten every apply.
            fog.fogHeight = transform.position.y;
            if (c != null)
                fog.Apply(c.transform.position.y);
            else
                fog.Clear();
        }

        private Camera FindCamera()
        {
            // Camera.current is the fallback for Scene view rendering in edit mode when no main
            // camera exists.
            return Camera.main ? Camera.main : (Camera.current ? Camera.current : null);
        }
    }
}
