// Stand-in for UnityEngine.WWW (Unity engine): downloads over HttpClient (http/https) or reads files (file:// and plain paths) asynchronously.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
    // One transfer of WWW.
    internal sealed class WebTransfer
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });

        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        volatile bool m_Done;
        public byte[] Data;
        public string Error;

        public bool Done
        {
            get { return m_Done; }
        }

        public static bool IsHttp(string url)
        {
            return url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        public static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri;
                if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                    return uri.LocalPath;
                return url.Substring(7);
            }
            return url;
        }

        // The fixed server addresses that the game's code names are pointed at this machine:
        // UNITY_HOST_REDIRECT="from=to[:port],..." (read on every request), by default both of them to 127.0.0.1.
        const string DefaultRedirect = "172.16.2.109=127.0.0.1,203.0.113.10=127.0.0.1";

        public static string Redirect(string url)
        {
            var uri = new Uri(url);
            foreach (var pair in (Environment.GetEnvironmentVariable("UNITY_HOST_REDIRECT") ?? DefaultRedirect).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split('=');
                if (parts.Length != 2 || !string.Equals(parts[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
                    continue;
                var to = parts[1].Trim().Split(':');
                var builder = new UriBuilder(uri) { Host = to[0] };
                if (to.Length > 1) builder.Port = int.Parse(to[1]);
                return builder.Uri.ToString();
            }
            return url;
        }

        public void Start(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                Fail("Malformed URL");
                return;
            }
            if (IsHttp(url))
            {
                // Unity's WWW requests the address as given. Here Redirect may first rewrite the
                // host, while the url property still reports the address passed to the
                // constructor.
                url = Redirect(url);
                Task.Run(() => RunHttp(url));
            }
            else if (url.Contains("://") && !url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                Fail("Unsupported URL scheme: " + url);
            else
                Task.Run(() => RunFile(LocalPath(url)));
        }

        void Fail(string error)
        {
            Error = error;
            if (Data == null)
                Data = new byte[0];
            m_Done = true;
        }

        void RunFile(string path)
        {
            try
            {
                Data = File.ReadAllBytes(path);
                m_Done = true;
            }
            catch (Exception e)
            {
                Fail("Cannot open file " + path + ": " + e.Message);
            }
        }

        async Task RunHttp(string url)
        {
            try
            {
                using (var response = await s_Client.GetAsync(url, m_Cancel.Token).ConfigureAwait(false))
                {
                    Data = await response.Content.ReadAsByteArrayAsync(m_Cancel.Token).ConfigureAwait(false);
                    if ((int)response.StatusCode >= 400)
                        Fail((int)response.StatusCode + " " + response.ReasonPhrase);
                    else
                        m_Done = true;
                }
            }
            catch (OperationCanceledException)
            {
                Fail(m_Disposed ? "Request aborted" : "Request timeout");
            }
            catch (Exception e)
            {
                Fail(e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }

        volatile bool m_Disposed;

        public void Abort()
        {
            m_Disposed = true;
            if (!m_Done)
                m_Cancel.Cancel();
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly WebTransfer m_Transfer = new WebTransfer();
        readonly string m_Url;
        AssetBundle m_Bundle;

        public WWW(string url)
        {
            m_Url = url;
            m_Transfer.Start(url);
        }

        public string url
        {
            get { return m_Url; }
        }

        public bool isDone
        {
            get { return m_Transfer.Done; }
        }

        public override bool keepWaiting
        {
            get { return !m_Transfer.Done; }
        }

        /// <summary>
        /// Only 0 or 1 here, never the in-between fraction that Unity reports while data arrives.
        /// bytesDownloaded likewise stays 0 until the whole transfer has finished.
        /// </summary>
        public float progress
        {
            get { return m_Transfer.Done ? 1f : 0f; }
        }

        public int bytesDownloaded
        {
            get { return m_Transfer.Done && m_Transfer.Data != null ? m_Transfer.Data.Length : 0; }
        }

        public int size
        {
            get { return bytesDownloaded; }
        }

        public string error
        {
            get { return m_Transfer.Done ? m_Transfer.Error : null; }
        }

        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                if (m_Transfer.Done && m_Transfer.Data != null)
                    tex.LoadImage(m_Transfer.Data);
                return tex;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (!m_Transfer.Done)
                    throw new UnityException("WWW is not ready downloading yet");
                return m_Transfer.Data ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                if (!m_Transfer.Done)
                    throw new UnityException("WWW is not ready downloading yet");
                return AssetFiles.DecodeText(m_Transfer.Data ?? new byte[0]);
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_Transfer.Done || m_Transfer.Error != null)
                    return null;
                if ((object)m_Bundle == null)
                {
                    m_Bundle = AssetBundle.LoadFromMemory(m_Transfer.Data);
                    if ((object)m_Bundle != null)
                        m_Bundle.m_Name = Path.GetFileName(WebTransfer.LocalPath(m_Url));
                }
                return m_Bundle;
            }
        }

        public void Dispose()
        {
            m_Transfer.Abort();
        }

        public static string EscapeURL(string s, Encoding e)
        {
            return s == null ? null : HttpUtility.UrlEncode(s, e);
        }
    }
}
