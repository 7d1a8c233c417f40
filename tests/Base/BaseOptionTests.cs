/*
 * Tests DalvivikOption, the graphics option set saved in PlayerPrefs under the Option.* keys,
 * together with GameEnter's frame-rate setup. The tests delete those keys when done. They save the
 * global Unity settings they change (frame rate, shader LOD, graphics tier, screen size, shadow
 * and blend settings) first and restore them at the end.
 */
using Framework;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace Tests
{
    public class BaseOptionTests
    {
        public BaseOptionTests() { TestEnvironment.Start(); }

        /// <summary>
        /// The PlayerPrefs keys for Tier, Effect, Resolution, Texture and Frame, the same order
        /// Grades returns.
        /// </summary>
        static readonly string[] Keys = { "Option.Tier", "Option.Effect", "Option.Resolution", "Option.Texture", "Option.Frame" };

        [Fact]
        public void GameEnterFrame_LuaAutoGrade_Saved()
        {
            var (frame_rate, lod) = (Application.targetFrameRate, Shader.globalMaximumLOD);
            GameEnter.PreInitialize();
            // PreInitialize sets 30 fps before any option is applied.
            Assert.Equal(30, Application.targetFrameRate);
            // Deleted so the Lua option starts with no saved values.
            foreach (var key in Keys) PlayerPrefs.DeleteKey(key);
            Assert.NotNull(ScriptSystem.Instance);
            var result = XLua.LuaEngine.DoString(@"
                local option = CS.DalvivikOption()
                local first = option.FirstPlay
                option:Auto(60) option:SetFrame() option:SetShaderLod()
                local saved = CS.DalvivikOption()
                return first, saved.FirstPlay, saved.Tier, saved.Effect, saved.Resolution, saved.Texture, saved.Frame, saved.ShadowMap");
            // FirstPlay is false on a read with nothing saved and true on a fresh option once Auto
            // has saved grades. Auto(60) here gives Tier 2, Effect 1, Resolution 3, Texture 1,
            // Frame 60 and shadow maps on. Lua numbers come back as long.
            Assert.Equal(new object[] { false, true, 2L, 1L, 3L, 1L, 60L, true }, result);
            // SetFrame applies the 60 fps grade, and SetShaderLod sets the global LOD to 300 for
            // these grades.
            Assert.Equal((60, 300), (Application.targetFrameRate, Shader.globalMaximumLOD));

            foreach (var key in Keys) PlayerPrefs.DeleteKey(key);
            (Application.targetFrameRate, Shader.globalMaximumLOD) = (frame_rate, lod);
        }

        static (int, int, int, int, int) Grades(DalvivikOption o) { return (o.Tier, o.Effect, o.Resolution, o.Texture, o.Frame); }

        [Fact]
        public void Option_SetterBeforeAnyRead_KeepsTheOtherSavedOptions()
        {
            // Saves 2 under the first four keys and 0 under Frame.
            for (var i = 0; i < Keys.Length; i++) PlayerPrefs.SetInt(Keys[i], i == 4 ? 0 : 2);
            // Setting Frame on a fresh option before reading anything must leave the other saved
            // grades at 2 rather than defaults.
            new DalvivikOption().Frame = 60;
            Assert.Equal((2, 2, 2, 2, 60), Grades(new DalvivikOption()));
            foreach (var key in Keys) PlayerPrefs.DeleteKey(key);
        }

        [Fact]
        public void Option_Rules()
        {
            var option = new DalvivikOption();
            // Tier 5 is clamped to 2, and Frame 25 becomes 30; Frame 0 below becomes 60.
            option.Tier = 5;
            option.Frame = 25;
            Assert.Equal((2, 30), (option.Tier, option.Frame));
            option.Frame = 0;
            Assert.Equal(60, option.Frame);

            var tier = Graphics.activeTier;
            Graphics.activeTier = GraphicsTier.Tier2;
            // Auto depends on both the target rate and the graphics tier. On Tier2, a rate of 25
            // gives every grade 1 and 20 fps, while 30 gives (2,1,2,1,30). On Tier1, even 60 gives
            // every grade 0 and 20 fps.
            option.Auto(25);
            Assert.Equal((1, 1, 1, 1, 20), Grades(option));
            option.Auto(30);
            Assert.Equal((2, 1, 2, 1, 30), Grades(option));
            Graphics.activeTier = GraphicsTier.Tier1;
            option.Auto(60);
            Assert.Equal((0, 0, 0, 0, 20), Grades(option));
            Graphics.activeTier = tier;
            foreach (var key in Keys) PlayerPrefs.DeleteKey(key);

            var (width, height, dpi) = (Screen.width, Screen.height, Screen.dpi);
            Screen.SetResolution(1920, 1080, false);
            Screen.dpi = 338f;
            int w, h;
            // At 1920x1080 and 338 dpi, resolution grade 1 halves the size to 960x540 with a
            // render scale of 0.5.
            option.Resolution = 1;
            option.GetResolution(out w, out h);
            Assert.Equal((960, 540, 0.5f), (w, h, option.GetRenderScale()));
            Screen.SetResolution(width, height, false);
            Screen.dpi = dpi;
            foreach (var key in Keys) PlayerPrefs.DeleteKey(key);

            var (shadows, blend) = (QualitySettings.shadows, QualitySettings.blendWeights);
            // Shadow level 2 gives HardOnly and blend level 3 gives FourBones.
            DalvivikOption.SetShadowQuality(2);
            DalvivikOption.SetShadowQuality(9);   // unknown level: unchanged
            DalvivikOption.SetBlendWeight(3);
            Assert.Equal((ShadowQuality.HardOnly, BlendWeights.FourBones), (QualitySettings.shadows, QualitySettings.blendWeights));
            (QualitySettings.shadows, QualitySettings.blendWeights) = (shadows, blend);
        }
    }
}
