/*
 * Holds the saved graphics choices (tier, effect, resolution, texture and frame rate) in one
 * shared instance and turns them into Unity engine settings. Each property first calls
 * Deserialize, which reads PlayerPrefs at most once and only if the tier key exists. Setters then
 * call Serialize. Auto picks all five values from the active graphics tier and a measured frame
 * rate through Grade2Tier, then saves them. The static Set methods are separate: they map menu
 * values, mostly 1 to 3 or 1 to 4, straight onto QualitySettings, Shader and Screen without
 * touching the stored fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Process-wide graphics options. Fields load from PlayerPrefs on the first property access, and
/// every setter writes all five values back.
/// </summary>
public class DalvivikOption
{
    public static readonly DalvivikOption Instance = new DalvivikOption();

    /// <summary>
    /// Becomes true after the first Deserialize, so later accesses use the in-memory fields and
    /// never read PlayerPrefs again.
    /// </summary>
    private bool m_loaded;
    /// <summary>
    /// True only when the tier key already existed at load time; FirstPlay exposes it.
    /// </summary>
    private bool m_init;

    /// <summary>
    /// PlayerPrefs keys; the presence of Tier is what Deserialize takes as proof that options were
    /// saved before.
    /// </summary>
    private static class Keywords
    {
        public const string Tier = "Option.Tier";
        public const string Effect = "Option.Effect";
        public const string Resolution = "Option.Resolution";
        public const string Texture = "Option.Texture";
        public const string Frame = "Option.Frame";
        public const string Init = "Option.Init";
    }

    public DalvivikOption()
    {

    }

    #region Tier / Shader 그래픽 수준

    private int m_tier = 1;  // 일반 / 최고

    public int Tier
    {
        get
        {
            Deserialize();
            return m_tier;
        }
        set
        {
            Deserialize();
            // Any value above 1 is stored as 2, so 5 becomes 2, while 0, 1 and negative values are
            // stored unchanged.
            m_tier = (value > 1) ? 2 : value;
            Serialize();
        }
    }

    public void SetShaderLod()
    {
        // Tier 0 gives LOD 100, tier 1 gives 200, and any other value (normally 2) gives 300.
        Shader.globalMaximumLOD = (Tier == 0) ? 100 : (Tier == 1) ? 200 : 300;
    }

    #endregion

    #region 프레임

    private int m_frame = 1;

    public int Frame
    {
        // Stored as an index, not as fps: 60 or 0 becomes 2, 25 becomes 1, and 15 becomes 0.
        set { Deserialize(); m_frame = (value > 30 || value == 0) ? 2 : (value > 20) ? 1 : 0; Serialize(); }
        // Turns the index back into fps: 0 gives 20, 1 gives 30, and any other value gives 60.
        get { Deserialize(); return (m_frame == 0) ? 20 : (m_frame == 1) ? 30 : 60; }
    }

    public void SetFrame()
    {
        Application.targetFrameRate = Frame;
    }


    public void SetDefaultFrame()
    {
        Application.targetFrameRate = 30;
    }

    #endregion

    #region Shadow

    public bool ShadowMap
    {
        // Not stored; shadows count as on whenever the tier is 1 or above.
        get { return Tier > 0; }
    }

    #endregion

    /// <summary>
    /// Only the exact string "false" turns fog off, so "False" or any other text turns it on; a
    /// null value throws before either branch runs.
    /// </summary>
    public static void SetUI(string value)
    {
        if (value.Equals("false"))
        {
            RenderSettings.fog = false;
        }
        else
        {
            RenderSettings.fog = true;
        }
    }

    /// <summary>
    /// Coroutine that waits three seconds and then reactivates the main canvas, if one exists.
    /// </summary>
    private static IEnumerator SetUIInvoke()
    {
        yield return new WaitForSeconds(3);
        if (Framework.UIManager.MainCanvas)
        {
            Framework.UIManager.MainCanvas.gameObject.SetActive(true);
        }
        
    }

    /// <summary>
    /// Values 1 to 3 map to Disable, HardOnly and All; any other value leaves the shadow setting
    /// unchanged.
    /// </summary>
    public static void SetShadowQuality(int value)
    {
        if (value == 1)
        {
            QualitySettings.shadows = ShadowQuality.Disable;
        }
        else if (value == 2)
        {
            QualitySettings.shadows = ShadowQuality.HardOnly;
        }
        else if (value == 3)
        {
            QualitySettings.shadows = ShadowQuality.All;
        }
    }

    public static void SetShadowResolution(int value)
    {
        if (value == 1)
        {
            QualitySettings.shadowResolution = ShadowResolution.Low;
        }
        else if (value == 2)
        {
            QualitySettings.shadowResolution = ShadowResolution.Medium;
        }
        else if (value == 3)
        {
            QualitySettings.shadowResolution = ShadowResolution.High;
        }
    }

    public static void SetShadowDistance(int value)
    {
        QualitySettings.shadowDistance = value;
    }

    /// <summary>
    /// The native resolution is captured on the first scaling call, so every later percentage is
    /// taken from the original size and scalings do not compound.
    /// </summary>
    private static int _scale_width = 0;
    private static int _scale_height = 0;

    public static void SetResolutionScaling(float value)
    {
        if (_scale_width == 0 && _scale_height == 0)
        {
            _scale_width = Screen.currentResolution.width;
            _scale_height = Screen.currentResolution.height;
        }

        // The value is a percentage: 1920x1080 at 50 gives 960x540, and a result of zero or below
        // is skipped.
        int width = (int)((_scale_width * value) / 100.0f);
        int height = (int)((_scale_height * value) / 100.0f);
        if (width > 0 && height > 0)
            Screen.SetResolution(width, height, true);
    }

    public static void SetShaderQuality(int value)
    {
        if (value == 1)
        {
            Shader.globalMaximumLOD = 80;
        }
        else if (value == 2)
        {
            Shader.globalMaximumLOD = 100;
        }
        else if (value == 3)
        {
            Shader.globalMaximumLOD = 200;
        }
        else if (value == 4)
        {
            Shader.globalMaximumLOD = 1000;
        }
    }

    /// <summary>
    /// masterTextureLimit drops mip levels, so menu value 1 (the lowest) halves each side twice,
    /// value 3 uses full size, and other values change nothing.
    /// </summary>
    public static void SetTextureResolution(int value)
    {
        if (value == 1)
        {
            QualitySettings.masterTextureLimit = 2;
        }
        else if (value == 2)
        {
            QualitySettings.masterTextureLimit = 1;
        }
        else if (value == 3)
        {
            QualitySettings.masterTextureLimit = 0;
        }
    }

    public static void SetPixelLightCount(int value)
    {
        QualitySettings.pixelLightCount = value;
    }

    public static void SetAnisotropicTexture(int value)
    {
        // The menu value is one-based, so 1 selects the first AnisotropicFiltering member.
        QualitySettings.anisotropicFiltering = (AnisotropicFiltering)(value - 1);
    }

    public static void SetAntiAltasing(int value)
    {
        QualitySettings.antiAliasing = value;
    }

    public static void SetResolutionScalingDPI(int value)
    {
        // Converts a percentage to a factor: 150 becomes 1.5.
        QualitySettings.resolutionScalingFixedDPIFactor = value / 100.0f;
    }

    public static void SetBlendWeight(int value)
    {
        // BlendWeights has members for 1, 2 and 4 bones, so a menu value of 3 is remapped to 4.
        if (value == 3)
        {
            value = 4;
        }
        QualitySettings.blendWeights = (BlendWeights)value;
    }

    public static void SetFrameRateLimit(int value)
    {
        Application.targetFrameRate = value;
    }

    public static void SetRefreshRate(int value)
    {
        // Keeps the current width and height in fullscreen and changes only the refresh rate.
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true, value);
    }

    #region Resolution / 해상도

    /// <summary>
    /// 60fps 프레임, FHD 해상도를 유지할 수 있어야 하는 기종 (갤럭시S9 / iPhone 7+)
    /// </summary>
    private const float baseDPI = 169f;

    /// <summary>
    /// 0: QVGA (480 x 270), 1: 갤럭시S6 기준, 2: FHD+++ 휴대폰 (갤럭시S9 / iPhone 7+)
    /// </summary>
    private int m_resolution = 3;

    public int Resolution
    {
        set { Deserialize(); m_resolution = value; Serialize(); }
        get { Deserialize(); return m_resolution; }
    }

    /// <summary>
    /// DPI 비율에 따른  축소 해상도를 구한다.
    /// </summary>
    private void GetResolution(out int width, out int height, float targetDpi)
    {
        // The target-to-screen DPI ratio is capped at 1 so the resolution is never raised; if
        // Screen.dpi reports 0, the ratio is infinite and is capped to 1.
        float clampedDPIRatio = targetDpi / Screen.dpi;
        clampedDPIRatio = Mathf.Min(clampedDPIRatio, 1.0f);

        // Height is rounded to a multiple of 20, with a floor of 270, and width keeps the aspect
        // ratio rounded to a multiple of 4. For example, 2220x1080 at 422 dpi with a 169 target
        // gives 904x440.
        height = Mathf.RoundToInt(Screen.height * clampedDPIRatio * 0.05f) * 20;
        height = Mathf.Max(height, 270);
        width = Mathf.RoundToInt(Screen.width * (float)height / Screen.height * 0.25f) * 4;
    }

    public void GetResolution(out int width, out int height)
    {
        // Case 0 is a fixed 480x270, case 1 uses the base DPI, case 2 uses 1.5 times the base DPI,
        // and 3 or any other value keeps the native screen size.
        switch (Resolution)
        {
            case 0:
                width = 480; height = 270;
                break;
            case 1:
                GetResolution(out width, out height, baseDPI);
                break;
            case 2:
                GetResolution(out width, out height, baseDPI * 1.5f);
                break;
            default:
                width = Screen.width; height = Screen.height;
                break;
        }
    }

    public void SetResolution()
    {
        int width, height;
        GetResolution(out width, out height);

        SetResolution(width, height);
    }

    public void SetResolution(int width, int height)
    {
        // 해상도변경 무력화
    }

    /// <summary>
    /// Follows the same cases as GetResolution, but returns the raw ratio without the cap at 1, so
    /// on low-DPI screens cases 1 and 2 can return more than 1; case 3 and any other value return
    /// 1.
    /// </summary>
    public float GetRenderScale()
    {
        float scale = 1f;
        switch (Resolution)
        {
            case 0:
                scale = 480f / Screen.width;
                break;
            case 1:
                scale = baseDPI / Screen.dpi;
                break;
            case 2:
                scale = baseDPI * 1.5f / Screen.dpi;
                break;
        }

        return scale;
    }
    #endregion

    #region Effect / 이펙트 수준

    /// <summary>
    /// 0: 외곽선 없음, 1: 일반, 2: High-End
    /// </summary>
    private int m_effect = 1;

    public int Effect
    {
        set { Deserialize(); m_effect = value; Serialize(); }
        get { Deserialize(); return m_effect; }
    }

    #endregion

    #region Texture

    /// <summary>
    /// 0: 최저, 1: 일반, 2: 최고
    /// </summary>
    private int m_texture = 1;

    public int Texture
    {
        set { Deserialize(); m_texture = value; Serialize(); }
        get { Deserialize(); return m_texture; }
    }

    public bool FirstPlay
    {
        get { Deserialize(); return m_init; }
    }

    #endregion

    /// <summary>
    /// Tier3 devices get grade 9. Tier2 devices get 3 at 29 fps or more, 2 above 19 fps, and 1
    /// otherwise. Any other tier stays at grade 0.
    /// </summary>
    public void Auto(float fps)
    {
        int level = 0;
        if (Graphics.activeTier == UnityEngine.Rendering.GraphicsTier.Tier3)
        {
            // PC 등의 고사양 기기
            level = 9;
        }
        else if (Graphics.activeTier == UnityEngine.Rendering.GraphicsTier.Tier2)
        {
            // 대부분의 모바일 기기 등
            if (fps >= 29)
            {
                level = 3;
            }
            else if (fps > 19)
            {
                level = 2;
            }
            else
            {
                level = 1;
            }
        }


        // At grade 2 this gives tier 1, effect 1, resolution 1, texture 1 and frame index 0 (20
        // fps); at grade 9 it gives 2, 1, 3, 1 and 2. With only two thresholds, effect and texture
        // never exceed 1.
        m_tier = Grade2Tier(level, 0, 1, 3);
        m_effect = Grade2Tier(level, 0, 2);
        m_resolution = Grade2Tier(level, 0, 2, 3, 9);
        m_texture = Grade2Tier(level, 0, 2);
        m_frame = Grade2Tier(level, 0, 3, 9);
        // Fields are written directly without Deserialize, so any saved choices are overwritten;
        // the next property access loads back these same values.
        Serialize();
    }


    /// <summary>
    /// Returns the last index whose threshold is at or below the grade, which assumes ascending
    /// thresholds. For example, grade 3 with (0, 2, 3, 9) gives 2; a grade below every threshold
    /// gives 0.
    /// </summary>
    private int Grade2Tier(int grade, params int[] thresholds)
    {
        int result = 0;

        for (int i = 0; i < thresholds.Length; ++i)
        {
            if (grade >= thresholds[i])
            {
                result = i; continue;
            }
        }

        return result;
    }

    private void Deserialize()
    {
        if (m_loaded == false)
        {
            if (PlayerPrefs.HasKey(Keywords.Tier))
            {
                m_init = true;
                // Each read falls back to the field's current value, so a missing key keeps the
                // built-in default.
                m_tier = PlayerPrefs.GetInt(Keywords.Tier, m_tier);
                m_effect = PlayerPrefs.GetInt(Keywords.Effect, m_effect);
                m_resolution = PlayerPrefs.GetInt(Keywords.Resolution, m_resolution);
                m_texture = PlayerPrefs.GetInt(Keywords.Texture, m_texture);
                m_frame = PlayerPrefs.GetInt(Keywords.Frame, m_frame);
            }

            m_loaded = true;
        }
    }

    private void Serialize()
    {
        PlayerPrefs.SetInt(Keywords.Tier, m_tier);
        PlayerPrefs.SetInt(Keywords.Effect, m_effect);
        PlayerPrefs.SetInt(Keywords.Resolution, m_resolution);
        PlayerPrefs.SetInt(Keywords.Texture, m_texture);
        PlayerPrefs.SetInt(Keywords.Frame, m_frame);
    }

    /// <summary>
    /// Averages the horizontal and vertical DPI read from Android DisplayMetrics through JNI calls
    /// on the current activity, so it needs the Android player.
    /// </summary>
    public static float GetDPI()
    {
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
        unityActivity.Call<AndroidJavaObject>("getWindowManager").Call<AndroidJavaObject>("getDefaultDisplay").Call("getMetrics", metrics);

        // 720:375, 540:359, 1080:403
        return (metrics.Get<float>("xdpi") + metrics.Get<float>("ydpi")) * 0.5f;
    }
}
