// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity engine): the same transfers as the WWW stand-in (HttpClient, files).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal WebTransfer m_Transfer;

        public byte[] data
        {
            get { return m_Transfer != null && m_Transfer.Done ? m_Transfer.Data : null; }
        }

        public string text
        {
            get
            {
                var d = data;
                return d == null ? null : AssetFiles.DecodeText(d);
            }
        }

        public bool isDone
        {
            get { return m_Transfer != null && m_Transfer.Done; }
        }

        public void Dispose()
        {
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;

        public byte[] data
        {
            get { return m_Data; }
        }

        public string contentType { get; set; }

        public void Dispose()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            m_Data = data;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest m_Request;

        public UnityWebRequest webRequest
        {
            get { return m_Request; }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4
        }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        WebTransfer m_Transfer;
        UnityWebRequestAsyncOperation m_Operation;

        public UnityWebRequest()
        {
            method = kHttpVerbGET;
        }

        public UnityWebRequest(string url) : this()
        {
            this.url = url;
        }

        public UnityWebRequest(string url, string method) : this(url)
        {
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest Post(string uri, string postData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(WWW.EscapeURL(postData ?? "") ?? "")));
            request.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return request;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            request.uploadHandler.contentType = formData.headers["Content-Type"];
            return request;
        }

        public string url { get; set; }

        public string method { get; set; }

        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public bool disposeDownloadHandlerOnDispose { get; set; } = true;

        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public void SetRequestHeader(string name, string value)
        {
            m_Headers[name] = value;
        }

        public string GetRequestHeader(string name)
        {
            string value;
            return m_Headers.TryGetValue(name, out value) ? value : null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Operation != null)
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            m_Operation = new UnityWebRequestAsyncOperation { m_Request = this };
            m_Transfer = new WebTransfer();
            if (downloadHandler != null)
                downloadHandler.m_Transfer = m_Transfer;
            var headers = new Dictionary<string, string>(m_Headers);
            if (uploadHandler != null && uploadHandler.contentType != null && !headers.ContainsKey("Content-Type"))
                headers["Content-Type"] = uploadHandler.contentType;
            m_Transfer.Start(url, method, uploadHandler == null ? null : uploadHandler.data, headers, timeout);
            m_Operation.m_Poll = () => m_Transfer.Done;
            EngineLoop.Poll(m_Operation);
            return m_Operation;
        }

        [Obsolete("Use SendWebRequest.")]
        public UnityWebRequestAsyncOperation Send()
        {
            return SendWebRequest();
        }

        public bool isDone
        {
            get { return m_Transfer != null && m_Transfer.Done; }
        }

        public Result result
        {
            get
            {
                if (!isDone)
                    return Result.InProgress;
                if (m_Transfer.Error == null)
                    return Result.Success;
                return m_Transfer.NetworkError ? Result.ConnectionError : Result.ProtocolError;
            }
        }

        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        public string error
        {
            get
            {
                if (!isDone)
                    return null;
                if (m_Transfer.Error == null)
                    return null;
                return m_Transfer.NetworkError ? m_Transfer.Error : "HTTP/1.1 " + m_Transfer.Error;
            }
        }

        public long responseCode
        {
            get { return isDone ? m_Transfer.ResponseCode : 0; }
        }

        public float downloadProgress
        {
            get { return isDone ? 1f : (m_Transfer == null ? -1f : 0f); }
        }

        public ulong downloadedBytes
        {
            get { return isDone && m_Transfer.Data != null ? (ulong)m_Transfer.Data.Length : 0ul; }
        }

        public string GetResponseHeader(string name)
        {
            string value;
            return isDone && m_Transfer.ResponseHeaders.TryGetValue(name.ToUpperInvariant(), out value) ? value : null;
        }

        public Dictionary<string, string> GetResponseHeaders()
        {
            return isDone ? new Dictionary<string, string>(m_Transfer.ResponseHeaders) : null;
        }

        public void Abort()
        {
            if (m_Transfer != null)
                m_Transfer.Abort();
        }

        public void Dispose()
        {
            Abort();
        }
    }
}
