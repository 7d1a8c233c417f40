/*
 * Each time Unity raises OnRenderObject for this object, ScreenRenderer.FinalRender(true) is
 * called.
 */
using System;
using UnityEngine;

namespace Norribex
{
    [Serializable]
    public abstract class CanvasScreen : MonoBehaviour
    {
        internal void OnRenderObject()
        {
            ScreenRenderer.FinalRender(true);
        }
    }
}
