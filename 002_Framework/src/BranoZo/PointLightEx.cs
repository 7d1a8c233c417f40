/*
 * Carries one flag that turns a global shader keyword for per-pixel point lights on or off, and
 * blends that flag between environments.
 */
using System;
using UnityEngine;

namespace BranoZo
{
    /// <summary>
    /// 由于url插件无法反射私有方法，会无视Disable，一旦包含，则会出现4点光源问题
    /// 解决方案：
    /// a)避免使用带此shader的材质，改用BranoZo/Lit
    /// b)不用官方url插件；
    /// </summary>
	[Serializable]
	public class PointLightEx
    {
        public bool usePerpixelLight;

        private static class Keywords
        {
            internal const string DYNAMIC_POINT_LIGHTS_4 = "DYNAMIC_POINT_LIGHTS_4";
        }

        public PointLightEx()
        {
        }

        public void LerpUnclamped(PointLightEx a, PointLightEx b, float t)
        {
            // Exact endpoints copy that side. Any value in between enables the flag if either side
            // has it, so a partial blend enables it if any contributor does.
            if (t == 0)
                usePerpixelLight = a.usePerpixelLight;
            else if (t == 1)
                usePerpixelLight = b.usePerpixelLight;
            else
                usePerpixelLight = a.usePerpixelLight || b.usePerpixelLight;
        }

        /// <summary>
        /// Disables the keyword whatever the previous flag was.
        /// </summary>
        public void Reset()
        {
            usePerpixelLight = false;
            Shader.DisableKeyword(Keywords.DYNAMIC_POINT_LIGHTS_4);
        }

        public void Apply()
        {
            //多个环境混合时，有效性可能有误差（任意一个Env有效就全部启用）
            if (usePerpixelLight)
            {
                Shader.EnableKeyword(Keywords.DYNAMIC_POINT_LIGHTS_4);
            }
            else
            {
                Shader.DisableKeyword(Keywords.DYNAMIC_POINT_LIGHTS_4);
            }
        }

        /// <summary>
        /// Disables the keyword only when this instance enabled it, and leaves it as it is
        /// otherwise.
        /// </summary>
        public void Clear()
        {
            if (usePerpixelLight)
            {
                Shader.DisableKeyword(Keywords.DYNAMIC_POINT_LIGHTS_4);
            }
        }
    }
}
