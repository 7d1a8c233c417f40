/*
 * Static helpers that connect C# to Lua and wrap Unity, DOTween and file APIs. Lua functions are
 * reached through global tables looked up by name via LuaEngine, and .NET methods through
 * reflection by class and method name. Web requests, downloads and image loads run as coroutines
 * started on Main and report back through callbacks that carry a success flag. Some state is
 * shared across calls: the path_corners buffer that GetPathCorners returns, the profiler name
 * table and the builder used by SetText. Character mesh combining takes two steps: PickMeshData
 * collects the parts, then CombineMeshs merges them and binds the bones to a name map built by
 * GetAllTransform.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using Framework;
using Norribex;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using XLua;
using UnityEngine.Networking;
using DG.Tweening;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// Holds extension methods on LuaTable and Transform, alongside plain static helpers that are
/// called with explicit arguments.
/// </summary>
public static class XLuaExtensions
{
    /// <summary>
    /// Shared 64-slot buffer that GetPathCorners fills and returns. Each call overwrites it, so a
    /// caller must copy the corners before the next call.
    /// </summary>
    public static Vector3[] path_corners = new Vector3[64];
    /// <summary>
    /// Maps a name's hash code to the name. AddProfilerName fills it, and BeginSample looks keys up
    /// in it.
    /// </summary>
    private static Dictionary<int, string> _profile_names = new Dictionary<int, string>(100);
    /// <summary>
    /// Reused by SetText on every call so no new builder is allocated per call. It is shared static
    /// state, so SetText must only be called from one thread.
    /// </summary>
    private static StringBuilder stringBuilder = new StringBuilder(50);
    private static string format = "{0},{1}";
    /// <summary>
    /// Keeps the last string that SetText built.
    /// </summary>
    private static string str = string.Empty;

    /// <summary>
    /// Calls a function on the given table instance and casts the result to T. It passes true as
    /// the boolean flag to InvokeByName, while the CallLua overloads pass false.
    /// </summary>
    public static T CallLuaInstance<T>(this LuaTable table, string function_name, params object[] p)
    {
        object ret = LuaEngine.InvokeByName(table, function_name, true, p, typeof(T));
        return (T) ret;
    }

    public static void CallLuaInstance(this LuaTable table, string function_name, params object[] p)
    {
        LuaEngine.InvokeByName(table, function_name, true, p, null);
    }

    /// <summary>
    /// Looks up a global table by name before calling. When the table is missing it logs the table
    /// and function names and returns without calling anything.
    /// </summary>
    public static void CallLuaInstance(string table_name, string function_name, params object[] p)
    {
        var table = LuaEngine.GetGlobalLuaTable(table_name);
        if (table == null)
        {
            Develop.LogError(string.Format("table is null! table = {0}, function = {1}", table_name, function_name));
            return;
        }
        LuaEngine.InvokeByName(table, function_name, true, p, null);
    }

    /// <summary>
    /// Returns default(T) when the global table is missing. Otherwise it casts the invocation
    /// result to T, so the returned object must actually be a T.
    /// </summary>
    public static T CallLua<T>(string table_name, string function_name, params object[] p)
    {
        var table = LuaEngine.GetGlobalLuaTable(table_name);
        if (table == null)
        {
            Develop.LogError(string.Format("table is null! table = {0}, function = {1}", table_name, function_name));
            return default(T);
        }
        object ret = LuaEngine.InvokeByName(table, function_name, false, p, typeof(T));
        return (T) ret;
    }

    public static void CallLua(string table_name, string function_name, params object[] p)
    {
        var table = LuaEngine.GetGlobalLuaTable(table_name);
        if (table == null)
        {
            Develop.LogError(string.Format("table is null! table = {0}, function = {1}", table_name, function_name));
            return;
        }
        LuaEngine.InvokeByName(table, function_name, false, p, null);
    }

    /// <summary>
    /// Fetches the function directly as a LuaFunction and calls it with the expected return types,
    /// returning every result value in an array. A null argument list is replaced by an empty one,
    /// and a missing table or function yields null.
    /// </summary>
    public static object[] CallLuaReturnObjects(string table_name, string function_name, Type[] types, params object[] p)
    {
        var table = LuaEngine.GetGlobalLuaTable(table_name);
        if (table == null)
        {
            Develop.LogError(string.Format("table is null! table = {0}, function = {1}", table_name, function_name));
            return null;
        }
        var func = table.Get<LuaFunction>(function_name);
        return func != null ? func.Call(p ?? new object[] { }, types) : null;
    }

    /// <summary>
    /// Uses GetInPath, so member_name may be a dotted path into nested tables rather than only a
    /// direct key.
    /// </summary>
    public static T GetLuaMember<T>(string table_name, string member_name)
    {
        var table = LuaEngine.GetGlobalLuaTable(table_name);
        if (table == null)
        {
            Develop.LogError(string.Format("table is null! table = {0}, function = {1}", table_name, member_name));
            return default(T);
        }
        return table.GetInPath<T>(member_name);
    }

    /// <summary>
    /// Rotates the vector by the quaternion, using Unity's quaternion-times-vector operator.
    /// </summary>
    public static Vector3 QuaternionMultiVector3(Quaternion quat, Vector3 vect)
    {
        return quat * vect;
    }

    /// <summary>
    /// 找到类的静态方法，执行。
    /// </summary>
    /// <param name="argument">参数，数量固定</param>
    public static object CallStatic(string class_name, string method_name, params object[] args)
    {
        // Type.GetType needs a name it can resolve, such as an assembly-qualified name for types
        // outside the calling assembly and the core library. An unresolved name leaves type null.
        var type = Type.GetType(class_name);
        // Takes the first public static method whose name matches. The argument count is passed
        // but not used in the match, so with overloads the choice depends on reflection order.
        var mi = GetMethodInfo(type, method_name, args.Length, BindingFlags.Static | BindingFlags.Public);
        var parameters = mi.GetParameters();

        int count = args.Length;
        // Converts each argument whose runtime type differs from the declared parameter type, in
        // place in the args array. Example: a double 3.0 passed to an int parameter becomes Int32
        // 3 through ChangeType. This happens before the try block, so an OverflowException from
        // the conversion reaches the caller.
        for (int i = 0; i < count; ++i)
        {
            if (parameters[i].ParameterType != args[i].GetType())
                args[i] = ChangeType(args[i], parameters[i].ParameterType);
        }
        
        try
        {
            // Exceptions thrown by the invoked method are logged as warnings, and the caller then
            // gets null.
            return mi.Invoke(null, args);
        }
        catch (Exception e)
        {
            Develop.LogWarningF("Error in {0}:{1} error:{2}", class_name, method_name, e.Message);
        }
        return null;
    }

    /// <summary>
    /// Resolves each type name with Type.GetType. An unresolved name leaves null in that slot, and
    /// the array keeps the input's length and order.
    /// </summary>
    internal static Type[] GetTypes(string[] types)
    {
        int len = types.Length;
        Type[] type_args = new Type[len];
        for (int i = 0; i < len; ++i)
        {
            type_args[i] = Type.GetType(types[i]);
        }
        return type_args;
    }

    /// <summary>
    /// Handles only integer targets and returns null for every other type. The checks run in order
    /// and test whether t accepts the boxed integer type, so a parameter typed object or ValueType
    /// already matches the first check and gets an Int16. Convert rounds halves to even, so 2.5
    /// becomes 2, and out-of-range values throw OverflowException.
    /// </summary>
    internal static object ChangeType(object o, Type t)
    {
        if (t.IsAssignableFrom(typeof(System.Int16)))
            return Convert.ToInt16(o);
        if (t.IsAssignableFrom(typeof(System.UInt16)))
            return Convert.ToUInt16(o);
        if (t.IsAssignableFrom(typeof(System.Int32)))
            return Convert.ToInt32(o);
        if (t.IsAssignableFrom(typeof(System.UInt32)))
            return Convert.ToUInt32(o);
        if (t.IsAssignableFrom(typeof(System.Int64)))
            return Convert.ToInt64(o);
        if (t.IsAssignableFrom(typeof(System.UInt64)))
            return Convert.ToUInt64(o);
        if (t.IsAssignableFrom(typeof(System.SByte)))
            return Convert.ToSByte(o);
        if (t.IsAssignableFrom(typeof(System.Byte)))
            return Convert.ToByte(o);
        return null;
    }

    /// <summary>
    /// Picks the first generic method with the given name whose number of type parameters equals
    /// args_len.
    /// </summary>
    internal static MethodInfo GetGenericMethodInfo(Type type, string name, int args_len, BindingFlags flag)
    {
        var mis = type.GetMethods(flag);
        return mis.FirstOrDefault(m => m.IsGenericMethod && m.Name == name && m.GetGenericArguments().Count() == args_len);
    }

    /// <summary>
    /// Matches on name alone and ignores args_len and the parameter types.
    /// </summary>
    internal static MethodInfo GetMethodInfo(Type type, string name, int args_len, BindingFlags flag)
    {
        var mis = type.GetMethods(flag);
        return mis.FirstOrDefault(m => (m.Name == name));
    }

    /// <summary>
    /// Matches on name and exact return type only, which is how the conversion helpers tell
    /// op_Implicit and op_Explicit overloads apart by target type.
    /// </summary>
    internal static MethodInfo GetMethodInfoHasReturn(Type type, string name, int args_len, BindingFlags flag, Type return_type)
    {
        var mis = type.GetMethods(flag);
        return mis.FirstOrDefault(m => m.Name == name && m.ReturnType == return_type);
    }

    /// <summary>
    /// Resolves the type names, finds a public static generic method with that many type
    /// parameters, closes it over those types and invokes it. Exceptions from the invocation are
    /// logged and give null.
    /// </summary>
    public static object CallGenericInClass(string name, Type name_type, string[] types, params object[] args)
    {
        Type[] type_args = GetTypes(types);
        var mi = GetGenericMethodInfo(name_type, name, type_args.Length, BindingFlags.Static | BindingFlags.Public);
        var new_mi = mi.MakeGenericMethod(type_args);
        try
        {
            return new_mi.Invoke(null, args);
        }
        catch (Exception e)
        {
            Develop.LogWarningF("Error in {0}:{1} error:{2}", name_type.FullName, name, e.Message);
        }
        return null;
    }

    /// <summary>
    /// Works like CallGenericInClass but searches public instance methods on obj's runtime type and
    /// invokes the method on obj.
    /// </summary>
    public static object CallGenricInInstance(string name, object obj, string[] types, params object[] args)
    {
        var instance_type = obj.GetType();
        Type[] type_args = GetTypes(types);

        var mi = GetGenericMethodInfo(instance_type, name, type_args.Length, BindingFlags.Instance | BindingFlags.Public);
        var new_mi = mi.MakeGenericMethod(GetTypes(types));
        try
        {
            return new_mi.Invoke(obj, args);
        }
        catch (Exception e)
        {
            Develop.LogWarningF("Error in {0}:{1} error:{2}", instance_type.FullName, name, e.Message);
        }
        return null;
    }

    /// <summary>
    /// For a value type, Activator.CreateInstance gives the boxed zero value, for example 0 for
    /// int. Reference types get null.
    /// </summary>
    public static object GetDefaultValue(Type type)
    {
        if (type.IsValueType)
        {
            return Activator.CreateInstance(type);
        }
        return null;
    }

    /// <summary>
    /// Looks for an op_Implicit returning the target type first on the source object's type, then
    /// on the target type, and invokes the first match with o as its only argument.
    /// </summary>
    public static object Op_Implicit(Type type, object o)
    {
        var m = GetMethodInfoHasReturn(o.GetType(), "op_Implicit", 1, BindingFlags.Static | BindingFlags.Public, type);
        if (m == null)
        { 
            m = GetMethodInfoHasReturn(type, "op_Implicit", 1, BindingFlags.Static | BindingFlags.Public, type);
        }

        return m.Invoke(null, new object[] { o });
    }

    /// <summary>
    /// Same search as Op_Implicit, but for op_Explicit operators.
    /// </summary>
    public static object Op_Explicit(Type type, object o)
    {
        var m = GetMethodInfoHasReturn(o.GetType(), "op_Explicit", 1, BindingFlags.Static | BindingFlags.Public, type);
        if (m == null)
        {
            m = GetMethodInfoHasReturn(type, "op_Explicit", 1, BindingFlags.Static | BindingFlags.Public, type);
        }

        return m.Invoke(null, new object[] { o });
    }

    public static AnimationState Get_Item(Animation animation, string name)
    {
        return animation[name];
    }

    /// <summary>
    /// Copies every AnimationState the Animation enumerates into an array, so the caller gets an
    /// indexable result rather than an enumerator.
    /// </summary>
    public static AnimationState[] ForEach(Animation animation)
    {
        var list = new List<AnimationState>(16);
        foreach (AnimationState state in animation)
        {
            list.Add(state);
        }
        return list.ToArray();
    }

    /// <summary>
    /// Builds an enum value of the given enum type from its underlying number through
    /// Enum.ToObject.
    /// </summary>
    public static object ToObject(Type type, object num)
    {
        return Enum.ToObject(type, num);
    }

    /// <summary>
    /// 获取字符串字节长度
    /// </summary>
    /// <param name="m_text"></param>
    /// <returns></returns>
    public static int GetBytes(string m_text)
    {
        // UTF-16 byte count divided by two gives the number of UTF-16 code units. Example: "ab中"
        // is 6 bytes, so the result is 3.
        return Encoding.Unicode.GetByteCount(m_text) / 2;
    }

    public static string InsertToString(string sourcestr, int index, string substr)
    {
        sourcestr = sourcestr.Insert(index, substr);
        return sourcestr;
    }

    /// <summary>
    /// 获取字符串长度，中文算2，英数字算1
    /// </summary>
    /// <param name="mText"></param>
    /// <returns></returns>
	public static int GetStringLength(string mText)
    {
        int charLength = 0;

        // Matches one ASCII letter or digit. Each character is tested on its own, so spaces,
        // punctuation and each half of a surrogate pair count 2. Example: "ab中!" gives 1 + 1 + 2 +
        // 2 = 6.
        string RegularExpressionString = @"^[A-Za-z0-9]+$";

        foreach (var a in mText)
        {
            string temp = a.ToString();

            if (System.Text.RegularExpressions.Regex.IsMatch(temp, RegularExpressionString))
                charLength = charLength + 1;        //直接加一个字符长度
            else
                charLength = charLength + 2;        //直接加两个字符长度
        }

        return charLength;
    }

    /// <summary>
    /// 获取需要的限制字节的字符串
    /// </summary>
    /// <param name="mText"></param>
    /// <param name="byteCount"></param>
    public static string GetSubString(string mText, int byteCount)
    {
        // A limit below 1 disables truncation and returns the input unchanged.
        if (byteCount < 1)  return mText;

        // The limit is compared with the UTF-16 unit count, and the cut keeps that many
        // characters. Example: "hello" with a limit of 3 gives "hel".
        if (Encoding.Unicode.GetByteCount(mText) / 2 <= byteCount) return mText;
        else return mText.Substring(0, byteCount);
    }

    /// <summary>
    /// 获取聊天框最大字符数的子字符串
    /// </summary>
    /// <param name="mText"></param>
    /// <param name="byteCount"></param>
    public static string GetSubStringToIndex(string mText,int byteCount , int index)
    {
        if (byteCount < 1) return mText;

        if (Encoding.Unicode.GetByteCount(mText) / 2 <= byteCount) return mText;

        // The cut only happens when the text is over the limit. An index past the end drops the
        // last character. Example: "abcdef" with a limit of 4 and index 10 gives "abcde", and with
        // index 2 gives "ab".
        if (index > mText.Length)
        {
            return mText.Substring(0, mText.Length - 1);
        }
        else
        {
            return mText.Substring(0, index);
        }
    }

    /// <summary>
    /// Starts Web_Download on Main's coroutine runner and returns at once. The outcome arrives
    /// later through call.
    /// </summary>
    public static void Download(string url, string path, Action<bool, string> call, string localpath = "",
        Action<int, string> downLoadProcess = null)
    {
        Main.StartCoroutine(Web_Download(url, path, call, localpath, downLoadProcess));
    }

    /// <summary>
    /// Passed as the completion callback to BeginGetResponse. The coroutines do not wait on it;
    /// they poll IAsyncResult.IsCompleted once per frame.
    /// </summary>
    public static void ResponseReady(IAsyncResult ar)
    {
        var webRequest = (HttpWebRequest)ar.AsyncState;
        webRequest.EndGetRequestStream(ar);
    }

    public static IEnumerator Web_Download(string www_url, string path, Action<bool, string> call, string localpath = "",
        Action<int, string> downLoadProcess = null)
    {
        // Waits one frame at a time until the asynchronous response is ready, then takes the
        // response and its stream. Any failure is reported as call(false, message) and ends the
        // coroutine.
        Uri url = new Uri(www_url);
        WebRequest request = WebRequest.Create(url);
        Stream stream = null;

        IAsyncResult result = request.BeginGetResponse(ResponseReady, request);
        while (!result.IsCompleted)
            yield return null;

        WebResponse response;
        try
        {
            // GetResponse is called after the wait, so the result of the asynchronous begin call
            // is collected here rather than through EndGetResponse.
            response = request.GetResponse();
            stream = response.GetResponseStream();
        }
        catch (Exception e)
        {
            if (call != null)
                call(false, e.Message);
            if (stream != null)
                stream.Close();
            yield break;
        }

        if (stream == null)
        {
            if (call != null)
                call(false, "Not Found:" + www_url);
            yield break;
        }

        FileStream file;

        try
        {
            // Creates the target's directories before opening the file, so a nested local path can
            // be written on first download. A failure to open the file is reported through call.
            PathUtil.MakeAllDirectory(path, true);
            file = new FileStream(path, FileMode.Create, FileAccess.Write);
        }
        catch (Exception e)
        {
            if (call != null)
                call(false, e.Message);
            yield break;
        }

        // Copies in chunks of at most 200 KB, one chunk per frame, until ContentLength bytes have
        // arrived or Read returns 0. Example: a 500 KB body takes at least three frames, reading
        // 200, 200 and then 100 KB.
        byte[] bytes = new byte[1024 * 200];
        int count = (int)response.ContentLength;

        int index = 0;
        int diff = count - index;
        while (diff > 0)
        {
            int len = stream.Read(bytes, 0, 1024 * 200);
            if (len <= 0)
                break;
            file.Write(bytes, 0, len);
            index += len;

            diff = count - index;
            // Reports the running byte total and localpath after each chunk, which lets the caller
            // compute progress against the expected size.
            if (downLoadProcess != null)
                downLoadProcess(index, localpath);
            yield return null;
        }

        stream.Close();
        file.Close();

        if (call != null)
        {
            // On success the callback gets localpath when one was given, otherwise the path that
            // was written.
            if (localpath != string.Empty)
            {
                call(true, localpath);
            }
            else
            {
                call(true, path);
            }
        }
    }

    public static void Get(string url, Action<bool, string> call)
    {
        Main.StartCoroutine(WebGet(url, call));
    }

    /// <summary>
    /// When _CreateRequest yields no HttpWebRequest, the coroutine ends without calling call. The
    /// response is read by yielding the _ReadString coroutine, which Unity runs to completion
    /// before this one resumes.
    /// </summary>
    public static IEnumerator WebGet(string www_url, Action<bool, string> call)
    {
        Uri url = new Uri(www_url);

        HttpWebRequest request = _CreateRequest(www_url);
        if (request == null)
            yield break;
        request.Method = "Get";
        request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        yield return null;
        yield return _ReadString(www_url, request, call);
    }

    /// <summary>
    /// 发送HTTP请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="data">发送数据， 可以为null， 注意一定要编码成UTF8， 如data = System.Text.Encoding.UTF8.GetBytes(new_version.ToString());</param>
    /// <param name="call"></param>
    public static void Post(string url, string param, Action<bool, string> call)
    {
        Main.StartCoroutine(WebPost(url, param, call));
    }

    /// <summary>
    /// Encodes param as UTF-8 and writes it as a form-encoded body. Content length is set from the
    /// encoded byte count, not the character count. Example: "a=中" is 3 characters but 5 bytes.
    /// </summary>
    public static IEnumerator WebPost(string www_url, string param, Action<bool, string> call)
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(param);
        Uri url = new Uri(www_url);

        HttpWebRequest request = _CreateRequest(www_url);
        if (request == null)
            yield break;

        request.Method = "Post";
        request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
        request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
        request.ContentLength = data.Length;
        // The body is written synchronously before the first yield, so this part of the request
        // blocks the frame it runs in.
        var write_stream = request.GetRequestStream();
        write_stream.Write(data, 0, data.Length);
        write_stream.Close();

        yield return null;
        yield return _ReadString(www_url, request, call);
    }

    /// <summary>
    /// Reads the whole response body into a buffer sized from ContentLength and returns it as a
    /// UTF-8 string. Failures before reading go to call(false, message), and a missing stream goes
    /// to call(false, "Not Found:" + url).
    /// </summary>
    private static IEnumerator _ReadString(string www_url, WebRequest request, Action<bool, string> call)
    {
        Stream read_stream = null;
        IAsyncResult result = request.BeginGetResponse(ResponseReady, request);
        while (!result.IsCompleted)
            yield return null;

        WebResponse response;
        try
        {
            response = request.GetResponse();
            read_stream = response.GetResponseStream();
        }
        catch (Exception e)
        {
            if (call != null)
                call(false, e.Message);
            if (read_stream != null)
                read_stream.Close();
            yield break;
        }

        if (read_stream == null)
        {
            if (call != null)
                call(false, "Not Found:" + www_url);
            yield break;
        }

        int count = (int)response.ContentLength;
        byte[] bytes = new byte[count];

        int index = 0;
        int diff = count - index;
        while (diff > 0)
        {
            // Each read fills the remaining part of the buffer, one read per frame. Example: for a
            // 10-byte body, a first read of 6 bytes leaves diff 4 for the next frame. A read of 0
            // stops early and leaves the remaining bytes as zeros.
            int len = read_stream.Read(bytes, index, diff);
            if (len <= 0)
                break;
            index += len;

            diff = count - index;
            yield return null;
        }

        read_stream.Close();

        if (call != null)
            call(true, Encoding.UTF8.GetString(bytes));
    }

    private static HttpWebRequest _CreateRequest(string url)
    {
        // For https it installs the certificate callback on ServicePointManager, which is static
        // and so applies to every later request in the process, and asks for HTTP/1.0. The scheme
        // check ignores case.
        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            ServicePointManager.ServerCertificateValidationCallback = _CheckValidationResult;
            var request = WebRequest.Create(url) as HttpWebRequest;
            if (request != null)
                request.ProtocolVersion = HttpVersion.Version10;
            return request;
        }
        else
        {
            return WebRequest.Create(url) as HttpWebRequest;
        }
    }

    public static void ReadHttp(string url, Action<bool, string> callback)
    {
        Main.StartCoroutine(_ReadHttp(url, callback));
    }
    /// <summary>
    /// 加载配置表excel数据
    /// </summary>
    /// <param name="sPath"></param>
    /// <returns></returns>
    public static IEnumerator _ReadHttp(string url, Action<bool, string> callback)
    {
        // Waits for WWW to finish. On error it logs, calls callback(false, "") and disposes;
        // otherwise it passes the text with true. WWW is disposed on both paths.
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Develop.LogError("ReadXml www.error" + www.error);
            if (callback != null)
            {
                callback(false, string.Empty);
            }
            www.Dispose();
            yield break;
        }
        if (callback != null)
        {
            var text = www.text;
            callback(true, text);
        }
        www.Dispose();
    }

    /// <summary>
    /// 检查游戏内第一次登录操作
    /// 通过在持久化目录存了一个字节来判断是否第一次进入游戏
    /// </summary>
    public static bool IsFirstInGame()
    {
        var file_name = "FirstEnterGame";
        // The marker file name is the string's MD5. The first call finds no file, writes it
        // and returns true, and every later call returns false. The return is true even if the
        // write fails.
        string file_path = Framework.Deploy.PersistentPath + TranslateMD5(file_name);
        // Only the marker's existence is checked; its single zero byte is never read back.
        if (!File.Exists(file_path))
        {
            byte[] data = new byte[1] { 0 };
            string path = Framework.Deploy.PersistentPath;
            try
            {
                // The persistent directory may not exist yet on a fresh install, so it is created
                // before the marker is written.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                File.WriteAllBytes(file_path, data);
            }
            catch (Exception e)
            {
                Develop.LogError("write file faile" + e);
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 检查文件是否存在
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool IsFileExit(string name)
    {
        // Works the same way as IsFirstInGame but with a marker named by the caller: a missing
        // marker is created and true is returned, and an existing marker gives false.
        var file_name = name;
        string file_path = Framework.Deploy.PersistentPath + TranslateMD5(file_name);
        if (!File.Exists(file_path))
        {
            byte[] data = new byte[1] { 0 };
            string path = Framework.Deploy.PersistentPath;

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                File.WriteAllBytes(file_path, data);
            }
            catch (Exception e)
            {
                Develop.LogError("write file faile" + e);
            }

            return true;
        }
        else
        {
            return false;
        }
    }

    //加载图片
    public static void LoadImage(string url, string filepath, Action<bool, Texture2D> callback)
    {
        // filepath and "FaceActivity" are joined without a separator, so filepath must already end
        // with one. ReadPicture builds the same path.
        string path = filepath + "FaceActivity";

        // Cached images are stored under filepath + "FaceActivity/" + the MD5 of the url. A cache
        // hit is loaded through WWW from that path.
        if (!File.Exists(path + "/" + TranslateMD5(url)))
        {
            // On a cache miss, ReadPicture downloads the image, hands it to the callback and then
            // writes it into the same cache folder.
            Main.StartCoroutine(ReadPicture(url, filepath, callback));
        }
        else
        {
            filepath = path + "/";
            Main.StartCoroutine(LoadLocalImage(url, filepath, callback));
        }
    }

    //热更新图片
    public static void LoadHotUpdateImage(string url, string filepath, Action<bool, Texture2D> callback)
    {
        Main.StartCoroutine(ReadPicture(url, filepath, callback));
    }


    /// <summary>
    /// 加载图片
    /// </summary>
    /// <param name="signUpActivity"></param>
    /// <param name="callback">Callback.</param>
    public static IEnumerator ReadPicture(string url, string filepath, Action<bool, Texture2D> callback)
    {
        // The texture is encoded to PNG before the callback runs. The callback gets the texture
        // immediately, and the cache file is written one frame later.
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            Texture2D texture = www.texture;
            byte[] bytes = texture.EncodeToPNG();
            callback(true, texture);
            yield return 1;
            // The cache write is skipped when filepath is null or empty, which is how
            // LoadHotUpdateImage can load without caching when given no path.
            if (!StringUtil.IsNullOrEmpty(filepath))
            {
                string path = filepath + "FaceActivity";
                filepath = path + "/" + TranslateMD5(url);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                File.WriteAllBytes(filepath, bytes);
            }
        }
        else
        {
            callback(false, null);
        }
        if (www.isDone)
            www.Dispose();

    }

    /// <summary>
    /// 从本地加载图片
    /// </summary>
    /// <param name="signUpActivity"></param>
    /// <param name="filepath"></param>
    /// <param name="callback">Callback.</param>
    public static IEnumerator LoadLocalImage(string url, string filePath, Action<bool, Texture2D> callback)
    {
        // filePath must already end with a separator, because the MD5 name is appended directly.
        Debug.Log("getting local image:" + filePath);
        WWW www = new WWW(filePath + TranslateMD5(url));
        yield return www;
        if (www.error == null)
        {
            Texture2D texture = www.texture;
            callback(true, texture);
        }
        else
        {
            // A failed local load still reports true, with a null texture, so callers must check
            // the texture itself rather than the flag.
            callback(true, null);
        }
        www.Dispose();
    }

    private static bool _CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
    {
        // Accepts a certificate only when the TLS layer reported no policy errors.
        return errors == SslPolicyErrors.None;
    }

    //是否是开发版
    public static bool IsDevelop()
    {
        // Returns a constant, so callers always get false.
        return false;
    }

    //是否是打包成IPA测试模拟
    public static bool IsDevelopBuild()
    {
        return false;
    }

    public static void DoTweenScale(Transform trans, Vector3 vec, float duration, bool const_speed,
        Ease ease_type)
    {
        // In DOTween, SetUpdate(true) makes the tween independent of Time.timeScale, so
        // const_speed true keeps it running while the game is paused or slowed.
        var tween = ShortcutExtensions.DOScale(trans, vec, duration);
        TweenSettingsExtensions.SetUpdate(tween, const_speed);
        TweenSettingsExtensions.SetEase(tween, ease_type);
    }

    public static void DOLocalMove(Transform trans, Vector3 vec, float duration, bool const_speed, Ease ease_type,
        TweenCallback call_back)
    {
        var tween = ShortcutExtensions.DOLocalMove(trans, vec, duration);
        TweenSettingsExtensions.SetUpdate(tween, const_speed);
        TweenSettingsExtensions.SetEase(tween, ease_type);
        TweenSettingsExtensions.OnComplete(tween, call_back);
    }

    public static void DOPath(Transform trans, Vector3[] path, float duration, bool const_speed, Ease ease_type,
        PathType pathType, TweenCallback call_back)
    {
        // PathMode.Full3D makes DOTween follow the waypoints in full 3D space. pathType selects
        // linear or curved interpolation between them.
        var tween = ShortcutExtensions.DOPath(trans, path, duration, pathType, PathMode.Full3D);
        TweenSettingsExtensions.SetUpdate(tween, const_speed);
        TweenSettingsExtensions.SetEase(tween, ease_type);
        TweenSettingsExtensions.OnComplete(tween, call_back);
    }

    public static Tweener DoMoveRectTransform(RectTransform tran, Vector2 endValue, float duration,
        bool snapping = false, Ease ease_type = Ease.Linear, TweenCallback callback = null)
    {
        // Returns the tweener so the caller can chain or kill it. The completion callback is
        // attached only when one is given.
        var tween = ShortcutExtensions46.DOAnchorPos(tran, endValue, duration, snapping);
        TweenSettingsExtensions.SetEase(tween, ease_type);
        if (callback != null)
        {
            TweenSettingsExtensions.OnComplete(tween, callback);
        }

        return tween;
    }

    public static Tweener DoCanvasGroupFade(CanvasGroup g, float endValue, float duration, Ease ease_type = Ease.Linear,
        TweenCallback callback = null)
    {
        var tween = ShortcutExtensions46.DOFade(g, endValue, duration);
        TweenSettingsExtensions.SetEase(tween, ease_type);
        if (callback != null)
        {
            TweenSettingsExtensions.OnComplete(tween, callback);
        }

        return tween;
    }

    public static string FilterEmoji(string content)
    {
        // \p{Cs} matches single UTF-16 surrogate code units. Every character outside the Basic
        // Multilingual Plane, which covers most emoji, is removed, while symbols inside it stay.
        return Regex.Replace(content, @"\p{Cs}", string.Empty);
    }

    public static void ForceLuaTick()
    {
        var type = typeof(LuaEngine);
        // Reads LuaEngine's private static _lua_env through reflection. If the field cannot be
        // found, it logs and returns without ticking.
        var field_info = type.GetField("_lua_env", BindingFlags.Static | BindingFlags.NonPublic);
        if (field_info == null)
        {
            Develop.LogError("no find info");
            return;
        }

        var env = (LuaEnv) field_info.GetValue(null);
        var env_type = env.GetType();
        // Reads the environment's private per-tick check limit so it can be raised for one Tick
        // and then restored.
        var check_info = env_type.GetField("max_check_per_tick", BindingFlags.Instance | BindingFlags.NonPublic);
        var max_check_per_tick = (int) check_info.GetValue(env);
        // With the limit raised to 2,000,000, a single Tick call can process up to that many
        // checks instead of the usual batch size.
        check_info.SetValue(env, 2000000);
        env.Tick();

        check_info.SetValue(env, max_check_per_tick);
    }

    public static void LogObjectCount()
    {
        var type = typeof(LuaEngine);
        var field_info = type.GetField("_lua_env", BindingFlags.Static | BindingFlags.NonPublic);
        if (field_info == null)
        {
            Develop.LogError("no find info");
            return;
        }

        var env = (LuaEnv) field_info.GetValue(null);
        env.TestLog();
    }

    public static RaycastHit[] RaycastNonAlloc(RaycastHit[] results, Ray ray, float max_distance, int layer_mask,
        out int count)
    {
        // Reuses the caller's array. Only the first count entries belong to this cast, and later
        // slots may hold results from earlier calls.
        count = Physics.RaycastNonAlloc(ray, results, max_distance, layer_mask);

        // No hit gives null rather than the empty buffer, and count is 0.
        return count > 0 ? results : null;
    }

    public static Vector3[] GetPathCorners(NavMeshPath path, out int count)
    {
        // Fills the shared path_corners buffer. Unity stores at most the buffer length, so a path
        // with more than 64 corners is cut to its first 64.
        count = path.GetCornersNonAlloc(path_corners);
        return count > 0 ? path_corners : null;
    }

    public static Vector3[] GetWorldCorners(RectTransform rect)
    {

        // Unity fills the four corners in world space in the order bottom-left, top-left,
        // top-right, bottom-right.
        Vector3[] conners = new Vector3[4];
        rect.GetWorldCorners(conners);
        return conners;

    }

    public static AnimationState GetAnimationState(Animation anim, string state)
    {
        // The state reference converts to bool, so a name with no matching state gives null
        // instead of an invalid reference.
        if (anim[state])
            return anim[state];
        else
            return null;
    }

    public static AnimationClip GetAnimationClip(Animator animator, string clip_name)
    {
        if (animator != null)
        {
            // Linear search over the controller's clips that returns the first exact,
            // case-sensitive name match. A null animator gives null.
            var list = animator.runtimeAnimatorController.animationClips;
            for (int i = 0; i < list.Length; ++i)
            {
                if (list[i].name.Equals(clip_name))
                    return list[i];
            }
        }
        return null;
    }

    public static RectTransform GetRectTransform(Transform trans)
    {
        return trans.rectTransform();
    }

    public static Vector2 NameBarBase_UpdatePosition(Transform rect, Vector3 showpos, Camera camera, float y_offset)
    {
        if (rect == null || rect.parent == null || camera == null || Camera.main == null)
        {
            return Vector2.zero;
        }

        // The point is lifted by y_offset in world space, then projected by Camera.main and mapped
        // into the parent's local space using the camera passed in. Each guard that fails returns
        // Vector2.zero.
        var world_pos = showpos + new Vector3(0, y_offset, 0);
        if (world_pos.IsZero())
        {
            return Vector2.zero;
        }

        var rect_parent = rect.parent.rectTransform();
        if (rect_parent == null)
        {
            return Vector2.zero;
        }

        var screen_pos = Camera.main.WorldToScreenPoint(world_pos);
        if (screen_pos.IsZero())
        {
            return Vector2.zero;
        }

        var pos = new Vector2(screen_pos.x, screen_pos.y);
        Vector2 local_pos;
        // The mapping's success flag is not used; local_pos is returned either way.
        bool isOk = RectTransformUtility.ScreenPointToLocalPointInRectangle(rect_parent, pos, camera, out local_pos);
        return local_pos;
    }

    public static void RequestURL(string url, Action<string> callback)
    {
        Main.StartCoroutine(RequestURLImp(url, callback));
    }

    private static System.Collections.IEnumerator RequestURLImp(string url, Action<string> callback)
    {
        WWW www = new WWW(url);

        yield return www;

        // On error the content is replaced by null and the URL is logged, so the callback receives
        // either the text or null.
        string content = www.text;
        if (www.error != null)
        {
            content = null;
            Develop.LogErrorF("URLError=>url:{0} msg:{1}", url, www.error);
        }
        // Waits until WWW reports completion before calling back.
        while (www.isDone == false)
            yield return null;

        if (callback != null)
            callback(content);

        www.Dispose();

    }

    public static Camera GetBattleCamera(string scene_name, string camera_parent_name)
    {
        // The scene must be both loaded and valid. Otherwise it logs and returns null.
        var battle_scene = SceneManager.GetSceneByName(scene_name);
        if (!battle_scene.isLoaded || !battle_scene.IsValid())
        {
            Develop.LogErrorF("scene invalid or not loaded, {0}", scene_name);
            return null;
        }

        // Compares root object names with trailing whitespace removed, so a root named "Cameras "
        // matches camera_parent_name "Cameras".
        var game_object = battle_scene.GetRootGameObjects()
            .Find(match => match.name.TrimEnd() == camera_parent_name);

        if (!game_object)
        {
            Develop.LogErrorF("scene camera parent node not find, scene:{0}, camera:{1}", scene_name, camera_parent_name);
            return null;
        }

        // Expects a direct child named MainCamera under the matched root and returns its Camera
        // component.
        return game_object.transform.Find("MainCamera").GetComponent<Camera>();
    }

    
    public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        // Screen-to-reference ratios per axis, blended by the canvas match value, give the scale
        // that the UI is laid out at.
        float width_scale  = (float)Screen.width / UISetting.ReferenceResolution.x;
        float height_scale = (float)Screen.height / UISetting.ReferenceResolution.y;
        float math_scale   = UISetting.GetLastMatch();

        Vector2 size = transform.rect.size;
        Vector2.Scale(transform.rect.size, transform.lossyScale);
        // Projects the transform's world position through the UI camera, then normalises it to
        // 0..1 of the screen.
        Vector3 screenPoint = UIManager.MainCameraScript.WorldToScreenPoint(transform.position);
        screenPoint.x = screenPoint.x / Screen.width;
        screenPoint.y = screenPoint.y / Screen.height;
        // Rescales around the screen centre by the blended scale. Example: reference 1920x1080,
        // screen 1280x720, match 0.5 gives scale 0.667; a point at x 960 becomes 0.75, then (0.75
        // - 0.5) / 0.667 + 0.5 = 0.875.
        screenPoint.x = (screenPoint.x - 0.5f) / Mathf.Lerp(width_scale, height_scale, math_scale) + 0.5f;
        screenPoint.y = (screenPoint.y - 0.5f) / Mathf.Lerp(width_scale, height_scale, math_scale) + 0.5f;
        
        // The size is the rect size in UI units divided by the screen size in pixels, so the rect
        // is expressed in screen fractions.
        Rect screenSpace = new Rect(screenPoint.x, screenPoint.y, size.x / Screen.width, size.y / Screen.height);
        // Moves the origin from the pivot to the lower-left corner. Example: size 0.2 x 0.1 with
        // pivot (0.5, 0.5) shifts the position by (-0.1, -0.05).
        screenSpace.position -= screenSpace.size * transform.pivot;
        return screenSpace;
    }
    
    public static bool IsVersionMaster()
    {
        // Returns a constant, so callers always get true.
        return true;
    }

    public static bool IsInUnity_Editor()
    {
        return false;
    }

    public static bool _CheckGuiRaycastObjects(string ignore_ui_name)
    {
        if (EventSystem.current == null) return false;

        // On the Windows editor or player and the macOS editor, the mouse pointer is tested. Every
        // other platform, including a macOS player, takes the touch branch below.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                // Over UI, the result is true unless an ignore name is given and the selected
                // object carries exactly that name. In that case the ignored object does not count
                // as blocking.
                if (StringUtil.IsNullOrEmpty(ignore_ui_name) || EventSystem.current.currentSelectedGameObject == null)
                    return true;

                if (!EventSystem.current.currentSelectedGameObject.name.Equals(ignore_ui_name))
                    return true;
            }
        }
        else if (Input.touchCount > 0)
        {
            // Only the first touch is tested, using its finger id, so other fingers over UI are
            // not checked.
            if (EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                if (StringUtil.IsNullOrEmpty(ignore_ui_name) || EventSystem.current.currentSelectedGameObject == null)
                    return true;

                if (!EventSystem.current.currentSelectedGameObject.name.Equals(ignore_ui_name))
                    return true;

            }
        }
        return false;
    }

    public static bool SaveTextureToPNG(Texture2D inputTex, string contents, string pngName)
    {
        // Encodes to PNG, creates the folder if needed and overwrites contents/pngName.png.
        // Returns true whenever it returns; an IO failure surfaces as an exception instead.
        byte[] byt = inputTex.EncodeToPNG();
        if (!Directory.Exists(contents))
            Directory.CreateDirectory(contents);
        FileStream file = File.Open(contents + "/" + pngName + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(byt);
        file.Close();
        return true;
    }

    public static Texture2D GetTextureByCameraRender(Camera camera)
    {
        //读取屏幕像素信息并存储为纹理数据，
        RenderTexture rt = camera.targetTexture;
        // Needs camera.targetTexture to be set. The camera renders once into it, and that texture
        // is left as RenderTexture.active afterwards.
        camera.Render();
        RenderTexture.active = rt;
        // An ARGB32 copy without mipmaps, the same size as the render texture. ReadPixels copies
        // the full rect, and Apply uploads the pixels.
        Texture2D screenShot = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        screenShot.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);//注：这个时候，它是从RenderTexture.active中读取像素
        screenShot.Apply();
        return screenShot;
    }

    //使用FileStream获取图片转成Texture2D 经过验证，不用做异常处理，当文件损坏时读取的是黑屏，MSDN也是这样解释的
    ///如果 path 为相对路径，则它是相对于当前工作目录的相对路径。例如， 工作目录为 "C:\Public\ 时，"MyFile.txt" 就会成为绝对路径 "C:\Public\Mydir.xml"
    public static Texture2D GetTextureByPath(string path)
    {
        //UWP下载的路径，可以不用转成绝对路径直接下载，因为下载路径可以相对，通过获取文件名找到文件。但是也可以转成绝对路径用File流读取再转成Texture2D
        FileStream files = new FileStream(path, FileMode.Open, FileAccess.Read);
        //将指针移动到开始位置
        files.Seek(0, SeekOrigin.Begin);
        // The buffer is sized from the file length, so the whole file is read in one call.
        byte[] imgByte = new byte[files.Length];//创建一个和图片文件大小一样的byte数组

        //将图片文件读入到创建好的byte空数组
        files.Read(imgByte, 0, (int)files.Length);
        //关闭文件
        files.Close();
        // The stream is closed before decoding. LoadImage replaces the placeholder screen-sized
        // texture with the image's own dimensions.
        files.Dispose();
        files = null;
        //创建图片大小
        Texture2D texture = new Texture2D(Screen.width, Screen.height);
        //将二进制数据加载到纹理中  如果纹理的大小不等于图片大小，则会自动调整纹理大小
        texture.LoadImage(imgByte);
        return texture;
    }

    public static void PickMeshData(GameObject gameObject, Dictionary<string, Transform> skeleton_bones, out Material[] materials ,out CombineInstance[] combines, out Transform[] bones)
    {
        materials = null;
        combines = null;
        bones = null;

        if (gameObject == null)
            return;

        // Collects from every SkinnedMeshRenderer under the object; the outputs stay null when the
        // object is null.
        var renders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        if (renders == null)
            return;

        List<Material> material_list = new List<Material>(10);
        List<CombineInstance> combine_list = new List<CombineInstance>(10);
        List<Transform> bone_list = new List<Transform>(50);
        
        for (int i = 0, length = renders.Length; i < length; ++i)
        {
            var value = renders[i];
            // Materials are appended per renderer in order. Because each submesh becomes its own
            // CombineInstance, material i lines up with combined submesh i when each renderer has
            // one material per submesh.
            material_list.AddRange(value.sharedMaterials);

            // One CombineInstance is added per submesh, and the renderer's full bone list is
            // appended once per submesh. Example: 2 submeshes and 30 bones add 2 instances and 60
            // bone entries.
            for (int j = 0, subcount = value.sharedMesh.subMeshCount; j < subcount; ++j)
            {
                combine_list.Add(new CombineInstance { mesh = value.sharedMesh, subMeshIndex = j });
                bone_list.AddRange(value.bones);
            }
        }

        materials = material_list.ToArray();
        combines = combine_list.ToArray();
        bones = bone_list.ToArray();
    }

    public static Transform Array_Index_Transform(Transform[] array, int index)
    {
        // Takes a 1-based index, so index 1 returns array[0]. Any index below 1 gives null.
        if (index < 1)
            return null;

        return array[index - 1];
    }

    /// <summary>
    /// 合并Mesh，动态换装部分
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="combines"></param>
    /// <param name="skeleton_bones"></param>
    /// <param name="bones"></param>
    public static Mesh CombineMeshs(GameObject gameObject, Dictionary<string, Transform> skeleton_bones, Material[] materials ,CombineInstance[] combines, Transform[] bones)
    {
        if (gameObject == null || materials == null ||combines == null || bones == null || skeleton_bones == null)
            return null;

        Mesh mesh = new Mesh();
        // mergeSubMeshes false keeps each CombineInstance as its own submesh, matching the
        // material order from PickMeshData. useMatrices false ignores the source transforms.
        mesh.CombineMeshes(combines.ToArray(), false, false);
        return CombineMeshsByMesh(gameObject, skeleton_bones, mesh, materials, bones);
    }

    /// <summary>
    /// 合并Mesh，ImposterMesh部分
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="combines"></param>
    /// <param name="skeleton_bones"></param>
    /// <param name="bones"></param>
    public static Mesh CombineMeshsByMesh(GameObject gameObject, Dictionary<string, Transform> skeleton_bones, Mesh skin_mesh, Material[] materials, Transform[] bones)
    {
        if (gameObject == null || materials == null || skin_mesh == null || bones == null || skeleton_bones == null)
            return null;

        // Reuses an existing SkinnedMeshRenderer on the object or adds one, so repeated calls
        // replace the mesh on the same renderer.
        SkinnedMeshRenderer render = gameObject.GetComponent<SkinnedMeshRenderer>();
        if (render == null) 
            render = gameObject.AddComponent<SkinnedMeshRenderer>();

        List<Transform> new_bones = new List<Transform>(50);
        {
            Transform bone;
            for (int i = 0, length = bones.Length; i < length; ++i)
            {
                // Each bone is swapped for the skeleton's transform of the same name, which binds
                // the mesh to the character's rig. A missing name is logged and left out of the
                // list rather than replaced.
                if (skeleton_bones.TryGetValue(bones[i].name, out bone))
                {
                    new_bones.Add(bone);
                }
                else
                {
                    Develop.LogError("在角色骨骼找不到对应的挂点, name = " + bones[i].name);
                }
            }
        }

        render.sharedMesh = skin_mesh;
        // The mesh, the remapped bones and the materials are all assigned to the renderer, and the
        // renderer's shared mesh is returned.
        render.bones = new_bones.ToArray();
        render.materials = materials;
        return render.sharedMesh;
    }

    public static Material[] Array_Concat_Material(Material[] left, Material[] right)
    {
        return Array_Concat(left, right);
    }

    public static CombineInstance[] Array_Concat_CombineInstance(CombineInstance[] left, CombineInstance[] right)
    {
        return Array_Concat(left, right);
    }

    public static Transform[] Array_Concat_Transform(Transform[] left, Transform[] right)
    {
        return Array_Concat(left, right);
    }

    public static T[] Array_Concat<T>(T[] left, T[] right)
    {
        // When one side is null, the other array itself is returned, not a copy. Two nulls give
        // null.
        if (left == null)
            return right;
        if (right == null)
            return left;

        // Left elements come first, then right. Example: arrays of lengths 2 and 3 give one array
        // of length 5.
        var result = new T[left.Length + right.Length];
        left.CopyTo(result, 0);
        right.CopyTo(result, left.Length);
        return result;
    }

    public static void UpdateAllLayer(this Transform root, int layer)
    {
        if (root == null)
            return;

        // GetComponentsInChildren includes root itself but skips inactive children, so inactive
        // objects keep their layer.
        var components_in_children = root.GetComponentsInChildren<Transform>();
        for (int i = 0, length = components_in_children.Length; i < length; ++i)
        {
            components_in_children[i].gameObject.layer = layer;
        }
    }

    public static Dictionary<string, Transform> GetAllTransform(GameObject root, bool update_layer, int layer)
    {
        if (root == null)
            return null;

        if (update_layer)
            root.layer = layer;

        // Builds a name-to-Transform map over root and its active descendants, setting the layer
        // on each one when update_layer is true.
        var components_in_children = root.GetComponentsInChildren<Transform>();

        var dict = new Dictionary<string, Transform>(components_in_children.Length);

        {
            Transform object_trans;
            for (int index =0, length = components_in_children.Length; index < length; ++index)
            {
                object_trans = components_in_children[index];
                if (update_layer)
                {
                    object_trans.gameObject.layer = layer;
                }

                // For duplicate names the first transform found wins and each later duplicate is
                // logged. Bones bound through this map by name therefore use the first match.
                if (dict.ContainsKey(object_trans.name))
                {
                    Develop.LogError("有重名的节点, Name = " + object_trans.name);
                }
                else
                {
                    dict.Add(object_trans.name, object_trans);
                }
            }
        }
        return dict;
    }

    /// <summary>
    /// 将字符串进行一次MD5转义.
    /// </summary>
    /// <param name="text"></param>
    public static string TranslateMD5(string text)
    {
        // 加密
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        // 加密结果存储的是字节数组
        byte[] md5_buffer = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
        // 对Mb5加密结果字节数据循环遍历
        var sb = new StringBuilder();
        // Each of the 16 hash bytes becomes two lowercase hex digits, giving a 32-character name
        // that is safe to use as a file name.
        for (int i = 0; i < md5_buffer.Length; i++)
        {
            sb.Append(md5_buffer[i].ToString("x2"));
        }

        return sb.ToString();
    }

    public static string ToUrlEncode(string text)
    {
        return WWW.EscapeURL(text, Encoding.UTF8);
    }

    /// <summary>
    /// 初始化删除文件
    /// </summary>
    /// <param name="path">删除路径</param>
    public static void DeleteFiles(string path)
    {
        // A missing folder is created. An existing one has its top-level files deleted, while
        // subfolders and their contents stay.
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        else
        {
            DirectoryInfo direction = new DirectoryInfo(path);
            FileInfo[] files = direction.GetFiles();

            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i] != null)
                    {
                        files[i].Delete();

                        files[i] = null;
                    }
                }

                files = null;
            }
        }
    }

    public static void BeginSample(int key)
    {
        if (_profile_names.ContainsKey(key))
        {
        }
    }

    public static void EndSample()
    {
    }

    /// <summary>
    /// 添加一个分析标签
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static int AddProfilerName(string name)
    {
        // The name's hash code is the key. If two names share a hash, the first one added keeps
        // the entry and both callers get the same key.
        int hash_code = name.GetHashCode();
        if (_profile_names.ContainsKey(hash_code) == false)
        {
            _profile_names.Add(hash_code, name);
        }

        return hash_code;
    }
    public static void SetText(TMPro.TMP_Text text, int x, int y)
    {
        // Resets the shared builder, then appends x and y with no separator. Example: 12 and 5
        // give "125".
        stringBuilder.Length = 0;
        stringBuilder.Append(x);
        stringBuilder.Append(y);
        str = stringBuilder.ToString();
        // Interning means repeated equal results share one string instance.
        text.text = string.Intern(str);
    }

    /// <summary>
    /// 判断是否在同一周，自然周
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <returns></returns>
    public static bool isInSameWeek(long start, long end)
    {
        // The arguments are DateTime ticks in 100-nanosecond units, not Unix timestamps.
        DateTime dateStart = new DateTime(start);
        DateTime dateEnd = new DateTime(end) ;
        
        // The span is absolute, so the order of the two arguments does not matter.
        TimeSpan span = (dateEnd > dateStart) ? dateEnd - dateStart : dateStart - dateEnd;
        double days = span.TotalDays;
        // DayOfWeek runs Sunday=0 to Saturday=6; Sunday is remapped to 7 so the week is taken to
        // start on Monday. Example: later date is Wednesday (3) 12:00, so 2.5 days have passed
        // since Monday 00:00; a span of 2.5 days or less keeps both dates in that week.
        int todayIndex = Convert.ToInt32((dateEnd > dateStart) ? dateEnd.DayOfWeek : dateStart.DayOfWeek);
        if (todayIndex == 0)
        {
            todayIndex = 7;
        }
        // A span of seven days or more can never fall in one week. A span longer than the time
        // elapsed since Monday 00:00 means the earlier date lies in a previous week.
        if (days >= 7 || span > ((dateEnd > dateStart) ? dateEnd : dateStart).TimeOfDay + TimeSpan.FromDays(todayIndex - 1))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 用于模拟lua崩溃
    /// </summary>
    public static void CrashTest()
    {
       // Passes a zero state pointer to native Lua calls, so the process is expected to fail
       // inside the native library.
       XLua.LuaDLL.Lua.new_bytearray(IntPtr.Zero,null, -1, LuaByteArray.TypeID);
       XLua.LuaDLL.Lua.lua_pushlightuserdata(IntPtr.Zero, IntPtr.Zero); 
    }
}
