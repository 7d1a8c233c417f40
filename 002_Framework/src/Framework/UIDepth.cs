/*
 * UI depth layers, listed from Bottom through interface, dialog, top, novice, tips and full-screen
 * blur layers.
 */
using UnityEngine;

namespace Framework
{
    public enum UIDepth
    {
        Bottom,
        Interface,
        Interface1,
        Interface2,
        Dialog,//对话窗口
        Top,   //最高级别的窗口
        Novice,//新手的表现层
        Tips,
        TopBlurBottom,   //全屏模糊最底层的
    }
}
