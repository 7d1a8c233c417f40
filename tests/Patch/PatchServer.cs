/*
 * Test fixtures for the patch code. PatchServer answers HTTP on a free loopback port through a
 * handler function and sets UNITY_HOST_REDIRECT so the code's fixed hosts reach it; Frames pumps
 * engine frames while requests complete, and Text and Zip build response bodies. PatchContent
 * points UNITY_DATA_PATH at a fresh Resources folder holding the given text assets and an empty
 * error-dialog prefab, creates the dialog's named parts, and empties ExternDir. It saves
 * ExternDir's files, Deploy.IsBooted and every handler of Patch's static delegate fields, and its
 * Dispose restores all of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Framework;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace Tests
{
    /// <summary>An HTTP server on 127.0.0.1 for the tests; UNITY_HOST_REDIRECT sends the code's fixed hosts to it until disposed.</summary>
    sealed class PatchServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Captured before the constructor overwrites the variable; if it was unset this is null,
        /// and restoring null in Dispose removes the variable again.
        /// </summary>
        readonly string _old_redirect = Environment.GetEnvironmentVariable("UNITY_HOST_REDIRECT");
        /// <summary>
        /// Maps each request to a status and body; a status of 0 leaves the request unanswered.
        /// </summary>
        readonly Func<HttpListenerRequest, (int status, byte[] body)> _handler;
        /// <summary>
        /// Ends in a slash, as HttpListener requires of its prefixes.
        /// </summary>
        public readonly string Url;

        public PatchServer(Func<HttpListenerRequest, (int status, byte[] body)> handler)
        {
            var port = TestEnvironment.FreePort();
            _handler = handler;
            _listener.Prefixes.Add(Url = "http://127.0.0.1:" + port + "/");
            _listener.Start();
            // Both fixed hosts are sent to this one server's port, so a single handler answers for
            // either host.
            Environment.SetEnvironmentVariable("UNITY_HOST_REDIRECT", $"172.16.2.109=127.0.0.1:{port},203.0.113.10=127.0.0.1:{port}");
            // Starts the accept chain; each OnContext call re-arms it for the next request.
            _listener.BeginGetContext(OnContext, null);
        }

        void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                // Throws once Close has run in Dispose, which the catch turns into a quiet end of
                // the accept chain.
                context = _listener.EndGetContext(ar);
                // Re-armed before the handler runs, so a slow answer does not hold up the next
                // request.
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception) { return; }
            // Runs on the listener's callback thread, so a handler touching test state shares it
            // with the test thread.
            var (status, body) = _handler(context.Request);
            if (status == 0) return;   // no answer
            context.Response.StatusCode = status;
            // The length is set before any body bytes are written, since the response headers go
            // out with the first write.
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            // Closing the response completes it for the client.
            context.Response.Close();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_HOST_REDIRECT", _old_redirect);
            // Stops the accept chain: the pending BeginGetContext completes and its EndGetContext
            // throws.
            _listener.Close();
        }

        /// <summary>Frames until done (at most 300), leaving the network time to answer.</summary>
        public static bool Frames(Func<bool> done, float dt = 1f / 30f)
        {
            // At most 300 frames of 1/30 s, about 10 s of game time; the 2 ms sleep gives the
            // network threads real time to answer between frames.
            for (var i = 0; i < 300 && !done(); ++i)
            {
                EngineLoop.Frame(dt);
                System.Threading.Thread.Sleep(2);
            }
            // Checked again after the loop so the result reflects the state after the last frame,
            // including the case where the cap was reached.
            return done();
        }

        public static byte[] Text(string s) => System.Text.Encoding.UTF8.GetBytes(s);

        public static byte[] Zip(params (string name, string text)[] entries)
        {
            var ms = new MemoryStream();
            // Disposing the zip stream writes the archive's central directory; ToArray still
            // returns the bytes even though the memory stream is closed along with it.
            using (var zip = new ZipOutputStream(ms))
                foreach (var (name, text) in entries)
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    // Each entry is the UTF-8 text, with the length taken from the same encoding.
                    zip.Write(Text(text), 0, Text(text).Length);
                }
            return ms.ToArray();
        }
    }

    /// <summary>
    /// Game content the code loads and this code base lacks, as Application.dataPath until disposed: Resources
    /// text assets, the patch error dialog (prefab and the parts Deploy.showError finds). ExternDir starts
    /// empty; it, Deploy.IsBooted and Patch's events are put back.
    /// </summary>
    sealed class PatchContent : IDisposable
    {
        readonly string _old_data = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
        /// <summary>
        /// The three objects created in the constructor, in order BtnClose, LabTitle, ContentText;
        /// DialogText reads the third.
        /// </summary>
        readonly GameObject[] _dialog_parts;
        /// <summary>
        /// Full path to contents of every file found under ExternDir at construction, written back
        /// in Dispose.
        /// </summary>
        readonly Dictionary<string, byte[]> _extern_files = new Dictionary<string, byte[]>();
        readonly bool _booted = Deploy.IsBooted;
        /// <summary>
        /// Every non-public static field of Patch whose type is a delegate, which covers the
        /// backing fields of its static events; shared by all instances.
        /// </summary>
        static readonly System.Reflection.FieldInfo[] _events = typeof(Patch).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
        /// <summary>
        /// Handler values read in the same order as the event fields, so Dispose can put each back
        /// by index.
        /// </summary>
        readonly object[] _handlers;

        public PatchContent(params (string name, string text)[] text_assets)
        {
            _handlers = _events.Select(f => f.GetValue(null)).ToArray();
            if (Directory.Exists(Deploy.ExternDir))
                foreach (var file in Directory.GetFiles(Deploy.ExternDir, "*", SearchOption.AllDirectories)) _extern_files[file] = File.ReadAllBytes(file);
            Deploy.DeleteExternDir();
            // A GUID folder per instance keeps content from different tests apart under the test
            // root.
            var resources = Path.Combine(TestEnvironment.Root, "PatchData-" + Guid.NewGuid().ToString("N"), "Resources");
            Directory.CreateDirectory(Path.Combine(resources, "UI_prefab"));
            // An empty file is enough for the prefab's path to exist under Resources/UI_prefab.
            File.WriteAllText(Path.Combine(resources, "UI_prefab", "PatchErrorDialogM.prefab"), "");
            // Each asset name becomes name.txt directly under Resources, for example ("cfg", "x")
            // gives Resources/cfg.txt holding x.
            foreach (var (name, text) in text_assets) File.WriteAllText(Path.Combine(resources, name + ".txt"), text);
            // The data path is the folder that contains Resources, not Resources itself.
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", Path.GetDirectoryName(resources));
            _dialog_parts = new[] { new GameObject("BtnClose", typeof(UnityEngine.UI.Button)),
                new GameObject("LabTitle", typeof(Dalvivik.UILanguageText)), new GameObject("ContentText", typeof(UnityEngine.UI.Text)) };
        }

        /// <summary>Drops every handler of Patch's events (Dispose puts the saved ones back).</summary>
        public static void ClearEvents()
        {
            // Setting each field to null removes every subscriber, including ones added before
            // this fixture existed; Dispose puts the saved handlers back.
            foreach (var field in _events) field.SetValue(null, null);
        }

        public string DialogText => _dialog_parts[2].GetComponent<UnityEngine.UI.Text>().text;

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", _old_data);
            for (var i = 0; i < _events.Length; ++i) _events[i].SetValue(null, _handlers[i]);
            // Restored through reflection to the value read at construction.
            typeof(Deploy).GetProperty("IsBooted").SetValue(null, _booted);
            // Whatever the test wrote to ExternDir is deleted before the saved files are written
            // back, recreating their folders.
            Deploy.DeleteExternDir();
            foreach (var file in _extern_files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file.Key));
                File.WriteAllBytes(file.Key, file.Value);
            }
            foreach (var part in _dialog_parts) UnityEngine.Object.DestroyImmediate(part);
            // Destroys instantiated dialogs one at a time until Find returns null, covering
            // several clones.
            for (GameObject dialog; (dialog = GameObject.Find("PatchErrorDialogM(Clone)")) != null;) UnityEngine.Object.DestroyImmediate(dialog);
        }
    }
}
