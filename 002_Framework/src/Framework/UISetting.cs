/*
 * Keeps a CanvasScaler matching width on screens narrower than 1334:750 and height on wider ones.
 * It rechecks whenever the screen size changes, in edit mode as well.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
[ExecuteInEditMode]
public class UISetting : MonoBehaviour
{
    private int _lastwidth;
    private int _lastheight;
    private CanvasScaler _scalar;
    /// <summary>
    /// Shared by all instances; it holds the match value from the most recent change made by any of
    /// them.
    /// </summary>
    private static float _lastmatch = 0f;
    public static float GetLastMatch()
    {
        return _lastmatch;
    }
    public static readonly Vector2 ReferenceResolution = new Vector2(1334,750);
    private static readonly float _RATIO = ReferenceResolution.x / ReferenceResolution.y;
    void Update()
    {
        if (_lastwidth != Screen.width || _lastheight != Screen.height)
        {
            if (_scalar == null)
            {
                _scalar = GetComponent<CanvasScaler>();
            }

            // With no CanvasScaler the size is not recorded, so the lookup repeats next frame.
            if (_scalar == null)
            {
                return;
            }
            _lastwidth = Screen.width;
            _lastheight = Screen.height;
            // Example: 1024x768 is 1.33, below 1334/750 ≈ 1.78, so width is matched (0); 2436x1125
            // is 2.17, so height is matched (1).
            if ((float)Screen.width / (float)Screen.height < _RATIO)
            {
                _scalar.matchWidthOrHeight = 0f;
            }
            else
            {
                _scalar.matchWidthOrHeight = 1f;
            }
            _lastmatch = _scalar.matchWidthOrHeight;

        }
    }
}
}
