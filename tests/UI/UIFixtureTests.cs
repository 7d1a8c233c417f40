/*
 * Tests that a saved ComponentFixture becomes fields on a Lua view object. The constructor starts
 * the shared engine and defines small Lua view classes. Store writes a fixture's private
 * serialized arrays by reflection, and BuildShopPrefab uses it to build a hierarchy whose root
 * fixture holds a renamed field, a dropped field, arrays and nested fixtures. The single test
 * loads an instance of that hierarchy from Lua through ComponentFixtureLoader.LoadFixture. It then
 * checks the filled fields, the lifecycle calls each object logs, the error for an unknown child
 * class, and that Component is unlinked once the GameObject is destroyed.
 */
using System;
using System.Reflection;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    /// <summary>Component fixture: stored fields -> Lua script fields, through the LuaScriptSystem loader.</summary>
    public class UIFixtureTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. Start returns
        /// at once after its first call, and re-running ViewClasses only redefines the classes,
        /// because Cs2Lua or {} keeps the existing table.
        /// </summary>
        public UIFixtureTests()
        {
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
            Lua(ViewClasses);
        }

        /// <summary>What a saved ComponentFixture holds: names, flattened values, arrays {Next, Count}.</summary>
        internal static void Store(ComponentFixture fixture, string[] names, Object[] values, params (int next, int count)[] arrays)
        {
            var type = typeof(ComponentFixture);
            // ArrayInfo is a non-public nested type, so each element is made with Activator and
            // gets its Next and Count set by reflection, one element per tuple in arrays.
            var info_type = type.GetNestedType("ArrayInfo", BindingFlags.NonPublic);
            var infos = Array.CreateInstance(info_type, arrays.Length);
            for (int i = 0; i < arrays.Length; i++)
            {
                object info = Activator.CreateInstance(info_type);
                info_type.GetField("Next").SetValue(info, arrays[i].next);
                info_type.GetField("Count").SetValue(info, arrays[i].count);
                infos.SetValue(info, i);
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // The three private arrays are written as a set; the loader reads names, values and
            // array infos together, so they must describe the same layout.
            type.GetField("_field_names", flags).SetValue(fixture, names);
            type.GetField("_field_values", flags).SetValue(fixture, values);
            type.GetField("_field_arrays", flags).SetValue(fixture, infos);
        }

        /// <summary>Runs a Lua chunk with C# values as its arguments (...).</summary>
        internal static object[] Lua(string chunk, params object[] args)
        {
            // DoString returns a vararg function wrapping the chunk, which is then called, so the
            // chunk reads the C# arguments through ... and can return several values. The newline
            // before end keeps a trailing Lua line comment from swallowing it. Lua numbers come
            // back as long or double, hence 2L in the assertions.
            return ((XLua.LuaFunction)XLua.LuaEngine.DoString("return function(...) " + chunk + "\nend")[0]).Call(args);
        }

        /// <summary>
        /// Calling a class makes an instance with an empty log, and every lifecycle hook appends
        /// its own name, so tests read the call order from table.concat(log). Field entries are
        /// 'name|type', with a trailing '|true' on icons and items, which the test reads back as
        /// arrays. Fields typed by a view class become nested script objects. The former-name table
        /// maps title to old_title, the name under which the prefab stores it.
        /// </summary>
        internal const string ViewClasses = @"
            Cs2Lua = Cs2Lua or {}
            local function class(fields, former)
                local cls = {}
                cls.__index = cls
                setmetatable(cls, { __call = function(c) return setmetatable({ log = {} }, c) end })
                function cls.GetFieldsInfo() return fields end
                function cls.GetFormerlySerializedasInfos() return former end
                for _, name in ipairs({ 'OnFixtureLoad', 'OnEnable', 'OnDisable', 'OnDestroy', 'Initialize', 'OnBack',
                    'OnShow', 'OnHide', 'OnExit', 'OnDispose', 'PlayEnter', 'PlayExit' }) do
                    cls[name] = function(self) table.insert(self.log, name) end
                end
                function cls:OnEnter(param, tip_type) table.insert(self.log, 'OnEnter:' .. tostring(param) .. ':' .. tip_type) end
                return cls
            end
            Cs2Lua.UITestItemView = class({ 'label|UnityEngine.UI.Text' }, {})
            Cs2Lua.UITestShopView = class({ 'title|UnityEngine.UI.Text', 'icons|UnityEngine.UI.Image|true',
                'item|UITestItemView', 'items|UITestItemView|true', 'missing|UnityEngine.GameObject' },
                { 'title|old_title' })
            Cs2Lua.UITestBagView = class({}, {})";

        /// <summary>
        /// Returns the new GameObject rather than the component so calls can nest, as the item loop
        /// does to put Label under Item0 and Item1.
        /// </summary>
        internal static GameObject Child<T>(GameObject parent, string name, out T component) where T : Component
        {
            component = new GameObject(name).AddComponent<T>();
            component.transform.SetParent(parent.transform);
            return component.gameObject;
        }

        /// <summary>A screen prefab: a root fixture holding a title, two icons and two item fixtures.</summary>
        internal static GameObject BuildShopPrefab(GameObject root)
        {
            Child(root, "Title", out Text title);
            Child(root, "Icon0", out Image icon0);
            Child(root, "Icon1", out Image icon1);
            var items = new ComponentFixture[2];
            for (int i = 0; i < items.Length; i++)
            {
                // Each item fixture stores a single label whose text is item0 or item1, which the
                // test reads back through v.item and v.items.
                Child(Child(root, "Item" + i, out items[i]), "Label", out Text label);
                label.text = "item" + i;
                Store(items[i], new[] { "label" }, new Object[] { label });
            }
            // Saved before "title" was renamed from "old_title"; "gone" is no longer a script field.
            Store(root.AddComponent<ComponentFixture>(), new[] { "old_title", "icons", "gone", "item", "items" },
                new Object[] { title, icon0, icon1, title, items[0], items[0], items[1] }, (1, 2), (2, 2));
            return root;
        }

        [Fact]
        public void LoadFixture_FillsLuaFields_LinksComponent_ForwardsLifecycle_AndNamesAnUnknownChildClass()
        {
            var prefab = BuildShopPrefab(new GameObject("ShopPrefab"));
            // The test works on an instance and destroys the prefab first, so the expected values
            // come out only if the stored arrays travel with Instantiate.
            var go = (GameObject)Object.Instantiate(prefab);
            Object.DestroyImmediate(prefab);
            try
            {
                // As Lua does for a child view: a new script object loaded from the instance's fixture.
                var r = Lua(@"local v = Cs2Lua.UITestShopView()
                    ui_test_view = v
                    CS.Framework.ComponentFixtureLoader.LoadFixture(v, ...)
                    return v.title.name, v.icons.Length, v.icons[1].name, v.item.label.text, v.items.Length,
                        v.items[1].label.text, v.missing, v.gone, table.concat(v.log, ','), table.concat(v.item.log, ','), v.Component.name", go.GetComponent<ComponentFixture>());
                // missing (declared but not stored) and gone (stored but not declared) both read
                // as nil. The view and its nested item each log OnFixtureLoad then OnEnable, and
                // Component names the instance.
                Assert.Equal(new object[] { "Title", 2L, "Icon1", "item0", 2L, "item1", null, null, "OnFixtureLoad,OnEnable", "OnFixtureLoad,OnEnable", go.name }, r);
                var error = Lua(@"local broken = Cs2Lua.UITestItemView()
                    broken.GetFieldsInfo = function() return { 'item|UITestNoSuchView' } end
                    return pcall(CS.Framework.ComponentFixtureLoader.LoadFixture, broken, ...)", go.GetComponent<ComponentFixture>());
                // pcall returns false plus the message, and that message names both the field and
                // the unknown class.
                Assert.Equal(false, error[0]);
                Assert.Contains("Field:item===>UITestNoSuchView Error", (string)error[1]);
                // The toggle adds OnDisable,OnEnable to the log; the destroy adds
                // OnDisable,OnDestroy and leaves Component nil.
                go.SetActive(false);
                go.SetActive(true);
                Object.DestroyImmediate(go);
                var after = Lua("return table.concat(ui_test_view.log, ','), ui_test_view.Component");
                Assert.Equal(new object[] { "OnFixtureLoad,OnEnable,OnDisable,OnEnable,OnDisable,OnDestroy", null }, after);
            }
            finally
            {
                // Unity's bool operator is false for a destroyed object, so this destroys go only
                // when an assertion failed first. Clearing the global drops the Lua reference to
                // the view.
                if (go) Object.DestroyImmediate(go);
                Lua("ui_test_view = nil");
            }
        }
    }
}
