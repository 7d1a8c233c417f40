/*
 * Outlines the rectangles of active Buttons and Toggles with LineRenderers while this component
 * exists, as a debug view of clickable areas. Start launches a coroutine through Main that redraws
 * every outline every two seconds. OnDestroy stops the coroutine and removes the LineRenderers and
 * the material this component created. Each outline is rebuilt from its control's target graphic
 * corners in world space, so moved or resized controls are followed at the next redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Norribex;

namespace Framework
{
    public class UIDebugDrawClickArea : MonoBehaviour
    {
        /// <summary>
        /// Cleared by HideClickArea so that the loop stops after its current pass.
        /// </summary>
        bool _IsOpenClickArea;
        /// <summary>
        /// Non-null while the redraw loop runs. ShowClickArea and HideClickArea test it, so
        /// repeated calls do nothing.
        /// </summary>
        Coroutine _check_coroutine = null;
        /// <summary>
        /// Only renderers added here are tracked. A control that already had a LineRenderer is
        /// reused and left in place on hide.
        /// </summary>
        List<LineRenderer> _added_renderers = new List<LineRenderer>();
        Material _line_material = null;
        public void Start()
        {
            Develop.LogError("Start ShowClickArea ");
            ShowClickArea();
        }

        public void OnDestroy()
        {
            Develop.LogError("OnDestroy ShowClickArea ");
            HideClickArea();
        }
        void ShowClickArea()
        {
            if (_check_coroutine == null)
            {
                _IsOpenClickArea = true;
                Develop.LogError("ShowClickArea ");
                _check_coroutine = Main.StartCoroutine(CheckRedrawArea());
            }
        }

        void HideClickArea()
        {
            if (_check_coroutine != null)
            {
                _IsOpenClickArea = false;
                Main.StopCoroutine(_check_coroutine);
                _check_coroutine = null;
                Develop.LogError("HideClickArea ");
                // Removes only the LineRenderers this overlay added.
                System.Object[] objs = UnityEngine.Object.FindSceneObjectsOfType(typeof(LineRenderer));

                foreach (System.Object o in objs)
                {
                    if (_added_renderers.Contains((LineRenderer)o))
                    {
                        UnityEngine.Object.Destroy((LineRenderer)o);
                    }
                }
                _added_renderers.Clear();
                if (_line_material != null)
                {
                    UnityEngine.Object.Destroy(_line_material);
                    _line_material = null;
                }
            }
        }
        /// <summary>
        /// The wait comes before drawing, so the first outlines appear two seconds after Start. The
        /// flag is checked only after each redraw.
        /// </summary>
        IEnumerator CheckRedrawArea()
        {
            while (true)
            {
                yield return new WaitForSeconds(2);
                RedrawButtonArea();
                RedrawToggleArea();

                if (!_IsOpenClickArea)
                {
                    break;
                }
            }
        }

        void RedrawButtonArea()
        {
            System.Object[] objs = UnityEngine.Object.FindSceneObjectsOfType(typeof(Button));

            foreach (System.Object o in objs)
            {
                Button btn = (Button)o;

                if (!btn.IsActive())
                {
                    continue;
                }

                Graphic target_graphic = btn.targetGraphic;

                if (target_graphic == null)
                {
                    continue;
                }

                RectTransform rect_transform = target_graphic.rectTransform;

                if (rect_transform == null)
                {
                    continue;
                }

                // Buttons are outlined only when their own GameObject carries an Image; toggles
                // have no such check.
                Image img = btn.GetComponent<Image>();

                if (img == null)
                {
                    continue;
                }

                RedrawArea(btn, rect_transform);
            }
        }

        void RedrawToggleArea()
        {
            System.Object[] objs = UnityEngine.Object.FindSceneObjectsOfType(typeof(Toggle));

            foreach (System.Object o in objs)
            {
                Toggle tt = (Toggle)o;

                if (!tt.IsActive())
                {
                    continue;
                }

                Graphic target_graphic = tt.targetGraphic;

                if (target_graphic == null)
                {
                    continue;
                }

                RectTransform rect_transform = target_graphic.rectTransform;

                if (rect_transform == null)
                {
                    continue;
                }

                RedrawArea(tt, rect_transform);
            }
        }

        void RedrawArea(Selectable go, RectTransform rect_transform)
        {
            LineRenderer lr = go.GetComponent<LineRenderer>();

            if (lr == null)
            {
                lr = go.gameObject.AddComponent<LineRenderer>();
                // Recorded so that HideClickArea destroys only renderers this component added.
                _added_renderers.Add(lr);
            }

            lr.useWorldSpace = true;
            // One material is made once and shared by every outlined control.
            if (_line_material == null)
            {
                _line_material = new Material(Shader.Find("Particles/Additive"));
                // HideAndDontSave keeps the material out of the scene and its saved data.
                // HideClickArea destroys it explicitly.
                _line_material.hideFlags = HideFlags.HideAndDontSave;
            }
            lr.sharedMaterial = _line_material;
            lr.sharedMaterial.SetInt("_SrcBlend", 5);
            lr.sharedMaterial.SetInt("_DstBlend", 10);
            lr.sharedMaterial.SetInt("_Cull", 0);
            lr.sharedMaterial.SetInt("_ZWrite", 0);
            lr.sharedMaterial.SetPass(0);
            lr.loop = true;
            lr.sortingOrder = 6;
            lr.SetWidth(0.2f, 0.2f);
            lr.SetVertexCount(4);
            Vector3[] corners = new Vector3[4];
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right in world space,
            // matching useWorldSpace. With loop set, the four points close into a rectangle; the
            // reverse loop only changes the order of assignment.
            rect_transform.GetWorldCorners(corners);
            for (int i = corners.Length - 1; i >= 0; --i)
            {
                Vector3 pos = corners[i];
                lr.SetPosition(i, pos);
            }
        }
    }

}
