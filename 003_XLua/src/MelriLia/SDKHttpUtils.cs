/*
 * Small HTTP and hashing helpers built on HttpWebRequest. Post sends an object as JSON and only
 * logs the reply. post and tanslatePost send form-encoded bodies and return the reply text, read
 * as UTF-8. Md5 turns a string into a lowercase hex MD5 digest and joins dictionary values in
 * sorted key order. All requests are synchronous and block until the response is read, and network
 * or HTTP errors come out as exceptions from GetRequestStream or GetResponse.
 */
using System.Security.Cryptography;
using System.Text;

namespace MelriLia
{
    using System;
    using System.IO;
    using System.Net;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public static class HttpUtils
    {
        static void Post(object o, string url)
        {
            // 编码
            byte[] body = Encoding.GetEncoding("UTF-8").GetBytes(JsonUtility.ToJson(o));
            // JsonUtility serializes only Unity-serializable fields of o (public or
            // [SerializeField]), so properties never reach the body. This log shows the same JSON
            // that was encoded.
            Debug.Log("received registration request: " + JsonUtility.ToJson(o));
            // 头部
            Dictionary<string, string> head = new Dictionary<string, string>();
            head.Add("Content-Type", "application/json;charset=utf-8");

            // 发送POST请求
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json;charset=utf-8";
            // ContentLength is the UTF-8 byte count, not the character count, and the two differ
            // for non-ASCII text.
            request.ContentLength = body.Length;
            Debug.Log("received registration request: " + body.Length);
            using (Stream stream = request.GetRequestStream ())
            {
                stream.Write(body , 0 , body.Length);
                stream.Close();
            }
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // 读取请求内容
            using (Stream stream = response.GetResponseStream())
            {
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                string response_body = sr.ReadToEnd();
                Debug.Log("result: " + response_body);
            }
        }

        private static string getPostString(Dictionary<string, object> parameters)
        {
            if (parameters != null && parameters.Count != 0)
            {
                StringBuilder buffer = new StringBuilder();
                int i = 0;
                // Pairs come out in dictionary enumeration order as key=value, with & before every
                // pair but the first; for example, {a:1, b:x} gives a=1&b=x. Values are written in
                // their string form as they are.
                foreach (string key in parameters.Keys)
                {
                    if (i > 0)
                    {
                        buffer.AppendFormat("&{0}={1}", key, parameters[key]);
                    }
                    else
                    {
                        buffer.AppendFormat("{0}={1}", key, parameters[key]);
                    }
                    i++;
                }
                return buffer.ToString();
            }
            return string.Empty;
        }

        public static string post(string url, Dictionary<string, object> parameters)
        {
            HttpWebRequest request = (HttpWebRequest) HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // With null or empty parameters, no request is sent at all and an empty string is
            // returned.
            if (parameters != null && parameters.Count != 0)
            {
                var qsBytes = Encoding.GetEncoding("UTF-8").GetBytes(getPostString(parameters));
                request.ContentLength = qsBytes.Length;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(qsBytes, 0, qsBytes.Length);
                    stream.Close();
                }
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                    return sr.ReadToEnd();
                }
            }
            return string.Empty;
        }

        public static string tanslatePost(string url, string parameters)
        {
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The parameter string is sent exactly as given, so the caller must supply it already
            // form-encoded.
            var qsBytes = Encoding.GetEncoding("UTF-8").GetBytes(parameters);
            request.ContentLength = qsBytes.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(qsBytes, 0, qsBytes.Length);
                stream.Close();
            }
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            using (Stream stream = response.GetResponseStream())
            {
                StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                return sr.ReadToEnd();
            }
        }
    }

    public class Md5
    {
        public Md5()
        {
        }

        public static string md5_32(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            // Bytes come from Encoding.Default, so the digest of non-ASCII input depends on that
            // encoding. BitConverter gives dash-separated uppercase pairs, which become 32
            // lowercase hex characters.
            string hex = BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.Default.GetBytes(ConvertString)));
            hex = hex.Replace("-", string.Empty);
            return hex.ToLower();
        }

        public static string sortKey(Dictionary<string, object> param)
        {
            StringBuilder buffer = new StringBuilder();
            // Keys are sorted with the default comparer and only the values are joined, with no
            // keys or separators. Null or empty values are skipped; for example, {b:2, a:1, c:""}
            // gives "12".
            ArrayList list = new ArrayList(param.Keys);
            list.Sort();
            foreach (var key in list)
            {
                var value = param[(string) key];
                if (value == null || value.ToString() == string.Empty)
                {
                    continue;
                }
                buffer.Append(value.ToString());
            }
            return buffer.ToString();
        }
    }
}
