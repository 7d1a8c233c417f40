/*
 * Exercises the screen post-process effects on one camera by replaying a render by hand, with the
 * device type and the private activation flag forced and later restored. Effects are added through
 * Add, which keeps the camera object inactive while the shader is assigned. The private material
 * field is then read back to see what an effect uploaded. Frame advances the engine by 0.1 s, then
 * fires the pre-cull and post-render hooks and OnGUI in that order, as a camera render would.
 * Dispose destroys the camera and scene objects before restoring the device and flag and
 * refreshing the active components.
 */
using System;
using System.Linq;
using System.Reflection;
using BranoZo;
using Norribex;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace Tests;

/// <summary>The post-process stack on a device that activates it (Metal); Frame() plays the camera render.</summary>
public class VisualScreenEffectTests : IDisposable
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Private static flag of ScreenEffect; tests reset it to 0 and Dispose writes the saved value
    /// back.
    /// </summary>
    static readonly FieldInfo Activated = typeof(ScreenEffect).GetField("_is_activated_flag", Any);
    readonly GraphicsDeviceType _device = SystemInfo.graphicsDeviceType;
    /// <summary>
    /// Captured before the constructor overwrites it, so Dispose can restore the value other tests
    /// saw.
    /// </summary>
    readonly object _flag = Activated.GetValue(null);
    readonly GameObject _go = new GameObject("visual camera"), _scene = new GameObject("visual scene");
    readonly Camera _camera;

    public VisualScreenEffectTests()
    {
        TestEnvironment.Start();
        // Metal is the device type the stack activates on; the original type is restored in
        // Dispose.
        SystemInfo.graphicsDeviceType = GraphicsDeviceType.Metal;
        Activated.SetValue(null, 0);   // checked afresh, as on a device's first run
        // The camera object stays inactive so no effect enables until a test has configured it and
        // calls SetActive(true).
        _go.SetActive(false);
        _camera = _go.AddComponent<Camera>();
    }

    public void Dispose()
    {
        UnityEngine.Object.DestroyImmediate(_go);
        UnityEngine.Object.DestroyImmediate(_scene);
        SystemInfo.graphicsDeviceType = _device;
        Activated.SetValue(null, _flag);
        new ScreenRenderer(_camera).UpdateActiveComponents();   // drops the camera hooks again
    }

    /// <summary>Adds an effect with its shader, as the scene's serialized data holds it.</summary>
    T Add<T>(bool with_shader = true) where T : ScreenEffect
    {
        // AddComponent on an active object would run OnEnable at once, before the shader is
        // assigned; deactivating first defers that until the field is set, and the previous active
        // state is then put back.
        var active = _go.activeSelf;
        _go.SetActive(false);
        var effect = _go.AddComponent<T>();
        // With with_shader false, or an effect that names no shader, the field stays unset; the
        // inert test relies on this.
        if (with_shader && effect.ShaderName != null)
            typeof(ScreenEffect).GetField("_shader", Any).SetValue(effect, Shader.Find(effect.ShaderName));
        _go.SetActive(active);
        return effect;
    }

    /// <summary>
    /// Scene objects hang under _scene so Dispose removes them in one call.
    /// </summary>
    GameObject Child(string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(_scene.transform);
        return go;
    }

    /// <summary>
    /// Reads the private material field; null means the effect currently holds no material, as
    /// after the fade closes.
    /// </summary>
    static Material MaterialOf(ScreenEffect effect) => (Material)typeof(ScreenEffect).GetField("material", Any).GetValue(effect);

    void Frame(int count = 1)
    {
        for (var i = 0; i < count; i++)
        {
            EngineLoop.Frame(0.1f);
            // The pre-cull message and callback come before post-render, matching a real camera's
            // order; OnGUI runs last.
            _go.SendMessage("OnPreCull", SendMessageOptions.DontRequireReceiver);
            Camera.onPreCull?.Invoke(_camera);
            Camera.onPostRender?.Invoke(_camera);
            _go.SendMessage("OnGUI", SendMessageOptions.DontRequireReceiver);
        }
    }

    [Fact]
    public void FadeAndBlur_ChainOnOneCamera_AndFadeInClosesItself()
    {
        var blur = Add<ScreenBlur>();
        var fade = Add<ScreenFade>();
        fade.enabled = false;
        _go.SetActive(true);
        blur.BlurIn();                                   // UIEffectManager.OnCrossBlurIn
        fade.FadeIn();                                   // UIManager.FadeIn
        Frame(2);
        // After 0.2 s the fade has started lowering alpha but is not done.
        Assert.InRange(MaterialOf(fade).GetColor("_FadeColor").a, 0.7f, 0.95f);
        Assert.NotEqual(Vector4.zero, MaterialOf(blur).GetVector("_Parameter"));

        Frame(12);                                       // the fade closes itself in a coroutine
        // 14 frames in total is 1.4 s; by then the blur radius has settled at 2.5.
        Assert.Equal(2.5f, blur.Radius, 3);
        Assert.False(fade.enabled);
        Assert.Null(MaterialOf(fade));

        fade.FadeOut();                                  // the blur alone drew to the screen meanwhile
        Frame(14);
        // 1.4 s after FadeOut the fade colour is fully opaque again.
        Assert.Equal(1f, MaterialOf(fade).GetColor("_FadeColor").a);
    }

    [Fact]
    public void StackStaysInert_OffSupportedDevices_AndAnEffectWithoutShaderTurnsOff()
    {
        // On this device type the test expects the stack to stay off: IsActivated false, the fade
        // still enabled and no material built.
        SystemInfo.graphicsDeviceType = GraphicsDeviceType.OpenGLES3;   // processorFrequency 0 here
        var fade = Add<ScreenFade>();
        _go.SetActive(true);
        fade.FadeIn();
        Frame();
        Assert.Equal(new object[] { false, true, null }, new object[] { ScreenEffect.IsActivated, fade.enabled, MaterialOf(fade) });

        SystemInfo.graphicsDeviceType = GraphicsDeviceType.Metal;
        // Back on Metal with the flag reset, an effect added while the object is active enables
        // without a shader and is expected to switch itself off.
        Activated.SetValue(null, 0);
        Assert.False(Add<global::ScreenSaturate>(with_shader: false).enabled);
    }

    [Fact]
    public void GrabTexture_RegistersItsLayer_SoTheGrabEffectJoinsTheChain()
    {
        var grabbed = Child("grabbed ui");
        grabbed.layer = 8;
        grabbed.AddComponent<global::GrabTexture>();
        var grab = Add<global::ScreenGrab>();
        // 1 << 8 is 256, the bit for layer 8 that the grabbed child sits on.
        grab.HollowCullingMask = 1 << 8;
        // A 0.5 ratio halves the grab texture width and is also published as _GrabTextureScale.
        typeof(Norribex.ScreenGrab).GetField("_downsample_ratio", Any).SetValue(grab, 0.5f);
        // Cleared first so the assertion sees only what these frames set.
        Shader.SetGlobalTexture("_GrabTexture", null);
        _go.SetActive(true);
        Frame(2);
        Assert.Equal(Screen.width / 2, Shader.GetGlobalTexture("_GrabTexture").width);
        Assert.Equal(0.5f, Shader.GetGlobalFloat("_GrabTextureScale"));

        grabbed.SetActive(false);                        // no grabbed layer: the effect leaves the chain
        // Cleared again so a null afterwards shows the effect no longer writes it.
        Shader.SetGlobalTexture("_GrabTexture", null);
        Frame(2);
        Assert.Null(Shader.GetGlobalTexture("_GrabTexture"));
    }

    [Fact]
    public void Sweeping_BindsASwappedTexture_AndRebindsAfterReEnable()
    {
        var sweep = Add<global::ScreenSweeping>();
        sweep.Contrast = 1f;
        sweep.SweepingGap = 0.1f;
        sweep.SweepingTexture.Texture = new Texture2D(4, 4);
        _go.SetActive(true);
        Frame();
        // Replacing the texture object after the first frame checks that the next frame rebinds
        // the new one.
        sweep.SweepingTexture.Texture = new Texture2D(8, 8);   // swapped by the user
        Frame();
        Assert.Same(sweep.SweepingTexture.Texture, MaterialOf(sweep).GetTexture("_SweepingTex"));

        // The disable and enable happen without a frame between them, so the next frame must
        // rebuild the material.
        sweep.enabled = false;                           // CleanUp drops the material
        sweep.enabled = true;
        Frame();
        var material = MaterialOf(sweep);
        Assert.Same(sweep.SweepingTexture.Texture, material.GetTexture("_SweepingTex"));
        // After the rebuild both sweeping keywords are expected on again, not just the texture.
        Assert.True(material.IsKeywordEnabled("_USE_SWEEPING"));
        Assert.True(material.IsKeywordEnabled("_USE_SIMPLE_CONTROL"));
    }

    [Fact]
    public void LdrTargetWithHdrChain_KeepsItsClearFlags_WhenTheFinalRenderCopiesTheCamera()
    {
        Add<UnPostProcessing>();                         // turns the chain from HDR to LDR
        // A 64 x 32 LDR target with a 24-bit depth buffer.
        _camera.targetTexture = new RenderTexture(64, 32, 24, RenderTextureFormat.Default);
        _camera.clearFlags = CameraClearFlags.SolidColor;
        _go.SetActive(true);
        // One render replayed by hand without OnGUI, because FinalRender stands in for the last
        // step here.
        EngineLoop.Frame(0.1f);
        _go.SendMessage("OnPreCull", SendMessageOptions.DontRequireReceiver);
        Camera.onPreCull?.Invoke(_camera);
        Camera.onPostRender?.Invoke(_camera);
        ScreenRenderer.FinalRender(true);                // as CanvasScreen does
        Assert.Equal(CameraClearFlags.SolidColor, _camera.clearFlags);
    }

    static Texture2D Lut(float tint)
    {
        // SetPixels fills row by row from the bottom, so pixel i lands at x = i % 256, y = i /
        // 256: red is x % 16, blue is the 16-wide slice x / 16, green is the row.
        var lut = new Texture2D(256, 16);                // 16 slices: red along x, green along y, blue by slice
        var pixels = new Color[256 * 16];
        for (var i = 0; i < pixels.Length; i++)
            pixels[i] = new Color(i % 16 / 15f, i / 256 / 15f, i % 256 / 16 / 15f * tint);
        lut.SetPixels(pixels);
        return lut;
    }

    [Fact]
    public void Environment_BlendsZonesByDistance_IntoFogAndTheConvertedLut()
    {
        // The test moves this camera and expects the fog to follow its position.
        _go.tag = "MainCamera";
        var post = Add<UnPostProcessing>();
        var world = Child("unbound environment");
        // Inactive while both environments are configured, so their components enable only once
        // fully set up.
        world.SetActive(false);
        var unbound = world.AddComponent<UnEnvironment>();
        // This environment applies outside zones: at x = 0, far from the box, fog is its blue.
        unbound.unbound = unbound.fogOverride = unbound.colorCorrectionOverride = true;
        unbound.fog.fogInscatteringColor = Color.blue;
        unbound.fog.fogDensity = 0.2f;
        unbound.colorCorrection.sourceLut = Lut(1f);
        var zone_object = Child("fog zone");
        zone_object.transform.position = new Vector3(20f, 0f, 0f);
        // The box centred at x = 20 with size 4 spans x = 18 to 22.
        zone_object.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
        var zone = zone_object.AddComponent<UnEnvironment>();
        zone.fogOverride = true;
        zone.fog.fogInscatteringColor = Color.red;
        zone.fog.fogDensity = 0.6f;
        zone.blendRadius = 4f;
        // Tint 0.5 halves the blue channel, so this LUT would differ visibly if it were ever used.
        zone.colorCorrection.sourceLut = Lut(0.5f);      // kept, but not overridden here
        world.SetActive(true);
        _go.SetActive(true);
        // Moves the camera, renders one frame and returns the fog colour that frame published
        // globally.
        Vector4 FogAt(float x)
        {
            _go.transform.position = new Vector3(x, 0f, 0f);
            Frame();
            return Shader.GetGlobalVector("ExponentialFogColorParameter");
        }

        Assert.Equal(new Vector4(0f, 0f, 1f, 1f), FogAt(0f));
        var material = MaterialOf(post);
        var lut = (Texture2D)material.GetTexture("DefaultLutTex");
        // The converted LUT is 256 x 256, with DefaultLerp at 1 so it applies fully.
        Assert.Equal(new[] { 256f, 256f, 1f }, new[] { lut.width, lut.height, material.GetFloat("DefaultLerp") });
        var source = unbound.colorCorrection.sourceLut;  // 16x16 tiles, rows flipped
        // Source row 13 maps to row 15 - 13 = 2 inside the tile, and x = 8 * 16 + 3 in the source
        // is x = 3 in slice 8.
        Assert.Equal(source.GetPixel(8 * 16 + 3, 13), lut.GetPixel(3, 128 + 2));   // slice 8 starts at row 128

        var half = FogAt(16f);                           // 2 units from the zone, radius 4
        // The test expects a linear weight of 1 - 2/4 = 0.5: colour halfway between blue and red,
        // and density (0.2 + 0.6) / 2 = 0.4.
        Assert.Equal(new[] { 0.5f, 0.5f, 0.4f }, new[] { half.x, half.z, Shader.GetGlobalVector("ExponentialFogParameters").x }.Select(v => (float)Math.Round(v, 3)));
        // At x = 20 the camera is inside the box, so the zone's red applies fully.
        Assert.Equal(new Vector4(1f, 0f, 0f, 1f), FogAt(20f));
        // The zone does not override colour correction, so the LUT texture object is the same one
        // built at x = 0.
        Assert.Same(lut, material.GetTexture("DefaultLutTex"));
        Assert.True(material.IsKeywordEnabled("USE_DEFAULT_LUT_TEXTURE"));
    }
}
