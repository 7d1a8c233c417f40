/*
 * Runs a full-screen camera transition. Each frame it advances a timer, turns it into two progress
 * values capped at 1 and passes them to a shader material, then may scale a UI image by a growing
 * factor. Subclasses supply the material through CreateMaterial, which Start calls once, and can
 * hook OnUpdateMaterial, OnAnimation and OnBlit. AddCallBack schedules an action for after the
 * whole transition plus a small margin. OnDestry stops that action and restores scale, position
 * and timer.
 */
using System.Collections;
using UnityEngine;
using System;
using Dalvivik;

namespace Dalvivik.SceneTransition.Effect
{
    [RequireComponent(typeof(Camera))]
    public class BaseSceneTransitionEffect : MonoBehaviour
    {

        protected Material material;
        protected bool playAnimation = false;
        
        protected GameObject rawImage;
        [Range(1f, 5f)]
        public float playTime = 0.6f;

        [Range(0f, 1f)]
        public float blackTime = 0.6f;

        [Range(1f, 10f)]
        public float a = 6;

        protected float startTime = 0;

        private Vector3 originPos;

        private Coroutine _callback_coroutine;

        public bool repeat;
        private void Start()
        {
            CreateMaterial();

            originPos = transform.position;


        }

        protected virtual void CreateMaterial()
        {

        }

        public void setRawImage(GameObject rawImage)
        {
            this.rawImage = rawImage;
        }

        public void AddCallBack(Action callBack)
        {
            if (callBack != null)
            {
                // Waits playTime + blackTime + 0.1 seconds, which is 1.3 s with the defaults of
                // 0.6 and 0.6. Only the latest coroutine handle is stored.
                this._callback_coroutine = StartCoroutine(CallBack(callBack, playTime + blackTime + 0.1f));
            }
        }

        private IEnumerator CallBack(Action callBack, float time)
        {
            yield return new WaitForSeconds(time);
            callBack();
            _callback_coroutine = null;
        }

        // Update is called once per frame
        void Update()
        {
            // The timer runs whether or not a material exists. timeFactor spans the whole
            // transition, while blackFactor starts at blackTime and stays negative before it. With
            // the defaults, startTime 0.3 gives timeFactor 0.25 and blackFactor -0.5, and 0.9
            // gives 0.75 and 0.5.
            startTime += Time.deltaTime;
            float timeFactor = startTime / (playTime + blackTime);
            float blackFactor = (startTime - blackTime) / playTime;
            timeFactor = Math.Min(1f, timeFactor);
            blackFactor = Math.Min(1f, blackFactor);
            if (material != null)
            {
                // The hook runs before the two shared factors are written, so any value it sets
                // for _TimeFactor or _BlackFactor is replaced.
                OnUpdateMaterial();
                material.SetFloat("_TimeFactor", timeFactor);
                material.SetFloat("_BlackFactor", blackFactor);
            }

            //当背景图时生效
            OnAnimation(timeFactor);
        }

        protected virtual void OnAnimation(float timeFactor)
        {
            if (playAnimation)
            {
                // The scale grows as a * t² / 2. With a = 6 at t = 0.5 the factor is 0.75 and the
                // scale is 1.75. rawImage must have been set through setRawImage before
                // playAnimation is turned on.
                float factor = a * startTime * startTime / 2;


                RectTransform rectTransform = rawImage.GetComponent<RectTransform>();
                rectTransform.localScale = new Vector3(1f + factor, 1f + factor, 1f);

                // When the transition ends, repeat snaps the scale back to 1 and restarts the
                // timer, which also restarts the material factors. Otherwise scaling stops and the
                // last scale stays.
                if (timeFactor >= 1)
                {
                    if (repeat)
                    {
                        rectTransform.localScale = new Vector3(1f, 1f, 1f);
                        startTime = 0;
                    }
                    else
                    {
                        playAnimation = false;
                    }
                }

            }



        }

        protected virtual void OnUpdateMaterial()
        {

        }

        public void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            // Without a material the frame is copied through unchanged.
            if (material != null)
            {
                OnBlit(src, dest);
            }
            else
            {
                Graphics.Blit(src, dest);
            }
        }

        protected virtual void OnBlit(RenderTexture src, RenderTexture dest)
        {
            Graphics.Blit(src, dest, material);
        }

        public virtual void OnDestry()
        {
            if (_callback_coroutine != null)
            {
                StopCoroutine(_callback_coroutine);
            }
            if (rawImage != null)
            {
                RectTransform rectTransform = rawImage.GetComponent<RectTransform>();
                rectTransform.localScale = new Vector3(1f, 1f, 1f);
            }
            transform.position = originPos;

            playAnimation = false;
            startTime = 0f;
        }
    }
}
