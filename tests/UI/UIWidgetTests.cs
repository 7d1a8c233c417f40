/*
 * Tests UI helpers, driven from Lua or by direct calls. Bad-word filtering and the emoji table
 * load from files written under UIDataPath. Other tests cover a comparer with several rules,
 * language codes, and labels filled on enable by a Lua lookup. Click handling is checked with
 * throttling, click effects and sound components through AkSoundEngine.PostedEvents, and a
 * vertical gradient through its vertex colours. The process shares one environment and tests run
 * one at a time, so tests that change static state (the filter list, the language, Lua lookup
 * delegates, Lua globals) put it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalvivik;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>UI widgets with plain logic, driven as Lua and the engine drive them.</summary>
    public class UIWidgetTests
    {
        public UIWidgetTests()
        {
            TestEnvironment.Start();
            // ScriptSystem.Instance has to exist before any test runs Lua through
            // UIFixtureTests.Lua.
            Assert.NotNull(ScriptSystem.Instance);
        }

        static object[] Lua(string chunk, params object[] args) { return UIFixtureTests.Lua(chunk, args); }

        [Fact]
        public void BadWords_LoadFromGameConfig_AndAreMaskedFromLua()
        {
            // S_Filters is static. It is swapped for an empty list so the count after StartLoad
            // reflects only this file, and it is restored in finally.
            var saved = FilterHelper.S_Filters;
            FilterHelper.S_Filters = new List<string>();
            try
            {
                using (new UIDataPath())
                {
                    // Two CRLF-separated entries, which is why the count is 2.
                    UIDataPath.Write("GameConfig/BadWord.txt", "fuck\r\n*a*b\r\n");
                    // Within one character of each other; "AB" and the last "ab" follow an earlier "a".
                    var r = Lua(@"local filter = CS.Framework.FilterHelper.Instance
                        filter:StartLoad()
                        local found, masked = filter:Filter('You FUCK off: a-b, a--b, AB, a--ab')
                        local checked, unmasked = filter:Filter('f-u-c-k', 1, true)
                        return CS.Framework.FilterHelper.S_Filters.Count, found, masked, checked, unmasked");
                    // FUCK is masked regardless of case, and "a-b", "AB" and the trailing "ab" are
                    // masked while "a--b" is not. The second call, with 1 and true, reports a
                    // match for 'f-u-c-k' yet returns the text unmasked. The count arrives as a
                    // long.
                    Assert.Equal(new object[] { 2L, true, "You **** off: ***, a--b, **, a--**", true, "f-u-c-k" }, r);
                }
            }
            finally
            {
                FilterHelper.S_Filters = saved;
            }
        }

        [Fact]
        public void FaceConfig_ParsesTheEmojiTable_SkippingHeaderAndLaterDuplicates()
        {
            using (new UIDataPath())
            {
                // A header row, two rows keyed [E12] and one keyed [E7]. The expected results are
                // two entries, no 'id' key, and [E12] keeping the first row's 0.125, 0.25 and
                // 0.125, so the duplicate does not overwrite it. KeyLength 5 is the length of
                // "[E12]".
                UIDataPath.Write("GameConfig/emoji.txt",
                    "id\tkey\tname\tx\ty\tsize\r\n1\t[E12]\tsmile\t0.125\t0.25\t0.125\r\n2\t[E12]\tdup\t0.5\t0.5\t0.5\r\n3\t[E7]\tcry\t0\t0.5\t0.125\r\n");
                var r = Lua(@"local face = CS.Framework.FaceConfig.Instance
                    face:StartLoadConfig()
                    local infos = face:GetFaceInfo()
                    local ok, e12 = infos:TryGetValue('[E12]')
                    return infos.Count, ok, e12.X, e12.Y, e12.Size, e12.KeyLength, infos:ContainsKey('id')");
                Assert.Equal(new object[] { 2L, true, 0.125, 0.25, 0.125, 5L, false }, r);
            }
        }

        [Fact]
        public void CompareHander_AppliesRulesInOrder()
        {
            var items = new List<(int level, string name)> { (2, "b"), (1, "z"), (2, "a") };
            // The level rule (descending) decides first, and the ordinal name rule breaks ties
            // only. For (2,b), (1,z), (2,a): level puts both 2s before 1, then names put a before
            // b.
            items.Sort(new CompareHander<(int level, string name)>((x, y) => y.level.CompareTo(x.level), (x, y) => string.CompareOrdinal(x.name, y.name)));
            Assert.Equal(new[] { (2, "a"), (2, "b"), (1, "z") }, items);
        }

        [Fact]
        public void Language_MapsToItsCode()
        {
            var saved = Language.ActiveLanguage;
            // Select is lazy; ToArray runs it, setting each language in turn, before the saved
            // language is put back on the next line.
            var codes = new[] { SystemLanguage.English, SystemLanguage.Korean, SystemLanguage.Japanese }.Select(language =>
            {
                Language.ActiveLanguage = language;
                return Language.LanguageDes;
            }).ToArray();
            Language.ActiveLanguage = saved;
            Assert.Equal(new[] { "en", "kr", "cn" }, codes);
        }

        static T Add<T>(GameObject parent, string name) where T : Component
        {
            UIFixtureTests.Child(parent, name, out T component);
            return component;
        }

        [Fact]
        public void LanguageLabels_TakeTheirTextFromTheLuaLookupOnEnable()
        {
            // Both label types look text up through static delegates assigned here from Lua. find
            // answers 'Seven' for id 7 and '' otherwise, and the delegates are cleared in finally.
            Lua(@"local function find(id) return id == 7 and 'Seven' or '' end
                  CS.Dalvivik.UILanguageText.FindStringByID = find
                  CS.Dalvivik.UILanguageForMeshPro.FindStringById = find");
            var root = new GameObject("Labels");
            // The root stays inactive while TableId and the raw text are set, so the labels'
            // OnEnable runs only at SetActive(true).
            root.SetActive(false);
            try
            {
                var labels = new[] { 7, 8, 0 }.Select(id =>
                {
                    var label = Add<UILanguageText>(root, "Label");
                    label.TableId = id;
                    label.text = "raw";
                    return label;
                }).ToArray();
                var pro = Add<UILanguageForMeshPro>(root, "Pro");
                pro.TableId = 7;
                root.SetActive(true);
                // Id 7 takes 'Seven' on both label types, while ids 8 and 0 keep "raw".
                Assert.Equal(new[] { "Seven", "raw", "raw", "Seven" }, labels.Select(label => label.text).Append(pro.text).ToArray());
            }
            finally
            {
                Object.DestroyImmediate(root);
                Lua("CS.Dalvivik.UILanguageText.FindStringByID = nil CS.Dalvivik.UILanguageForMeshPro.FindStringById = nil");
            }
        }

        [Fact]
        public void EventTriggerClick_CallsLuaHandlers_AndThrottlesRepeatedClicks()
        {
            var go = new GameObject("UITestClick");
            try
            {
                // EventTriggerClick.Get receives the GameObject passed as ...; the Lua handlers
                // append to a global list the test reads back.
                Lua(@"ui_test_clicks = {}
                    local click = CS.Framework.EventTriggerClick.Get(...)
                    click.OnClick = function(go) table.insert(ui_test_clicks, 'click:' .. go.name) end
                    click.OnDown = function(go, data) table.insert(ui_test_clicks, 'down:' .. data.clickCount) end", go);
                var data = new PointerEventData(null) { clickCount = 1 };
                // Game time moves 0.5 s. Then one down and two clicks arrive at the same moment,
                // and one more click follows 0.4 s later; of the three clicks only two reach
                // OnClick.
                EngineLoop.Frame(0.5f);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
                EngineLoop.Frame(0.4f);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
                Assert.Equal("down:1,click:UITestClick,click:UITestClick", Lua("return table.concat(ui_test_clicks, ',')")[0]);
            }
            finally
            {
                Object.DestroyImmediate(go);
                Lua("ui_test_clicks = nil");
            }
        }

        static void StartSoundSystem()
        {
            // The sound assembly's BeforeSceneLoad methods leave CreateSoundSystemClass set, so
            // this check keeps them from running again in later tests.
            if (GlobalClient.CreateSoundSystemClass == null)
            {
                EngineLoop.RunInitializeOnLoadMethods(RuntimeInitializeLoadType.BeforeSceneLoad, typeof(SoundSystem).Assembly);
            }
        }

        [Fact]
        public void ButtonClickEffect_PlaysTheEffectAndPostsTheClickSound()
        {
            StartSoundSystem();
            var root = new GameObject("Clicks");
            var effect = new GameObject("ClickEffect");
            Add<ParticleSystem>(effect, "Sparks");
            var toggle = Add<ButtonToggle>(root, "Button");
            var click = toggle.gameObject.AddComponent<ButtonClickEffect>();
            click.click_eff = effect;
            try
            {
                // PostedEvents accumulates across tests, so only events posted after this count
                // are compared.
                int posted = AkSoundEngine.PostedEvents.Count;
                toggle.OnPointerClick(new PointerEventData(null));
                Assert.True(toggle.isOn);
                // The assertion finds a playing ParticleSystem under the button itself, not on the
                // separate effect object.
                Assert.True(toggle.GetComponentInChildren<ParticleSystem>().isPlaying);
                // With the click effect disabled, the second click posts no sound, so exactly one
                // event is expected.
                click.enabled = false;
                toggle.OnPointerClick(new PointerEventData(null));
                Assert.Equal(new[] { "UI_Generic_Button_Click_0" }, AkSoundEngine.PostedEvents.Skip(posted).Select(e => e.eventName));
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(effect);
            }
        }

        [Fact]
        public void UIGlobalSoundPostEvent_PostsItsNamedEventsOnEnable()
        {
            StartSoundSystem();
            var sound = new GameObject("Sound");
            sound.SetActive(false);
            // The sound object is inactive until the array is set, so OnEnable sees it. The empty
            // name posts nothing.
            sound.AddComponent<UIGlobalSoundPostEvent>().OnEnableSoundEvents = new[] { "UI_Open", "" };
            int posted = AkSoundEngine.PostedEvents.Count;
            sound.SetActive(true);
            Object.DestroyImmediate(sound);
            Assert.Equal(new[] { "UI_Open" }, AkSoundEngine.PostedEvents.Skip(posted).Select(e => e.eventName));
        }

        [Fact]
        public void Gradient_ColoursVerticesFromBottomToTop()
        {
            var gradient = new GameObject("Gradient").AddComponent<Dalvivik.UI.Gradient>();
            gradient.topColor = new Color32(255, 0, 0, 255);
            gradient.bottomColor = new Color32(0, 0, 255, 255);
            var vh = new VertexHelper();
            // Vertices are added at y 0, 100 and 50, out of order. The lowest takes bottomColor,
            // the highest takes topColor, and 50 lies halfway, giving 127 for red and blue.
            foreach (var y in new[] { 0f, 100f, 50f }) vh.AddVert(new Vector3(0, y), Color.white, Vector2.zero);
            gradient.ModifyMesh(vh);
            // The colours are read from the VertexHelper, so destroying the component first does
            // not affect them.
            Object.DestroyImmediate(gradient.gameObject);
            var colours = Enumerable.Range(0, 3).Select(i =>
            {
                var v = new UIVertex();
                vh.PopulateUIVertex(ref v, i);
                return v.color;
            });
            Assert.Equal(new[] { gradient.bottomColor, gradient.topColor, new Color32(127, 0, 127, 255) }, colours);
        }
    }
}
