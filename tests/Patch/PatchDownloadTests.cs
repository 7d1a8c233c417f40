/*
 * Runs the patch flow against a local HTTP server inside a PatchContent scope. The flow checks the
 * version through getzip, downloads the zip at the returned res_url, unpacks it into
 * Deploy.ExternDir and updates the build number. Download() attaches fresh event handlers and
 * starts InitialBuild before Patch.Download, as the game does. It then pumps frames until the
 * finish event, and the tests assert on the recorded events and on the dialog text. Failure cases
 * cover a 404, a non-zero error code, no answer, a missing zip and a zip with an entry outside the
 * target folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Framework;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PatchDownloadTests
    {
        public PatchDownloadTests() { TestEnvironment.Start(); }

        /// <summary>
        /// Builds the version-check reply. A null res_url gives an empty url, which means nothing
        /// to fetch. Otherwise the url is absolute, uses the request's own port and announces
        /// max_ver 7.
        /// </summary>
        static byte[] Info(System.Net.HttpListenerRequest r, string res_url) => PatchServer.Text(res_url == null
            ? "{\"code\":0,\"msg\":\"\",\"res_url\":\"\"}"
            : "{\"code\":0,\"msg\":\"\",\"res_url\":\"http://127.0.0.1:" + r.Url.Port + res_url + "\",\"max_ver\":7,\"zip_size\":10}");

        // Patch.Download as the game starts it (InitialBuild first), inside a PatchContent, with only
        // these handlers (a finish handler alone if asked): the events it raised.
        static List<string> Download(Func<System.Net.HttpListenerRequest, (int, byte[])> handler, float dt = 1f / 30f, bool finish_only = false)
        {
            // Handlers from earlier calls are dropped, so the returned list holds only this run's
            // events.
            PatchContent.ClearEvents();
            var events = new List<string>();
            if (!finish_only)
            {
                Patch.EventCheckUpdateResult += (ok, bytes, version) => events.Add("check " + ok);
                Patch.EventUpdateResult += ok => events.Add("update " + ok);
            }
            Patch.EventFinish += () => events.Add("finish");
            using (new PatchServer(handler))
            {
                global::Norribex.Main.StartCoroutine(Deploy.InitialBuild());
                Patch.Download();
                // Pumps frames of dt seconds until the finish handler has been recorded.
                PatchServer.Frames(() => events.Contains("finish"), dt);
            }
            return events;
        }

        [Fact]
        public void PatchWithoutUI_FromLua_DownloadsAndUnzipsThePatch()
        {
            Assert.NotNull(ScriptSystem.Instance);
            var zip = PatchServer.Zip(("LuaScripts/patched.lua", "return 1"), ("Table/del", "x"));
            var asked = new System.Collections.Concurrent.ConcurrentQueue<string>();
            using (new PatchContent())
            using (new PatchServer(r =>
            {
                asked.Enqueue(r.Url.PathAndQuery);
                if (r.Url.AbsolutePath == "/res/p7.zip") return (200, zip);
                // The first check asks with version=-1. Once the client asks with version=7, the
                // empty res_url ends the loop.
                return (200, Info(r, r.QueryString["version"] == "7" ? null : "/res/p7.zip"));
            }))
            {
                XLua.LuaEngine.DoString(@"
                    patch_finished = false
                    CS.Norribex.Main.StartCoroutine(CS.Framework.Deploy.InitialBuild())
                    CS.Framework.Patch.PatchWithoutUI(function() patch_finished = true end)");
                Assert.True(PatchServer.Frames(() => (bool)XLua.LuaEngine.DoString("return patch_finished")[0]));
                // The requests run in this order: a check with no build, the zip fetch, then a
                // second check with the new version.
                Assert.Equal(new[] { "/api/v1/getzip?proj=develop_android&version=-1", "/res/p7.zip", "/api/v1/getzip?proj=develop_android&version=7" }, asked);
                Assert.Equal("return 1", File.ReadAllText(Deploy.ExternDir + "LuaScripts/patched.lua"));
                // Matches Uncompress.Unzip, which also leaves no file for an entry named del.
                Assert.False(File.Exists(Deploy.ExternDir + "Table/del"));
                Assert.Equal(7, Deploy.BuidNo);   // PatchRecent.ver became Patch.ver
            }
            XLua.LuaEngine.DoString("patch_finished = nil");
        }

        [Fact]
        public void FailedCheck_404_ErrorCode_Timeout()
        {
            using (var content = new PatchContent())
            {
                // A 404 and a JSON reply with code 3 both record check False and then finish. The
                // dialog text shows the status or the message.
                Assert.Equal(new[] { "check False", "finish" }, Download(r => (404, PatchServer.Text("gone"))));
                Assert.Contains("Retrieving Patch Version is failed. : 404", content.DialogText);
                Assert.Equal(new[] { "check False", "finish" }, Download(r => (200, PatchServer.Text("{\"code\":3,\"msg\":\"closed\"}"))));
                Assert.Contains("Retrieving Patch error : :  closed", content.DialogText);
                // No answer: the check fails too (after 50 s of unscaled time it is aborted).
                Assert.Equal(new[] { "check False", "finish" }, Download(r => (0, null), 5f));
            }
        }

        [Fact]
        public void FailedDownload_404_EscapingEntry_KeepVersion()
        {
            var escaping = PatchServer.Zip(("ok.txt", "in"), ("../escaped.txt", "out"));
            // server(null) answers 404 for the zip. Any other argument serves a zip holding ok.txt
            // and ../escaped.txt.
            Func<string, Func<System.Net.HttpListenerRequest, (int, byte[])>> server = res => r => r.Url.AbsolutePath == "/res/p7.zip"
                ? (res == null ? (404, PatchServer.Text("gone")) : (200, escaping))
                : (200, Info(r, "/res/p7.zip"));
            using (var content = new PatchContent())
            {
                Assert.Equal(new[] { "check True", "update False", "finish" }, Download(server(null)));
                Assert.Contains("FileName = Download, ErrorMessage = Failed", content.DialogText);
                // With only the finish handler attached, only finish is recorded. The build number
                // stays -1, so the failed update did not store version 7.
                Assert.Equal(new[] { "finish" }, Download(server(null), finish_only: true));
                Assert.Equal(-1, Deploy.BuidNo);

                // The zip with the escaping entry still ends in update False. ok.txt is written,
                // nothing is placed outside the folder, and the build number stays -1.
                Assert.Equal(new[] { "check True", "update False", "finish" }, Download(server("zip")));
                Assert.Equal("in", File.ReadAllText(Deploy.ExternDir + "ok.txt"));
                Assert.False(File.Exists(Path.Combine(TestEnvironment.PersistentPath, "escaped.txt")));
                Assert.Equal(-1, Deploy.BuidNo);
            }
        }
    }
}
