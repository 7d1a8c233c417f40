/*
 * An edit-mode and play-mode component that pushes its LinearFog into render settings every frame
 * and clears the fog noise globals when disabled.
 */
using UnityEngine;

namespace BranoZo
{
	[ExecuteInEditMode]
	public class LinearFogComponent : MonoBehaviour 
	{
        public LinearFog fog = new LinearFog();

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
            // LinearFog.Apply ignores the height, so fog is applied even without a camera.
            if (c != null) fog.Apply(c.transform.position.y);
            else fog.Apply(0);
        }

        private Camera FindCamera()
        {
            return Camera.main ? Camera.main : (Camera.current ? Camera.current : null);
        }
    }
}
