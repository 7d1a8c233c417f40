/*
 * Holds one set of environment settings (fog, shadow, point light, sky light, colour correction
 * and post-process values) and pushes them to the renderer. In unbound mode it applies itself on
 * enable and after each inspector change, using the main or current camera, and clears fog,
 * shadow, point light and sky light on disable. Changing unbound registers or unregisters it with
 * the envBatch on the main camera's UnPostProcessing. A positive blendRadius asks that batch to
 * recompute blend radii. It runs in edit mode, so edits show without entering play mode.
 */
using System;
using UnityEngine;

namespace BranoZo
{
    [ExecuteInEditMode]
    public class UnEnvironment : MonoBehaviour
    {
        [ToggleLeft]
        public bool colorCorrectionOverride = false;
        [ToggleLeft]
        public bool fogOverride = false;
        [ToggleEnd]
        public Light sun;
        public Material skybox;
        [ToggleLeft]
        public bool shadowOverride = false;
        [ToggleLeft]
        public bool pointLightOverride = false;
        [ToggleLeft]
        public bool skyLightOverride = false;

        [ToggleEnd]
        [Space]
        public bool unbound = false;
        /// <summary>
        /// OnValidate compares against this copy so that UpdateUnbound runs only when the unbound
        /// flag actually changes, not on every inspector edit.
        /// </summary>
        bool oldUnbound = false;
        public PostProcessSettings postProcessSettings = new PostProcessSettings();
        public ColorCorrection colorCorrection = new ColorCorrection();
        public ExponentialHeightFog fog = new ExponentialHeightFog();
        public ShadowEx shadow = new ShadowEx();
        public PointLightEx pointLight = new PointLightEx();
        public SkyLight skyLight = new SkyLight();


        [Range(0, 1)]
        public float blendWeight = 1;
        public float priority = 0;
        public float blendRadius = 0;
        [HideInInspector]
        public float distanceBlendWeight = 0;

        public void OnEnable()
        {
            // The skybox is set on every enable, whether or not the component is unbound.
            if (skybox)
                RenderSettings.skybox = skybox;

            if (unbound)
            {
                Apply(Camera.main);
            }
        }
        public void OnDisable()
        {
            if (unbound)
            {
                fog.Clear();
                shadow.Clear();
                pointLight.Clear();
                skyLight.Clear();
            }
        }
        public void OnDestroy()
        {
            colorCorrection.Destroy();
        }

        public void Reset()
        {
            // A component without a collider becomes unbound, since it has no volume to bound it.
            // Fog is then reset around this object's height, a sun is searched for, and OnValidate
            // applies the result.
            unbound = GetComponent<Collider>() == null;
            UpdateUnbound();
            fog.Reset(transform.position.y);
            sun = FindSun();
            shadow.Reset();
            OnValidate();

        }

        public void Apply(Camera c)
        {
            if (fogOverride)
            {
                // Fog takes the camera's height when there is a camera, and falls back to this
                // object's height when c is null, which FindCamera can return.
                fog.Apply(c? c.transform.position.y : transform.position.y);
            }
            else
            {
                fog.Clear();
            }

            // Each override flag chooses Apply or Clear, so a flag switched off removes what an
            // earlier Apply set.
            if (shadowOverride)
                shadow.Apply();
            else
                shadow.Clear();

            if (pointLightOverride)
                pointLight.Apply();
            else
                pointLight.Clear();


            if (skyLightOverride)
                skyLight.Apply();
            else
                skyLight.Clear();
        }

        public void OnValidate()
        {
            if (oldUnbound != unbound)
            {
                oldUnbound = unbound;
                UpdateUnbound();
            }
            // Negative radii are clamped, so -2 becomes 0 and no blend radius update follows.
            blendRadius = Mathf.Max(0, blendRadius);

            if (blendRadius > 0)
            {
                UpdateBlendRadius();
            }

            postProcessSettings.Validate();
            colorCorrection.Validate();
            if (unbound)
            {
                // Only unbound components apply themselves here.
                Apply(FindCamera());
            }

        }

        Camera FindCamera()
        {
            // Prefers Camera.main, then Camera.current, and returns null when neither exists.
            return Camera.main ? Camera.main : (Camera.current ? Camera.current : null);
        }

        Light FindSun()
        {
            // The render settings sun is kept if its object is active, the light is enabled and it
            // is directional. Otherwise the first light that passes the same test is returned, or
            // null if none does. activeSelf checks only the object's own flag, not its parents.
            Light result = RenderSettings.sun;
            //if the current sun is valid (enabled and in the scene)
            if (result && result.gameObject.activeSelf && result.enabled && result.type == LightType.Directional)
                return result; //return that one


            //otherwise
            Light[] lights = FindObjectsOfType(typeof(Light)) as Light[];

            //look through the list of lights
            if (lights != null)
            {
                //for each light
                for (int i = 0; i < lights.Length; i++)
                {
                    result = lights[i];
                    //if the light is enabled and still in the element
                    if (result.gameObject.activeSelf && result.enabled && result.type == LightType.Directional)
                        return result; //return that light to be the sun
                }
            }

            return null;
        }



        public void UpdateUnbound()
        {
            // Does nothing when there is no main camera or it has no UnPostProcessing.
            var cam = Camera.main;
            if (cam)
            {
                var p = cam.GetComponent<UnPostProcessing>();
                if (p)
                {
                    // Passes this component when unbound and null otherwise.
                    p.envBatch.SetUnbound(unbound?this:null);
                    
                }
                    
            }
        }

        private void UpdateBlendRadius()
        {
            var cam = Camera.main;
            if (cam)
            {
                var p = cam.GetComponent<UnPostProcessing>();
                if (p)
                {
                    p.envBatch.UpdateBlendRaidus();
                }

            }
        }

        void OnDrawGizmos()
        {
            Gizmos.DrawIcon(transform.position, "PostProcessLayer.png", true);
        }

        void OnDrawGizmosSelected()
        {

            Gizmos.color = fog.fogInscatteringColor;
            if (fogOverride)
            {
                
                // Draws a vertical line from the object up or down to the fog height at the same x
                // and z.
                Vector3 endPoint = new Vector3(transform.position.x, fog.fogHeight, transform.position.z);
                Gizmos.DrawLine(transform.position, endPoint);
            }

            if (!unbound && blendRadius > 0)
            {
                var col= gameObject.GetComponent<BoxCollider>();

                if(col!=null)
                {
                    // The matrix places the collider's local center and size in the object's
                    // space. The box is grown by blendRadius on each axis, so a size of 4 with a
                    // radius of 1 draws 5 before scaling.
                    Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.localScale);
                    Gizmos.color = Color.green * 0.5f;
                    Gizmos.DrawWireCube(col.center, col.size + Vector3.one * blendRadius);
                }
              
            }
        }

    }
}
