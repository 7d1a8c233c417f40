/*
 * Fades the alpha of every CanvasRenderer and Image under its object on request rather than on
 * start: FadeWhite raises alpha from 0 to 1 over 0.3 s and FadeAlpha lowers it from 1 to 0 over
 * 1.3 s, each reporting completion through its callback. Both run as coroutines on Main using
 * unscaled time.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Norribex;

namespace Dalvivik.SceneTransition.Effect
{
    public class SceneTransitionFadeOut : MonoBehaviour
    {
        enum FadeType
        {
            Color = 1,
            Alpha = 2
        }


        void Start()
        {

        }

        public void FadeWhite(Action callBack)
        {
            Main.StartCoroutine(Fade(0, 0.3f, FadeType.Alpha, () =>
            {
                if (callBack != null)
                {
                    callBack();
                }
            }));
        }

        /// <summary>
        /// Calling this while a FadeWhite is still running leaves two coroutines writing alpha each
        /// frame, and whichever writes last in a frame wins.
        /// </summary>
        public void FadeAlpha(Action callBack)
        {
            Main.StartCoroutine(Fade(1, 1.3f, FadeType.Alpha, () =>
            {
                if (callBack != null)
                {
                    callBack();
                }
            }));
        }

        /// <summary>
        /// mode picks the alpha direction in SetAlpha; the clamp makes the final step reach exactly
        /// 0 or 1 before the callback runs.
        /// </summary>
        IEnumerator Fade(int mode, float fadeTime, FadeType type, Action callBack)
        {
            float elapsedTime = 0;
            while (elapsedTime < fadeTime)
            {
                elapsedTime += Time.unscaledDeltaTime;
                float percentage = Mathf.Clamp01(elapsedTime / fadeTime);
                OnFade(type, percentage, mode);
                yield return null;
            }

            if (callBack != null)
            {
                callBack();
            }
        }

        void OnFade(FadeType type, float percentage, int mode)
        {
            switch (type)
            {
                case FadeType.Color:
                    SetColor(percentage);
                    break;
                case FadeType.Alpha:
                    SetAlpha(percentage, mode);
                    break;
            }
        }

        private void SetColor(float percentage)
        {
            var colorFactor = Mathf.Abs(percentage);

            var components = gameObject.GetComponentsInChildren<Component>();
            foreach (var component in components)
            {
                SetColorByType(component, colorFactor);
            }
        }

        void SetColorByType(Component c, float alpha)
        {
            if (c.GetType().IsAssignableFrom(typeof(CanvasRenderer)))
            {
                CanvasRenderer canvasRender = c as CanvasRenderer;
                canvasRender.SetColor(new Color(alpha, alpha, alpha, 1));
            }

            if (c.GetType().IsAssignableFrom(typeof(Image)))
            {
                Image image = c as Image;
                image.color = new Color(alpha, alpha, alpha, 1);
            }
        }

        private void SetAlpha(float percentage, int mode)
        {
            // Mode 0 gives alpha equal to progress, any other mode gives 1 − progress; at 40% that
            // is 0.4 or 0.6.
            var alphaFactor = mode == 0 ? percentage : Mathf.Abs(1 - percentage);

            var components = gameObject.GetComponentsInChildren<Component>();
            foreach (var component in components)
            {
                SetAlphaByType(component, alphaFactor);
            }
        }

        void SetAlphaByType(Component c, float alpha)
        {
            // Matches only components whose exact type is CanvasRenderer or Image, because the
            // runtime type must be assignable from that type.
            if (c.GetType().IsAssignableFrom(typeof(CanvasRenderer)))
            {
                CanvasRenderer canvasRender = c as CanvasRenderer;
                canvasRender.SetAlpha(alpha);
            }

            if (c.GetType().IsAssignableFrom(typeof(Image)))
            {
                Image image = c as Image;
                // Only alpha changes here, so the Image keeps its existing RGB.
                image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
            }
        }

        void Update()
        {
        }
    }
}
