/*
 * Coordinates a screen transition through static state. StartEffect renders the current view into
 * a temporary texture shown on the UI's RawImage, attaches one of three effect components to the
 * UI manager's main camera, and hands it the callback and that RawImage. EndEffect tears these
 * pieces down again, and only one transition is tracked at a time. The fade helpers attach fade
 * components to a given UI object.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;
using Dalvivik.SceneTransition.Effec;
using Dalvivik.SceneTransition.Effect;

namespace Dalvivik.SceneTransition.Effect
{
    public static class SceneTransitionEffect
    {
        //后处理类型,1、2、3
        public static BaseSceneTransitionEffect sceneTransitionEffect;
        public static RenderTexture imageEffect;

        public static GameObject effectUI;

        /// <summary>
        /// Uses the object named UITransition and the radial blur (type 1), then sets repeat so the
        /// animation loops until EndEffect.
        /// </summary>
        public static void StartEffect()
        {
            var ui = GameObject.Find("UITransition");
            StartEffect(1, ui);
            sceneTransitionEffect.repeat = true;
        }

        /// <summary>
        /// The capture runs before the effect component is added. A type outside 1–3 adds no
        /// component and leaves sceneTransitionEffect as it was, which after OnDestroy is null, so
        /// the following AddCallBack throws.
        /// </summary>
        public static void StartEffect(int type, GameObject ui, System.Action callBack = null)
        {
            effectUI = ui;

            var rawImage = ui.GetComponentInChildren<RawImage>();

            ScreenCapture(rawImage);
            Camera mainCamera = UIManager.MainCameraScript;

            CreateEffectCamera(mainCamera, type);

            sceneTransitionEffect.AddCallBack(callBack);
            sceneTransitionEffect.setRawImage(rawImage.gameObject);

            GlobalClient.SoundSystem.PostEvent("UI_Enemy_Encounter_0");
        }

        // 截取屏幕图像
        static void ScreenCapture(RawImage rawImage)
        {
            // The texture is stored before the camera check, so OnDestroy still releases it when
            // there is no Camera.main; in that case the RawImage is left unchanged.
            imageEffect = RenderTexture.GetTemporary(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
            Camera camera = Camera.main;
            if (!camera) return;
            camera.targetTexture = imageEffect;
            camera.Render();
            camera.targetTexture = null;
            rawImage.texture = imageEffect;
        }

        // 挂脚本
        private static void CreateEffectCamera(Camera camera, int type)
        {
            switch (type)
            {
                case 1:
                    sceneTransitionEffect = camera.gameObject.AddComponent<RaidBlur>();
                    break;
                case 2:
                    sceneTransitionEffect = camera.gameObject.AddComponent<VortexBlur>();
                    break;
                case 3:
                    sceneTransitionEffect = camera.gameObject.AddComponent<Distortion>();
                    break;
            }
        }

        // 摧毁挂载脚本
        public static void EndEffect()
        {
            OnDestroy();
        }

        /// <summary>
        /// The effect's own OnDestry runs before the component is destroyed so it can release its
        /// resources, and the RawImage is cleared before the captured texture is released so the UI
        /// does not point at a released texture.
        /// </summary>
        public static void OnDestroy()
        {
            // 摧毁额外挂载脚本
            if (sceneTransitionEffect != null)
            {
                sceneTransitionEffect.OnDestry();
                Object.Destroy(sceneTransitionEffect);
                sceneTransitionEffect = null;
            }

            if (effectUI != null)
            {
                RawImage rawImage = effectUI.GetComponentInChildren<RawImage>();
                rawImage.texture = null;

                effectUI = null;
            }

            if (imageEffect != null)
            {
                RenderTexture.ReleaseTemporary(imageEffect);
                imageEffect = null;
            }
        }

        #region 转场动画
        public static void FadeIn(GameObject ui, System.Action callBack = null)
        {
            var fade = ui.AddComponent<Dalvivik.SceneTransition.Effect.SceneTransitionFadeIn>();
            fade.SetCallBack(callBack);
        }

        /// <summary>
        /// FadeWhite adds a new fade-out component on every call; FadeAlpha only looks up an
        /// existing one, so it must follow FadeWhite on the same object, and otherwise does nothing
        /// and never invokes its callback.
        /// </summary>
        public static void FadeWhite(GameObject ui, System.Action callBack = null)
        {
            var fade = ui.AddComponent<Dalvivik.SceneTransition.Effect.SceneTransitionFadeOut>();
            fade.FadeWhite(callBack);
        }

        public static void FadeAlpha(GameObject ui, System.Action callBack = null)
        {
            var fade = ui.GetComponent<Dalvivik.SceneTransition.Effect.SceneTransitionFadeOut>();
            if (fade != null)
            {
                fade.FadeAlpha(callBack);
            }
        }
        #endregion
    }
}
