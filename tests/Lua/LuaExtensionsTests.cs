/*
 * Checks the static helpers of CS.XLuaExtensions by calling them from Lua chunks run on the shared
 * engine, then comparing the returned values or the files they leave behind. The tests cover
 * string and text helpers, HTTP calls against a local PatchServer, marker files, folder clean-up,
 * week comparison, and reflection-based calls. The asynchronous HTTP callbacks write into a global
 * Lua table, which the test polls while it pumps engine frames.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using Framework;
using UnityEngine;
using XLua;
using Xunit;

namespace Tests
{
    public class LuaExtensionsTests
    {
        /// <summary>
        /// Each xUnit test gets a new instance, so this start-up runs before every test. The assert
        /// makes sure the script VM exists before any chunk is run.
        /// </summary>
        public LuaExtensionsTests()
        {
            TestEnvironment.Start();
            Assert.NotNull(ScriptSystem.Instance);
        }

        /// <summary>
        /// Puts the local alias X in front of the chunk, so every chunk can call X.Name directly.
        /// The call returns all of the chunk's results, and Lua integers come back as long, which
        /// is why the expected arrays hold 4L, 0L and 255L.
        /// </summary>
        static object[] Lua(string chunk) { return LuaEngine.DoString("local X = CS.XLuaExtensions " + chunk); }

        [Fact]
        public void StringHelpers_FromLua()
        {
            // Expected results: 'ab中' has a length of 4, so the CJK character counts as two.
            // GetSubString('abcdef', 3) gives 'abc', and a shorter input such as 'ab' comes back
            // whole. The emoji is dropped. The digest is lowercase hex. URL encoding turns the
            // space into '+' and uses lowercase percent escapes. GetBytes reports 3.
            var ret = Lua("return X.GetStringLength('ab中'), X.GetSubString('abcdef', 3), X.GetSubString('ab', 3), X.FilterEmoji('a😀b'), X.TranslateMD5('abc'), X.ToUrlEncode('a b&中'), X.GetBytes('ab中')");
            Assert.Equal(new object[] { 4L, "abc", "ab", "ab", "900150983cd24fb0d6963f7d28e17f72", "a+b%26%e4%b8%ad", 3L }, ret);
            // SetText(t, 12, 34) replaces the old text with its arguments joined together, giving
            // "1234". The probe object is destroyed before the chunk returns, so no GameObject
            // remains after the test.
            var text = Lua(@"local go = CS.UnityEngine.GameObject('SetTextProbe')
                local t = go:AddComponent(typeof(CS.TMPro.TextMeshProUGUI))
                t.text = 'old'
                X.SetText(t, 12, 34)
                local s = t.text
                CS.UnityEngine.Object.DestroyImmediate(go)
                return s");
            Assert.Equal("1234", text[0]);
        }

        [Fact]
        public void Http_DownloadGetPostReadHttpRequestUrl_AgainstLocalServer()
        {
            // The fixed seed makes the payload the same on every run. The byte-for-byte compare on
            // the saved file then checks that the chunks are put back together in order.
            var file = new byte[300 * 1024];   // more than one 200 KB chunk
            new System.Random(7).NextBytes(file);
            // Routes by path: /file returns the random payload, /echo returns "METHOD:body",
            // /missing returns 404, and any other path returns "hello 中" with status 200.
            var server = new PatchServer(request =>
            {
                var path = request.Url.AbsolutePath;
                var body = path == "/file" ? file
                    : path == "/echo" ? Encoding.UTF8.GetBytes(request.HttpMethod + ":" + new StreamReader(request.InputStream).ReadToEnd())
                    : Encoding.UTF8.GetBytes("hello 中");
                return (path == "/missing" ? 404 : 200, body);
            });
            var target = Path.Combine(TestEnvironment.Root, "Download", "file.bin");
            var pictures = Path.Combine(TestEnvironment.Root, "Pictures") + "/";
            try
            {
                // Queues eight requests that all run at once. Each callback stores "ok|text" under
                // its own key, and RequestURL stores only the text. Port 1 on loopback has no
                // listener, so 'refused' must fail.
                Lua($@"local base = '{server.Url}'
                    http_results = {{}}
                    local function keep(key) return function(ok, text) http_results[key] = tostring(ok) .. '|' .. tostring(text) end end
                    X.Download(base .. 'file', '{target}', keep('download'))
                    X.Get(base .. 'text', keep('get'))
                    X.Post(base .. 'echo', 'a=1', keep('post'))
                    X.ReadHttp(base .. 'text', keep('read'))
                    X.RequestURL(base .. 'text', function(text) http_results.request = text end)
                    X.Get(base .. 'missing', keep('missing'))
                    X.Download('http://127.0.0.1:1/none', '{target}.none', keep('refused'))
                    X.LoadImage(base .. 'picture', '{pictures}', keep('picture'))");
                // Pumps up to 3000 frames, sleeping 1 ms after each, until all eight keys are
                // present. The callbacks are delivered through the frame loop, so without
                // EngineLoop.Frame the count would never rise.
                for (var i = 0; i < 3000 && (long)LuaEngine.DoString("local n = 0 for _ in pairs(http_results) do n = n + 1 end return n")[0] < 8; ++i)
                {
                    EngineLoop.Frame();
                    Thread.Sleep(1);
                }
                EngineLoop.Frame();   // the picture is saved the frame after its callback
                // Clears the global table while it reads it, so the next run starts without stale
                // keys.
                var r = LuaEngine.DoString("local r = http_results http_results = nil return r.download, r.get, r.post, r.read, r.request, r.missing, r.refused");
                Assert.Equal("true|" + target, r[0]);
                Assert.Equal(file, File.ReadAllBytes(target));
                Assert.Equal("true|hello 中", r[1]);
                Assert.Equal("true|POST:a=1", r[2]);
                Assert.Equal("true|hello 中", r[3]);
                Assert.Equal("hello 中", r[4]);
                // Both the 404 response and the refused connection must reach the callback with ok
                // false instead of throwing.
                Assert.StartsWith("false|", (string)r[5]);
                Assert.StartsWith("false|", (string)r[6]);
                // Saved under a name that the next run finds again.
                Assert.True(File.Exists(pictures + "FaceActivity/" + XLuaExtensions.TranslateMD5(server.Url + "picture")));
            }
            finally
            {
                server.Dispose();
            }
        }

        [Fact]
        public void Files_MarkersAndDeleteFiles_AndSameWeek()
        {
            // IsFirstInGame keys its marker file on the MD5 of a fixed string, so the test can
            // find the file and delete it before and after the check.
            var marker = Deploy.PersistentPath + XLuaExtensions.TranslateMD5("FirstEnterGame");   // a name that does not change between runs
            File.Delete(marker);
            // The first call creates the marker and returns true, and the second call finds the
            // marker and returns false.
            Assert.Equal(new object[] { true, false }, Lua("return X.IsFirstInGame(), X.IsFirstInGame()"));
            Assert.True(File.Exists(marker));
            File.Delete(marker);

            var dir = Path.Combine(TestEnvironment.Root, "ToDelete");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "b");
            // On an existing folder, only the top-level files are deleted; the file in the sub
            // folder stays. On a folder that does not exist, the folder is created.
            Lua($"X.DeleteFiles('{dir}') X.DeleteFiles('{dir}/new')");
            Assert.False(File.Exists(Path.Combine(dir, "a.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "sub", "b.txt")));
            Assert.True(Directory.Exists(Path.Combine(dir, "new")));

            // Weeks start on Monday: Sunday 23:00 and the next Wednesday 01:00 are in different weeks.
            long Ticks(int day, int hour) { return new DateTime(2024, 1, day, hour, 0, 0).Ticks; }   // 2024-01-01 is a Monday
            // Traced: (1,1) and (7,23) are Monday and Sunday of the same week, so true. (10,1) and
            // (8,2) are given in reverse order and still fall in one week, so true. Sunday (7,23)
            // and the next Wednesday (10,1) give false. Midnight (1,0) and midnight (8,0), exactly
            // seven days apart, also give false.
            Assert.Equal(new object[] { true, true, false, false },
                Lua($"return X.isInSameWeek({Ticks(1, 1)}, {Ticks(7, 23)}), X.isInSameWeek({Ticks(10, 1)}, {Ticks(8, 2)}), X.isInSameWeek({Ticks(7, 23)}, {Ticks(10, 1)}), X.isInSameWeek({Ticks(1, 0)}, {Ticks(8, 0)})"));
        }

        [Fact]
        public void Reflection_CallStaticGenericsOperatorsAndEnums_FromLua()
        {
            // Each call resolves a member by name through reflection. CallStatic runs
            // GetSubString(…, 2), and Array.Empty<Int32> has length 0. GetComponent<Transform>
            // uses an assembly-qualified type name. Converting red to Color32 gives r = 255. The
            // explicit cast from Playable.Null keeps its handle, and ToObject turns 5 into
            // SDKFailType.Pay.
            var ret = Lua(@"
                local go = CS.UnityEngine.GameObject('ReflectionProbe')
                local r = { X.CallStatic('XLuaExtensions', 'GetSubString', 'abcdef', 2),
                    X.CallGenericInClass('Empty', typeof(CS.System.Array), { 'System.Int32' }).Length,
                    X.CallGenricInInstance('GetComponent', go, { 'UnityEngine.Transform, UnityEngine' }) == go.transform,
                    X.Op_Implicit(typeof(CS.UnityEngine.Color32), CS.UnityEngine.Color.red).r,
                    X.Op_Explicit(typeof(CS.UnityEngine.Animations.AnimationClipPlayable), CS.UnityEngine.Playables.Playable.Null):GetHandle() == CS.UnityEngine.Playables.Playable.Null:GetHandle(),
                    X.ToObject(typeof(CS.Framework.SDKFailType), 5) == CS.Framework.SDKFailType.Pay }
                CS.UnityEngine.Object.DestroyImmediate(go)
                return table.unpack(r)");
            Assert.Equal(new object[] { "ab", 0L, true, 255L, true, true }, ret);
        }
    }
}
