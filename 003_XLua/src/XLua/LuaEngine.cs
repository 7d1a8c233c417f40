/*
 * Hosts one static Lua environment and connects it to the rest of the game. InitLuaScriptSystem
 * points the Framework's LuaScriptSystem delegates at the call, get and set helpers here.
 * CheckAndUnCompressZip keeps an extracted script package in step with the bundled zip and indexes
 * its modules. Start creates the environment and installs RequireFile as its module loader, so
 * Start must run before anything that uses _lua_env. Initialize runs the boot scripts and turns on
 * the per-frame timer update. LuaProfiler uses a Lua hook to build a per-frame call tree and
 * passes each finished frame to AddFrameData.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using Norribex;
using Framework;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

namespace XLua
{
    public class LuaEngine
    {
        private static readonly Dictionary<string, byte[]> _lua_code_map = new Dictionary<string, byte[]>();

        private const string _LUA_BASE_DIR = "LuaScripts/";

        private static readonly List<string> _search_paths = new List<string>();

        private const string _LUA_ZIP_FILE = "LuaScripts.zip";

        private const string _LUA_SRC_FILE = "LuaScripts.src";

        private const int _MAX_LOAD_COUNT = 50;

        /// <summary>
        /// Maps a lower-cased module path such as "game/core/gameinit.lua" to a byte offset in the
        /// package file. At that offset RequireFile reads a 4-byte length, then that many bytes of
        /// script.
        /// </summary>
        private static readonly Dictionary<string, int> _lua_key_index = new Dictionary<string, int>();

        /// <summary>
        /// Opened by CheckAndUnCompressZip right after _lua_key_index is filled and kept open, so
        /// RequireFile can seek into it for any indexed module.
        /// </summary>
        private static Stream _lua_src_stream = null;
        /// <summary>
        /// One scratch buffer that every RequireFile call reuses for the 4-byte length prefix.
        /// </summary>
        private static byte[] len_bytes = new byte[4];

        /// <summary>
        /// Sets the order in which RequireFile tries the roots: the hot-script folder, then the
        /// Unity data path's LuaScripts folder, then the external directory. Any root that yields
        /// nothing is tried again under persistentDataPath.
        /// </summary>
        static LuaEngine()
        {
            AppDomain.CurrentDomain.Load("System.Xml");
            AppDomain.CurrentDomain.Load("System.Configuration");
            LuaEngine._search_paths.Add("LuaScript_Hot/");
            LuaEngine._search_paths.Add(Application.dataPath + "/LuaScripts/");
            LuaEngine._search_paths.Add(Framework.Deploy.ExternDir + _LUA_BASE_DIR);
        }

        private static LuaEnv _lua_env;

        private static LuaFunction _lua_update;

        private static bool _runing;

        /// <summary>
        /// Returned for any module ending in __init__.lua that is in neither the search roots nor
        /// the package, so such requires still get a chunk.
        /// </summary>
        public static byte[] LuaInitFileBytes = System.Text.Encoding.UTF8.GetBytes("return \"default\"");

        public static Action InitializeCallBack;

        /// <summary>
        /// Set by ErrorInPlayer whenever the environment reports an error, and cleared again by
        /// Start.
        /// </summary>
        public static bool RuningError{get;private set;}

        public static void AddInitWrap()
        {
            // The callback is given each environment and its translator and hands both to
            // WrapInit.Register.
            LuaEnv.AddIniter((LuaEnv luaenv, ObjectTranslator translator) =>
                             { WrapInit.Register(luaenv, translator); }
            );
        }

        /// <summary>
        /// Creates a Player-state environment whose errors only set RuningError, adds Update to the
        /// main update list, and installs RequireFile as a loader. _runing is not set here, so
        /// Update does nothing until Initialize finds timer.update.
        /// </summary>
        public static void Start()
        {
            var start = DateTime.Now;
            var sw = Stopwatch.StartNew();
            _lua_env = new LuaEnv(LuaEnvState.Player)
                    {
                        ErrorAction = ErrorInPlayer
                    };

            Norribex.Main.Add_Update(Update);
            _lua_env.AddLoader(RequireFile);

            sw.Stop();
            RuningError = false;
        }

        /// <summary>
        /// Runs every frame once Initialize has set _runing. It ticks the environment, then passes
        /// the frame's deltaTime to the Lua timer.update function.
        /// </summary>
        public static void Update()
        {
            if (!_runing)
            {
                return;
            }
            _lua_env.Tick();
            _lua_update.Action<float>(Time.deltaTime);
        }

        public static void Restart()
        {
            Dispose();
            Start();
        }

        /// <summary>
        /// Gives Lua a chance to run its global empty_vm first. Any exception from that call is
        /// swallowed, so teardown goes on when the function is missing or fails. Update is removed
        /// before the environment is disposed, so no later frame ticks a disposed environment.
        /// </summary>
        public static void Dispose()
        {
            var sw = Stopwatch.StartNew();
            try
            {
                InvokeByGlobal("empty_vm", null, typeof (void));
            }
            catch (Exception) { }
            Norribex.Main.Remove_Update(Update);
            LuaBase.DisposeLuaBase();
            if (_lua_env != null)
            {
                _lua_env.Dispose();
            }
            _runing = false;
            sw.Stop();
        }

        /// <summary>
        /// Reads through _lua_env, so it throws NullReferenceException before the first Start.
        /// </summary>
        public static LuaEnvState State
        {
            get { return _lua_env.State; }
        }

        public static void ErrorInPlayer(Exception ex)
        {
            RuningError = true;
        }

        public static void InitLuaScriptSystem()
        {
            // Each delegate casts its object arguments to LuaTable, LuaFunction or LuaBase.
            // Passing any other type throws InvalidCastException.
            Framework.LuaScriptSystem.GetLuaFunction = (instance, name) => LuaEngine.GetLuaFunction((LuaTable)instance, name);
            Framework.LuaScriptSystem.CheckAndUnCompressZip = CheckAndUnCompressZip;
            Framework.LuaScriptSystem.Invoke =
            (instance, func, is_static, objects, type) =>
            LuaEngine.Invoke((LuaTable)instance, (LuaFunction)func, is_static, objects, type);
            Framework.LuaScriptSystem.InvokeByGlobal = LuaEngine.InvokeByGlobal;
            Framework.LuaScriptSystem.InvokeByName =
            (instance, name, is_static, objects, type) =>
            LuaEngine.InvokeByName((LuaBase)instance, name, is_static, objects, type);
            Framework.LuaScriptSystem.Set =
            (instance, name, value) => LuaEngine.Set((LuaBase)instance, name, value);
            Framework.LuaScriptSystem.Get = (instance, name, type) => LuaEngine.Get((LuaBase)instance, name, type);
            Framework.LuaScriptSystem.GetMetaField =
            (instance, name, type) => LuaEngine.GetMetaField((LuaBase)instance, name, type);
            Framework.LuaScriptSystem.GetLuaTable = LuaEngine.GetLuaTable;
            Framework.LuaScriptSystem.NewLuaInstance = LuaEngine.NewLuaInstance;
            // Lua2Interface is bound to IComponentFixture and Lua2InterfaceRequire to IEnumerator,
            // so the Framework gets those interfaces typed.
            Framework.LuaScriptSystem.Lua2Interface = LuaEngine.Lua2Interface<Framework.IComponentFixture>;
            Framework.LuaScriptSystem.Lua2Enumerator = LuaEngine.Lua2InterfaceRequire<IEnumerator>;
            Framework.LuaScriptSystem.InitializeInXLua = Initialize;
            Framework.ConnectCtrl.CreateByteArray = LuaEngine.NewByteArray;
            Framework.ConnectCtrl.ChangeByteArray = LuaEngine.ChangeByteArray;
        }

        public static LuaFunction GetLuaFunction(LuaTable instance, string name)
        {
            LuaFunction func;
            instance.Get(name, out func);
            return func;
        }

        /// <summary>
        /// Loads the bundled zip through WWW and yields the whole byte array as its last Current.
        /// On an error or a timeout it logs and ends without yielding bytes. CheckAndUnCompressZip
        /// drives it by calling MoveNext itself, so yielding the WWW does not wait for it. Instead
        /// isDone is polled, one outer frame per step.
        /// </summary>
        private static IEnumerator _LoadLuaZip()
        {
            var source_path = Framework.Deploy.InternalDirWWW + LuaEngine._LUA_ZIP_FILE;
            byte[] source_bytes;
            using (var source_www = new WWW(source_path))
            {
                yield return source_www;
                if (source_www.error != null)
                {
                    Develop.LogErrorF("[LuaEngine] loading is failed. {0} : {1} ", source_path, source_www.error);
                    yield break;
                }
                // load_count-- >= 0 is true for values 50 down to 0, so at most 51 extra polls run
                // before the load counts as too slow.
                int load_count = _MAX_LOAD_COUNT;
                while (!source_www.isDone && load_count-- >= 0)
                {
                    yield return source_www;
                }
                if (!source_www.isDone || source_www.error != null)
                {
                    Develop.LogErrorF("[LuaEngine] loading long time. {0} : {1} ", source_path, source_www.error);
                    yield break;
                }
                source_bytes = source_www.bytes;
            }
            yield return source_bytes;
        }

        /// <summary>
        /// Decides whether the bundled zip must be extracted again. It compares the int at the end
        /// of the extracted package with the int in the zip's "Version" entry. For example, 7 and 7
        /// skip extraction, while 7 and 8 extract again. A missing package, or a zip that cannot be
        /// loaded, leaves need_uncompress true.
        /// </summary>
        public static IEnumerator CheckAndUnCompressZip()
        {
            // Zip entry names are decoded as UTF-8, so the "Version" entry name compares as plain
            // text.
            ICSharpCode.SharpZipLib.Zip.ZipStrings.CodePage = UTF8Encoding.UTF8.CodePage;
            var watch = Stopwatch.StartNew();
            watch.Start();
            // ExternDir is read while New_Patch is "Src", then New_Patch is restored, so only this
            // path sees that value.
            var old = Framework.Deploy.New_Patch;
            Framework.Deploy.New_Patch = "Src";
            var path = Framework.Deploy.ExternDir + LuaEngine._LUA_SRC_FILE;
            Framework.Deploy.New_Patch = old;
            var src_path = Framework.Deploy.InternalDirWWW + LuaEngine._LUA_ZIP_FILE;
            bool need_uncompress = true;
            if (!File.Exists(path))
            {
                need_uncompress = true;
            }
            else
            {
                int version = 0;
                int check_version = 0;
                using (var stream = File.OpenRead(path))
                {
                    // The package's last four bytes hold its version. BinaryReader reads them as a
                    // little-endian int.
                    stream.Seek(-4, SeekOrigin.End);
                    using (var reader = new BinaryReader(stream))
                    {
                        version = reader.ReadInt32();
                        reader.Close();
                    }
                    stream.Close();
                }
                var zip = _LoadLuaZip();
                byte[] bytes = null;
                // Only the last Current matters. The WWW steps are not byte arrays and leave bytes
                // null; a successful load ends with the array.
                while (zip.MoveNext())
                {
                    bytes = zip.Current as byte[];
                    yield return null;
                }
                if (bytes != null)
                {
                    using (var stream = new MemoryStream(bytes))
                    {
                        using (var zip_stream = new ZipInputStream(stream))
                        {
                            ZipEntry zip_entry;
                            while ((zip_entry = zip_stream.GetNextEntry()) != null)
                            {
                                if (zip_entry.Name == "Version")
                                {
                                    byte[] buffer = new byte[zip_entry.Size];
                                    zip_stream.Read(buffer, 0, buffer.Length);
                                    check_version = System.BitConverter.ToInt32(buffer, 0);
                                    need_uncompress = check_version != version;
                                }
                            }
                            zip_stream.Close();
                        }
                        stream.Close();
                    }
                }
            }
            if (need_uncompress)
            {
                // The open package stream is closed before UnCompress writes over the same file.
                if (_lua_src_stream != null)
                {
                    _lua_src_stream.Close();
                    _lua_src_stream = null;
                }
                var ie = LuaFileOperate.UnCompress(src_path, path);
                while (ie.MoveNext())
                {
                    yield return null;
                }
            }
            // The index is rebuilt on every call, so entries from an older package never point
            // into a newer one.
            _lua_key_index.Clear();
            // Without a script package the modules come from the search roots alone.
            if (!File.Exists(path)) yield break;
            LuaFileOperate.LoadUnCompressFile(path, _lua_key_index);
            // Kept open for RequireFile. A later call closes the earlier stream before replacing
            // the reference.
            if (_lua_src_stream != null)
            {
                _lua_src_stream.Close();
            }
            _lua_src_stream = File.OpenRead(path);
            watch.Stop();
        }

        public static IEnumerator Initialize()
        {
            // A true first result from G_Setting.Get("restart") rebuilds the environment before
            // any boot script runs.
            LuaTable setting = LuaEngine.Global.Get<LuaTable>("G_Setting");
            if (setting != null)
            {
                LuaFunction fun_get = setting.Get<LuaFunction>("Get");
                object[] ret = null;
                if (fun_get != null)
                {
                    ret = fun_get.Call("restart");
                }
                if (ret != null && ret[0] != null &&(bool)ret[0])
                {
                    Restart();
                }
            }
            yield return null;
            var watch = Stopwatch.StartNew();
            // core.init is required first, then game.core.gameinit is run as an IEnumerator, one
            // frame per step. Only after both does timer.update decide whether Update runs.
            DoString("require('core.init')", "init");
            yield return null;
            var it = Lua2InterfaceRequire<IEnumerator>("game.core.gameinit");
            while (it.MoveNext())
            {
                yield return null;
            }
            _lua_update = _lua_env.Global.GetInPath<LuaFunction>("timer.update");
            _runing = (_lua_update != null);
            watch.Stop();
            yield return null;
            // Runs last, after the boot enumerator has finished and Update may already be active.
            if (InitializeCallBack != null)
            {
                InitializeCallBack();
            }
        }

        /// <summary>
        /// Names that start with neither "Cs2Lua." nor "Game." get a "Cs2Lua." prefix: "UI.Panel"
        /// becomes "Cs2Lua.UI.Panel", while "Game.Hero" is unchanged. The result is a dotted-path
        /// lookup from _G.
        /// </summary>
        public static LuaTable GetLuaTable(string name)
        {
            if (name.IndexOf("Cs2Lua.", StringComparison.Ordinal) != 0 && name.IndexOf("Game.", StringComparison.Ordinal) != 0)
            {
                name = "Cs2Lua." + name;
            }
            return _lua_env.Global.GetInPath<LuaTable>(name);
        }

        /// <summary>
        /// Same dotted-path lookup as GetLuaTable, without the prefix rule.
        /// </summary>
        public static LuaTable GetGlobalLuaTable(string name)
        {
            return _lua_env.Global.GetInPath<LuaTable>(name);
        }

        public static LuaTable Global
        {
            get { return _lua_env.Global; }
        }

        public static int ErrorFunRef{get{return _lua_env.errorFuncRef;}}

        /// <summary>
        /// typeof(void) and null both mean no typed return. For an instance call the instance goes
        /// first as self: param [a, b] becomes [instance, a, b]. The result is null when there are
        /// no return values, the value itself when there is one, and the whole array otherwise.
        /// </summary>
        public static object Invoke(LuaTable instance, LuaFunction func, bool is_static, object[] param, Type type)
        {
            if (type == typeof (void))
            {
                type = null;
            }
            object[] rets;
            if (param.IsNullOrEmpty())
            {
                rets = func.Call(is_static ? new object[] { } : new object[] { instance }, type != null ? new Type[] { type } : null);
            }
            else
            {
                if (is_static)
                {
                    rets = func.Call(param, type != null ? new Type[] { type } : null);
                }
                else
                {
                    object[] arg = new object[param.Length + 1];
                    arg[0] = instance;
                    param.CopyTo(arg, 1);
                    rets = func.Call(arg, type != null ? new Type[] { type } : null);
                }
            }

            if (rets.IsNullOrEmpty())
            {
                return null;
            }
            return rets.Length == 1 ? rets[0] : rets;
        }

        /// <summary>
        /// The name may be a dotted path. A missing function gives null without calling anything.
        /// The call is static, so Global is not passed as self.
        /// </summary>
        public static object InvokeByGlobal(string name, object[] param, Type type)
        {
            var fun = _lua_env.Global.GetInPath<LuaFunction>(name);
            return fun == null ? null : LuaEngine.Invoke(_lua_env.Global, fun, true, param, type);
        }

        /// <summary>
        /// Pushes the object and the key, then does a protected table get, so metamethod errors
        /// come back as a code. On both the error path and the success path the stack is cut back
        /// to old_top.
        /// </summary>
        public static object Get(LuaBase lua, string name, Type type)
        {
            var L = _lua_env.L;
            var translator = _lua_env.translator;
            int old_top = LuaDLL.Lua.lua_gettop(L);

            lua.push(L);
            LuaDLL.Lua.lua_pushstring(L, name);
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
            {
                string err = LuaDLL.Lua.lua_tostring(L, -1);
                LuaDLL.Lua.lua_settop(L, old_top);
                throw new Exception("get field [" + name + "] error:" + err);
            }

            object ret = translator.GetObject(L, -1, type);
            LuaDLL.Lua.lua_settop(L, old_top);
            return ret;
        }

        public static object GetMetaField(LuaBase lua, string name, Type type)
        {
            var L = _lua_env.L;
            var translator = _lua_env.translator;
            int old_top = LuaDLL.Lua.lua_gettop(L);
            lua.push(L);

            // luaL_getmetafield pushes nothing when the object has no metatable or no such field.
            // In that case only the object is popped and null is returned.
            if (LuaDLL.Lua.luaL_getmetafield(L, -1, name) == 0)
            {
                LuaDLL.Lua.lua_settop(L, old_top);
                return null;
            }

            var ret = translator.GetObject(L, -1, type);
            LuaDLL.Lua.lua_settop(L, old_top);
            return ret;
        }

        /// <summary>
        /// Pushes object, key and value, so the object sits at -3 for the protected set. On failure
        /// ThrowExceptionFromError unwinds to oldTop.
        /// </summary>
        public static void Set(LuaBase lua, string name, object value)
        {
            var L = _lua_env.L;
            var translator = _lua_env.translator;
            int oldTop = LuaDLL.Lua.lua_gettop(L);

            lua.push(L);
            LuaDLL.Lua.lua_pushstring(L, name);
            translator.PushAny(L, value);

            if (0 != LuaDLL.Lua.xlua_psettable(L, -3))
            {
                _lua_env.ThrowExceptionFromError(oldTop);
            }

            LuaDLL.Lua.lua_settop(L, oldTop);
        }

        /// <summary>
        /// Stack trace: the error handler is at error_func, then the object, then the looked-up
        /// function. With self, a copy of the object is pushed and the original at -3 is removed,
        /// giving handler, function, object. Without self, the object at -2 is removed. Arguments
        /// follow, and pcall leaves the single result at error_func + 1. Only a null type asks for
        /// zero results.
        /// </summary>
        public static object InvokeByName(LuaBase lua, string name, bool self, object[] param, Type type)
        {
            var L = _lua_env.L;
            int error_func = LuaDLL.Lua.load_error_func(L, _lua_env.errorFuncRef);
            var translator = _lua_env.translator;
            lua.push(L);
            LuaDLL.Lua.xlua_pushasciistring(L, name);
            if (LuaDLL.Lua.xlua_pgettable(L, -2) != 0)
            {
                _lua_env.ThrowExceptionFromError(error_func - 1);
            }
            if (!LuaDLL.Lua.lua_isfunction(L, -1))
            {
                LuaDLL.Lua.xlua_pushasciistring(L, "no such function : " + name);
                _lua_env.ThrowExceptionFromError(error_func - 1);
            }
            int nArgs;
            if (self)
            {
                LuaDLL.Lua.lua_pushvalue(L, -2);
                LuaDLL.Lua.lua_remove(L, -3);
                nArgs = 1;
            }
            else
            {
                LuaDLL.Lua.lua_remove(L, -2);
                nArgs = 0;
            }
            int nRets = type == null ? 0 : 1;

            if (!param.IsNullOrEmpty())
            {
                nArgs += param.Length;
                foreach (var v in param)
                {
                    translator.PushAny(L, v);
                }
            }
            int pcall_result = LuaDLL.Lua.lua_pcall(L, nArgs, nRets, error_func);
            if (pcall_result != 0)
            {
                _lua_env.ThrowExceptionFromError(error_func - 1);
            }
            object result = null;
            if (nRets == 1)
            {
                result = translator.GetObject(L, error_func + 1, type);
            }
            // Cutting to error_func - 1 also removes the error handler that load_error_func
            // pushed.
            LuaDLL.Lua.lua_settop(L, error_func - 1);
            return result;
        }

        /// <summary>
        /// "game.core.gameinit" runs the chunk return require("game.core.gameinit"). The first
        /// result is cast to T when it is a table, and default(T) is returned otherwise.
        /// </summary>
        public static T Lua2InterfaceRequire<T>(string lua)
        {
            var table = DoString(string.Format("return require(\"{0}\")", lua), "chunk")[0] as LuaTable;
            return table == null ? default(T) : table.Cast<T>();
        }

        /// <summary>
        /// Applies the same "Cs2Lua." prefix rule as GetLuaTable. The value at that path is called
        /// with no arguments, and its single result is converted to T. The call does not return the
        /// table itself.
        /// </summary>
        public static T Lua2Interface<T>(string lua)
        {
            if (lua.IndexOf("Cs2Lua.", StringComparison.Ordinal) != 0 && lua.IndexOf("Game.", StringComparison.Ordinal) != 0)
            {
                lua = "Cs2Lua." + lua;
            }
            var L = _lua_env.L;
            int oldTop = LuaDLL.Lua.lua_gettop(L);
            int errorFunc = LuaDLL.Lua.load_error_func(L, _lua_env.errorFuncRef);
            _lua_env.Global.push(L);
            var translator = _lua_env.translator;
            // Pushes the value found at the dotted path on top of _G, so pcall calls that value. A
            // lookup error unwinds to oldTop after logging.
            if (LuaDLL.Lua.xlua_pgettable_bypath(L, -1, lua) != 0)
            {
                Develop.LogErrorF("[XLua] not found {0} in _G", lua);
                _lua_env.ThrowExceptionFromError(oldTop);
            }
            const int nArgs = 0;
            const int nRets = 1;
            int pcall_result = LuaDLL.Lua.lua_pcall(L, nArgs, nRets, errorFunc);
            if (pcall_result != 0)
            {
                _lua_env.ThrowExceptionFromError(errorFunc - 1);
            }
            T result = (T)translator.GetObject(L, -1, typeof (T));
            LuaDLL.Lua.lua_settop(L, oldTop);
            return result;
        }

        /// <summary>
        /// The name goes into the chunk as a Lua expression, not a string. "Foo" gives return
        /// newobject(Cs2Lua.Foo, "ctor", nil, nil), and the first result is returned as a LuaTable.
        /// </summary>
        public static LuaTable NewLuaInstance(string name)
        {
            if (name.IndexOf("Cs2Lua.", StringComparison.Ordinal) != 0 && name.IndexOf("Game.", StringComparison.Ordinal) != 0)
            {
                name = "Cs2Lua." + name;
            }
            var ret =
            _lua_env.DoString(
                              string.Format("return newobject({0}, \"ctor\", nil, nil)",
                                            name), "NewLuaInstance");
            object lua_instance = ret[0];
            return lua_instance as LuaTable;
        }

        /// <summary>
        /// Looks up a plain global key, not a dotted path, and returns the raw result array. Null
        /// args are sent as an empty array.
        /// </summary>
        public static object[] CallGlobalFunction(string name, object[] args = null)
        {
            var func = _lua_env.Global.Get<LuaFunction>(name);
            return func == null ? null : func.Call(args ?? new object[0]);
        }

        public static LuaTable NewTable()
        {
            return _lua_env.NewTable();
        }

        public static LuaByteArray NewByteArray(byte[] bytes)
        {
            return _lua_env.NewByteArray(bytes);
        }

        public static void ChangeByteArray(byte[] bytes, object bytearray)
        {
            // The as-cast passes null whenever bytearray is not a LuaByteArray.
            _lua_env.ChangeByteArray(bytes, bytearray as LuaByteArray);
        }

        public static object[] DoString(string chunk, string chunk_name = "chunk", LuaTable env = null)
        {
            return _lua_env.DoString(chunk, chunk_name, env);
        }

        /// <summary>
        /// Roots the name under persistentDataPath: "/LuaScripts/" becomes persistentDataPath +
        /// "/LuaScripts/", and an empty name returns persistentDataPath alone.
        /// </summary>
        private static string _GetFullPath(string src_name)
        {
            if (src_name.Equals(string.Empty))
            {
                return Application.persistentDataPath;
            }
            if (src_name[0].Equals('/'))
            {
                src_name = src_name.Remove(0, 1);
            }
            return Application.persistentDataPath + '/' + src_name;
        }

        /// <summary>
        /// Turns a module name into a relative file path: "game.core.gameinit" becomes
        /// "game/core/gameinit.lua". Each search root is tried as given, then under
        /// persistentDataPath, then the package index. A missing __init__.lua falls back to
        /// LuaInitFileBytes, and anything else returns null. lua_path is never reassigned.
        /// </summary>
        public static byte[] RequireFile(ref string lua_path)
        {
            string file_path = lua_path.Replace(".", "/");
            if (!file_path.EndsWith(".lua"))
            {
                file_path += ".lua";
            }
            int count = _search_paths.Count;
            string native_path = null;
            Func<string, byte[]> gen =
            (path) =>
            {
                // A root folder that does not exist is skipped, not treated as an error, so absent
                // hot or external folders cost only a directory check.
                if (Directory.Exists(path))
                {
                    native_path = Path.Combine(path, file_path);
                    if (!File.Exists(native_path))
                    {
                        return null;
                    }
                    return File.ReadAllBytes(native_path);
                }
                return null;
            };
            for (int index = 0; index < count; index++)
            {
                var path = LuaEngine._search_paths[index];
                var bytes = gen(path);
                if (bytes == null)
                {
                    path = _GetFullPath(path);
                    bytes = gen(path);
                }
                if (bytes != null)
                {
                    return bytes;
                }
            }
            int src_index;
            // The index keys are lower-case, so the lookup lower-cases the path. Lookups in the
            // extracted folders keep the original case.
            if (LuaEngine._lua_key_index.TryGetValue(file_path.ToLower(), out src_index))
            {
                _lua_src_stream.Seek(src_index, SeekOrigin.Begin);
                _lua_src_stream.Read(len_bytes, 0, len_bytes.Length);
                var result = new byte[System.BitConverter.ToInt32(len_bytes, 0)];
                _lua_src_stream.Read(result, 0, result.Length);
                return result;
            }
            if (file_path.EndsWith("__init__.lua"))
            {
                return LuaInitFileBytes;
            }
            return null;
        }
    }

    /// <summary>
    /// One node of the profiler call tree. ID is its index in the frame's flat list, and Pid is the
    /// parent's ID or -1. Key is the source for Lua functions and the function name for C
    /// functions. CallNumber and ReturnNumber count matched events, so recursive calls share one
    /// node. Times are in milliseconds; StartTime is in stopwatch ticks.
    /// </summary>
    public class TreeData
    {
        public int ID;
        public int Pid;
        public float TotalTime;
        public float SelfTime;
        public string Event;
        public string Key;
        public string Name;
        public string Source;
        public int CallNumber;
        public int ReturnNumber;
        public long StartTime;
        public List<TreeData> Children;
        public bool IsTail;
    }

    /// <summary>
    /// Installs HookCsFunction through xlua.sethook. Each call and return event updates an
    /// open-call stack and a tree of TreeData. Once per frame Update closes the frame and hands the
    /// finished tree to AddFrameData.
    /// </summary>
    public static class LuaProfiler
    {
        /// <summary>
        /// Paused while a hook event is being handled, so the profiler's own work is not counted in
        /// measured times.
        /// </summary>
        private static readonly Stopwatch _watch = new Stopwatch();

        /// <summary>
        /// _list_data is built during the current frame, and _show_data holds the last finished
        /// frame. _ClearStack swaps the two and clears the new _list_data.
        /// </summary>
        private static List<TreeData> _list_data = new List<TreeData>();

        private static List<TreeData> _show_data = new List<TreeData>();

        private static readonly List<TreeData> _stack_data = new List<TreeData>();

        /// <summary>
        /// Next node ID, equal to the node's index in _list_data. It resets with the list each
        /// frame.
        /// </summary>
        private static int _id;

        private static LuaFunction _xlua_hook;

        private static bool _is_runing;

        /// <summary>
        /// Tick of the first push since the stack was last empty. Zero means no span is open.
        /// </summary>
        private static long _frame_start;

        private static long _last_hook_time;

        /// <summary>
        /// Ticks summed over the spans in which the stack went from empty back to empty.
        /// </summary>
        private static long _frame_total_time;

        public static Action<List<TreeData>, float> AddFrameData;

        public static void Update()
        {
            if (_is_runing)
            {
                _watch.Stop();
                _ClearStack();
                if (AddFrameData != null)
                {
                    // Ticks are converted to milliseconds. With a Frequency of 10,000,000,
                    // _frame_total_time 20,000 and the other two at 0, the value is 2 ms. Negative
                    // results are clamped to 0.
                    float gc_cost =
                    Mathf.Max(0,
                              (float)
                              ((decimal)(_frame_total_time + _last_hook_time - _frame_start) /
                               (decimal)Stopwatch.Frequency * 1000));
                    AddFrameData(_show_data, gc_cost);
                }
                _frame_start = 0;
                _last_hook_time = 0;
                _frame_total_time = 0;
                _watch.Start();
            }
        }

        /// <summary>
        /// Passes HookCsFunction, or null to remove the hook, to the xlua.sethook function that
        /// Start fetched, so it only works after Start.
        /// </summary>
        public static void SetLuaHook(bool is_open)
        {
            LuaDLL.lua_CSFunction func = HookCsFunction;
            _xlua_hook.Call(is_open ? func : null);
        }

        /// <summary>
        /// Does nothing while already running. The hook function is fetched before SetLuaHook uses
        /// it, and all frame counters start from zero.
        /// </summary>
        public static void Start()
        {
            if (!_is_runing)
            {
                _is_runing = true;
                _xlua_hook = LuaEngine.Global.GetInPath<LuaFunction>("xlua.sethook");
                SetLuaHook(true);
                _watch.Start();
                _list_data.Clear();
                _stack_data.Clear();
                _id = 0;
                _frame_start = 0;
                _last_hook_time = 0;
                _frame_total_time = 0;
                Norribex.Main.Add_Update(Update);
            }
        }

        public static void Stop()
        {
            if (_is_runing)
            {
                _is_runing = false;
                SetLuaHook(false);
                _ClearStack();
                _watch.Reset();
                Norribex.Main.Remove_Update(Update);
            }
        }

        /// <summary>
        /// The attribute lets native code call this static method as a Lua C function. Arguments 1
        /// to 3 are read as event, function name and source, each only when it is a string. Any C#
        /// exception becomes a Lua error through luaL_error, not a native unwind.
        /// </summary>
        [MonoPInvokeCallback(typeof (LuaDLL.lua_CSFunction))]
        public static int HookCsFunction(IntPtr L)
        {
            try
            {
                String event_name = null;
                if (LuaDLL.Lua.lua_isstring(L, 1))
                {
                    event_name = LuaDLL.Lua.lua_tostring(L, 1);
                }
                String func_name = null;
                if (LuaDLL.Lua.lua_isstring(L, 2))
                {
                    func_name = LuaDLL.Lua.lua_tostring(L, 2);
                }
                String srouce = null;
                if (LuaDLL.Lua.lua_isstring(L, 3))
                {
                    srouce = LuaDLL.Lua.lua_tostring(L, 3);
                }
                Hook(event_name, func_name, srouce);
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception :" + e);
            }
        }

        /// <summary>
        /// Searches from the top for the nearest open entry with this key and counts one return on
        /// it. The entry is removed and returned only when returns equal calls. A node called three
        /// times recursively therefore closes on its third return, and the first two give null.
        /// </summary>
        private static TreeData _Pop(string key)
        {
            int c = _stack_data.Count;
            int i;
            TreeData peek = null;
            for (i = c - 1; i >= 0; i--)
            {
                peek = _stack_data[i];
                if (peek.Key == key)
                {
                    peek.ReturnNumber++;
                    break;
                }
                peek = null;
            }
            if (peek != null && peek.CallNumber == peek.ReturnNumber)
            {
                _stack_data.RemoveAt(i);
                return peek;
            }
            return null;
        }

        /// <summary>
        /// After a tail-return node closes, each IsTail entry directly below it also counts a
        /// return. Entries whose counts balance get their elapsed time and leave the stack. The
        /// walk stops at the first entry that is not a tail, and it stops at once when last_tail is
        /// false.
        /// </summary>
        private static void _CheckTailReturn(long time_tick, bool last_tail)
        {
            int c = _stack_data.Count;
            for (int i = c - 1; i >= 0; i--)
            {
                var td = _stack_data[i];
                if (last_tail && td.IsTail)
                {
                    td.ReturnNumber++;
                    if (td.CallNumber == td.ReturnNumber)
                    {
                        var cost = (float)((decimal)(time_tick - td.StartTime) / (decimal)Stopwatch.Frequency * 1000);
                        td.TotalTime += cost;
                        td.IsTail = false;
                        _stack_data.RemoveAt(i);
                    }
                }
                else
                {
                    break;
                }
            }
        }

        private static TreeData _Push(TreeData data)
        {
            _stack_data.Add(data);
            // Only the first push after the stack empties sets the span start, so nested calls do
            // not move it.
            if (_frame_start == 0)
            {
                _frame_start = data.StartTime;
            }
            return data;
        }

        private static TreeData _Peek()
        {
            int c = _stack_data.Count;
            return c > 0 ? _stack_data[c - 1] : null;
        }

        /// <summary>
        /// An event with the same key and the same event name as the top entry reuses that entry,
        /// so direct recursion only increases its CallNumber.
        /// </summary>
        private static bool _NeedToGet(TreeData peek, string key, string event_name)
        {
            if (peek == null)
            {
                return true;
            }
            return peek.Key != key || peek.Event != event_name;
        }

        /// <summary>
        /// Calls still open at frame end get a TotalTime from their start to the last matched
        /// return. This overwrites any time added earlier, and their name gets "[Thread]". They
        /// stay in _list_data, which becomes the shown frame.
        /// </summary>
        private static void _ClearStack()
        {
            var count = _stack_data.Count;
            _watch.Stop();
            var last_time = _last_hook_time;
            for (int i = count - 1; i >= 0; i--)
            {
                var item = _stack_data[i];
                item.TotalTime = (float)((decimal)(last_time - item.StartTime) / (decimal)Stopwatch.Frequency * 1000);
                item.Name += "[Thread]";
            }
            var t = _show_data;
            _show_data = _list_data;
            _list_data = t;
            _list_data.Clear();
            _stack_data.Clear();
            _id = 0;
        }

        public static void Hook(string event_name, string func_name, string srouce)
        {
            _watch.Stop();
            // Coroutine resume and yield, iterator helpers and unnamed functions are ignored. The
            // watch restarts before returning, so they cost no measured time.
            if (func_name == "[?(null)]" || func_name == "[?resume]" || func_name == "[?yield]" ||
                func_name == "[?for iterator]" || func_name == "[?pairs]" || func_name == "[?ipairs]")
            {
                _watch.Start();
                return;
            }

            long time_tick = _watch.ElapsedTicks;

            bool is_c = srouce == "[C]" || srouce == "[C#]";
            // C and C# functions share the source tag "[C]" or "[C#]", so they are told apart by
            // function name. Lua functions are keyed by source.
            string key = is_c ? func_name : srouce;
            switch (event_name)
            {
                case "call":
                {
                    var peek = _Peek();
                    if (_NeedToGet(peek, key, event_name))
                    {
                        var data = _GetData(event_name, func_name, srouce, peek == null ? -1 : peek.ID, time_tick, key);
                        _Push(data);
                        peek = data;
                    }
                    peek.CallNumber++;
                    break;
                }
                case "tail return":
                {
                    var peek = _Peek();
                    if (_NeedToGet(peek, key, event_name))
                    {
                        var data = _GetData(event_name, func_name, srouce, peek == null ? -1 : peek.ID, time_tick, key);
                        if (peek != null)
                        {
                            // The current top is marked IsTail because a tail call replaces its
                            // frame. It gets no return of its own and is closed by
                            // _CheckTailReturn.
                            peek.IsTail = true;
                        }
                        _Push(data);
                        peek = data;
                    }
                    peek.CallNumber++;
                    break;
                }
                case "return":
                {
                    var data = _Pop(key);
                    if (data != null)
                    {
                        var cost = (float)((decimal)(time_tick - data.StartTime) / (decimal)Stopwatch.Frequency * 1000);
                        data.TotalTime += cost;
                        data.Source = srouce;
                        _CheckTailReturn(time_tick, data.Event == "tail return");
                        _last_hook_time = time_tick;
                        // An empty stack ends a top-level span. With _frame_start 1000 and a
                        // return at 5000, 4000 ticks are added and both markers reset.
                        if (_stack_data.Count == 0)
                        {
                            _frame_total_time += _last_hook_time - _frame_start;
                            _last_hook_time = 0;
                            _frame_start = 0;
                        }
                    }
                    break;
                }
            }

            _watch.Start();
        }

        /// <summary>
        /// The parent is found by indexing _list_data with pid, which works because IDs equal list
        /// positions. A matching child with the same key and event is reused, and its StartTime
        /// moves only when it has no open calls. New nodes go into the flat list and, when there is
        /// a parent, into its Children. Top-level nodes have Pid -1.
        /// </summary>
        private static TreeData _GetData(string event_name, string name, string srouce, int pid, long time, string key)
        {
            TreeData parent = null;
            if (pid < _list_data.Count && pid > -1)
            {
                parent = _list_data[pid];
            }
            var children_list = parent == null ? _list_data : parent.Children;
            foreach (var item in children_list.Where(node => node.Key == key && node.Event == event_name))
            {
                if (item.CallNumber == item.ReturnNumber)
                {
                    item.StartTime = time;
                }
                return item;
            }
            var data = new TreeData
                       {
                           ID = _id++,
                           Pid = pid,
                           Key = key,
                           Name = name,
                           Source = srouce,
                           CallNumber = 0,
                           Event = event_name,
                           Children = new List<TreeData>(),
                           StartTime = time
                       };
            _list_data.Add(data);
            if (parent != null)
            {
                parent.Children.Add(data);
            }
            return data;
        }
    }
}
