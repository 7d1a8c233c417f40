/*
 * Plays a fixed fade on every CanvasRenderer and Image under its object once it starts: a 0.2 s
 * ramp of the color from black to white, a 0.25 s pause, then a 1.3 s alpha ramp from opaque to
 * transparent, after which the stored callback runs. Each stage starts the next from its
 * completion callback, all as coroutines run by Main.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using Norribex;

namespace Dalvivik.SceneTransition.Effect
{
    public class SceneTransitionFadeIn : MonoBehaviour
    {
        /// <summary>
        /// Read only when the sequence finishes, so SetCallBack may be called any time before then,
        /// including right after AddComponent.
        /// </summary>
        Action callBack = null;

        enum FadeType
        {
            Color = 1,
            Alpha = 2
        }

        void Start()
        {
            Main.StartCoroutine(Fade(0.2f, FadeType.Color, () =>
            {
                Main.StartCoroutine(Waite(() =>
                {
                    Main.StartCoroutine(Fade(1.3f, FadeType.Alpha, () =>
                    {
                        FinishTween();
                    }));
                }));
            }));
        }

        public void SetCallBack(Action callBack)
        {
            this.callBack = callBack;
        }

        IEnumerator Waite(Action callBack)
        {
            yield return new WaitForSeconds(0.25f);
            if (callBack != null)
            {
                callBack();
            }
        }

        IEnumerator Fade(float fadeTime, FadeType type, Action callBack)
        {
            float elapsedTime = 0;
            // Timing uses unscaled delta time, so a zero time scale does not stall the fade, and
            // the clamp makes the last step land exactly on 1; with a fadeTime of 0 the loop is
            // skipped and the callback runs at once.
            while (elapsedTime < fadeTime)
            {
                elapsedTime += Time.unscaledDeltaTime;
                float percentage = Mathf.Clamp01(elapsedTime / fadeTime);
                OnFade(type, percentage);
                yield return null;
            }

            if (callBack != null)
            {
                callBack();
            }
        }

        void OnFade(FadeType type, float percentage)
        {
            switch (type)
            {
                case FadeType.Color:
                    SetColor(percentage);
                    break;
                case FadeType.Alpha:
                    SetAlpha(percentage);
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
            // The runtime type must be equal to or a base of CanvasRenderer or Image, so only
            // components of exactly those types match; subclasses of Image are skipped.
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

        private void SetAlpha(float percentage)
        {
            // Alpha runs from 1 down to 0; at 25% it is 0.75. An Image and its CanvasRenderer both
            // receive it and Unity UI multiplies the two, so the visible alpha is about 0.56.
            var alphaFactor = Mathf.Abs(1 - percentage);

            var components = gameObject.GetComponentsInChildren<Component>();
            foreach (var component in components)
            {
                SetAlphaByType(component, alphaFactor);
            }
        }

        void SetAlphaByType(Component c, float alpha)
        {
            if (c.GetType().IsAssignableFrom(typeof(CanvasRenderer)))
            {
                CanvasRenderer canvasRender = c as CanvasRenderer;
                canvasRender.SetAlpha(alpha);
            }

            if (c.GetType().IsAssignableFrom(typeof(Image)))
            {
                Image image = c as Image;
                // Only alpha changes, so the RGB set during the color stage is kept.
                image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
            }
        }

        void FinishTween()
        {
            if (callBack != null)
            {
                callBack();
            }
        }



        void Update()
        {
        }
    }
}
