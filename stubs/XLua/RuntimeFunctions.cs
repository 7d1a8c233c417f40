// Stand-in for xLua's built-in C# functions (xLua runtime): CS type lookup, require loader, metamethods, byte arrays and the reflection fallback for types without a generated wrapper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    internal static class RuntimeFunctions
    {
        internal static readonly Dictionary<string, lua_CSFunction> All = new Dictionary<string, lua_CSFunction>
        {
            { "load_type", LoadType },
            { "load_module", LoadModule },
            { "obj_index", ObjIndex },
            { "obj_newindex", ObjNewIndex },
            { "cls_index", ClsIndex },
            { "cls_newindex", ClsNewIndex },
            { "cls_ctor", ClsCtor },
            { "obj_gc", ObjGc },
            { "obj_tostring", ObjToString },
            { "obj_eq", ObjEq },
            { "obj_len", ObjLen },
            { "obj_call", ObjCall },
            { "op_add", Operator("op_Addition", false) },
            { "op_sub", Operator("op_Subtraction", false) },
            { "op_mul", Operator("op_Multiply", false) },
            { "op_div", Operator("op_Division", false) },
            { "op_unm", Operator("op_UnaryNegation", true) },
            { "op_lt", Operator("op_LessThan", false) },
            { "op_le", Operator("op_LessThanOrEqual", false) },
            { "ba_get", ByteArrayGet },
            { "ba_set", ByteArraySet },
            { "ba_len", ByteArrayLen },
            { "ba_gc", ByteArrayGc },
        };

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        static bool referencesLoaded;

        static Type FindType(string name)
        {
            lock (typeCache)
            {
                Type type;
                if (typeCache.TryGetValue(name, out type))
                {
                    return type;
                }
                type = Type.GetType(name) ?? SearchAssemblies(name);
                if (type == null && !referencesLoaded)
                {
                    // A type of an assembly that nothing has touched yet: load what the loaded ones reference.
                    referencesLoaded = true;
                    foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        foreach (AssemblyName reference in asm.GetReferencedAssemblies())
                        {
                            try
                            {
                                Assembly.Load(reference);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    type = SearchAssemblies(name);
                }
                typeCache[name] = type;
                return type;
            }
        }

        static Type SearchAssemblies(string name)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = asm.GetType(name);
                if (type != null)
                {
                    return type;
                }
            }
            return null;
        }

        static int LoadType(IntPtr L)
        {
            Type type = FindType(LuaAPI.lua_tostring(L, 1));
            if (type == null || type.IsGenericTypeDefinition)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            ObjectTranslatorPool.Instance.Find(L).PushClassTable(L, type);
            return 1;
        }

        static int LoadModule(IntPtr L)
        {
            LuaEnv env = ObjectTranslatorPool.Instance.Find(L).luaEnv;
            string name = LuaAPI.lua_tostring(L, 1);
            foreach (var loader in env.customLoaders.ToArray())
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null)
                {
                    continue;
                }
                if (LuaAPI.luaL_loadbuffer(L, bytes, "@" + path) != 0)
                {
                    return LuaAPI.luaL_error(L, "error loading module '" + name + "' from custom loader '" + path + "':\n\t" + LuaAPI.lua_tostring(L, -1));
                }
                LuaAPI.lua_pushstring(L, path);
                return 2;
            }
            LuaAPI.lua_pushnil(L);
            LuaAPI.lua_pushstring(L, "no module '" + name + "' in custom loaders");
            return 2;
        }

        // ---- instance members: (obj, key, methods, getters) / (obj, key, value, setters) ----

        static int ObjIndex(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object obj = translator.FastGetCSObj(L, 1);
            if (obj == null)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            Type type = obj.GetType();
            LuaTypes keyType = LuaAPI.lua_type(L, 2);
            if (keyType == LuaTypes.LUA_TSTRING)
            {
                Member member = Member.Find(type, LuaAPI.lua_tostring(L, 2), false);
                if (member != null && member.Methods != null)
                {
                    LuaAPI.lua_pushvalue(L, 2);
                    LuaAPI.PushCSFunction(L, member.Caller);
                    LuaAPI.lua_pushvalue(L, -1);
                    LuaAPI.lua_insert(L, -3);
                    LuaAPI.lua_rawset(L, 3);
                    return 1;
                }
                if (member != null && member.CanRead)
                {
                    LuaAPI.lua_pushvalue(L, 2);
                    LuaAPI.PushCSFunction(L, member.Getter);
                    LuaAPI.lua_rawset(L, 4);
                    translator.PushAny(L, member.GetValue(obj));
                    return 1;
                }
            }
            if (obj is Array array && keyType == LuaTypes.LUA_TNUMBER)
            {
                int i = LuaAPI.xlua_tointeger(L, 2);
                translator.PushAny(L, i >= 0 && i < array.Length ? array.GetValue(i) : null);
                return 1;
            }
            if (obj is IDictionary dict)
            {
                object key = translator.GetObject(L, 2, DictionaryKeyType(type));
                translator.PushAny(L, key != null && dict.Contains(key) ? dict[key] : null);
                return 1;
            }
            MethodInfo getItem = Member.Indexer(type, "get_Item");
            if (getItem != null && translator.Assignable(L, 2, getItem.GetParameters()[0].ParameterType))
            {
                translator.PushAny(L, Member.Invoke(getItem, obj, new[] { Member.ToArg(translator, L, 2, getItem.GetParameters()[0].ParameterType) }));
                return 1;
            }
            LuaAPI.lua_pushnil(L);
            return 1;
        }

        static Type DictionaryKeyType(Type type)
        {
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return typeof(object);
        }

        static int ObjNewIndex(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object obj = translator.FastGetCSObj(L, 1);
            if (obj == null)
            {
                return LuaAPI.luaL_error(L, "attempt to set a field of an invalid C# object");
            }
            Type type = obj.GetType();
            LuaTypes keyType = LuaAPI.lua_type(L, 2);
            if (keyType == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 2);
                Member member = Member.Find(type, name, false);
                if (member != null && member.CanWrite)
                {
                    LuaAPI.lua_pushvalue(L, 2);
                    LuaAPI.PushCSFunction(L, member.Setter);
                    LuaAPI.lua_rawset(L, 4);
                    member.SetValue(obj, Member.ToArg(translator, L, 3, member.ValueType));
                    return 0;
                }
            }
            if (obj is Array array && keyType == LuaTypes.LUA_TNUMBER)
            {
                array.SetValue(Member.ToArg(translator, L, 3, type.GetElementType()), LuaAPI.xlua_tointeger(L, 2));
                return 0;
            }
            MethodInfo setItem = Member.Indexer(type, "set_Item");
            if (setItem != null && translator.Assignable(L, 2, setItem.GetParameters()[0].ParameterType))
            {
                ParameterInfo[] ps = setItem.GetParameters();
                Member.Invoke(setItem, obj, new[] { Member.ToArg(translator, L, 2, ps[0].ParameterType), Member.ToArg(translator, L, 3, ps[1].ParameterType) });
                return 0;
            }
            return LuaAPI.luaL_error(L, "cannot set " + LuaAPI.lua_tostring(L, 2) + " on " + type);
        }

        // ---- static members: (tid, cls, key, getters) / (tid, cls, key, value, setters) / (tid, args...) ----

        static int ClsIndex(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = translator.TypeById(LuaAPI.xlua_tointeger(L, 1));
            if (LuaAPI.lua_type(L, 3) != LuaTypes.LUA_TSTRING)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            string name = LuaAPI.lua_tostring(L, 3);
            if (name == "UnderlyingSystemType")
            {
                translator.PushAny(L, type);
                return 1;
            }
            Member member = Member.Find(type, name, true);
            if (member == null)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            if (member.Methods != null)
            {
                LuaAPI.lua_pushvalue(L, 3);
                LuaAPI.PushCSFunction(L, member.Caller);
            }
            else if (member.Nested != null)
            {
                LuaAPI.lua_pushvalue(L, 3);
                translator.PushClassTable(L, member.Nested);
            }
            else if (member.Field != null && member.Field.IsLiteral)
            {
                LuaAPI.lua_pushvalue(L, 3);
                translator.PushAny(L, member.GetValue(null));
            }
            else if (member.CanRead)
            {
                LuaAPI.lua_pushvalue(L, 3);
                LuaAPI.PushCSFunction(L, member.Getter);
                LuaAPI.lua_rawset(L, 4);
                translator.PushAny(L, member.GetValue(null));
                return 1;
            }
            else
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            LuaAPI.lua_pushvalue(L, -1);
            LuaAPI.lua_insert(L, -3);
            LuaAPI.lua_rawset(L, 2);
            return 1;
        }

        static int ClsNewIndex(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = translator.TypeById(LuaAPI.xlua_tointeger(L, 1));
            string name = LuaAPI.lua_tostring(L, 3);
            Member member = name == null ? null : Member.Find(type, name, true);
            if (member == null || !member.CanWrite)
            {
                return LuaAPI.luaL_error(L, "cannot set " + name + " on " + type);
            }
            LuaAPI.lua_pushvalue(L, 3);
            LuaAPI.PushCSFunction(L, member.Setter);
            LuaAPI.lua_rawset(L, 5);
            member.SetValue(null, Member.ToArg(translator, L, 4, member.ValueType));
            return 0;
        }

        static int ClsCtor(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = translator.TypeById(LuaAPI.xlua_tointeger(L, 1));
            if (type.IsValueType && LuaAPI.lua_gettop(L) == 1)
            {
                translator.PushAny(L, Activator.CreateInstance(type));
                return 1;
            }
            Member ctor = Member.Constructors(type);
            if (ctor == null)
            {
                return LuaAPI.luaL_error(L, type + " does not have a constructor!");
            }
            return ctor.Caller(L);
        }

        // ---- metamethods shared by every C# object ----

        static int ObjGc(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (translator != null)
            {
                translator.ReleaseObject(translator.ObjectIndex(L, 1));
            }
            return 0;
        }

        static int ObjToString(IntPtr L)
        {
            object obj = ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
            LuaAPI.lua_pushstring(L, obj == null ? "invalid C# object" : obj.ToString() ?? string.Empty);
            return 1;
        }

        static int ObjEq(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object a = translator.FastGetCSObj(L, 1);
            object b = translator.FastGetCSObj(L, 2);
            LuaAPI.lua_pushboolean(L, a == null ? b == null : a.Equals(b));
            return 1;
        }

        static int ObjLen(IntPtr L)
        {
            object obj = ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
            if (obj is ICollection collection)
            {
                LuaAPI.xlua_pushinteger(L, collection.Count);
                return 1;
            }
            return LuaAPI.luaL_error(L, "attempt to get length of " + obj);
        }

        static int ObjCall(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var d = translator.FastGetCSObj(L, 1) as Delegate;
            if (d == null)
            {
                return LuaAPI.luaL_error(L, "attempt to call a C# object that is not a delegate");
            }
            MethodInfo invoke = d.GetType().GetMethod("Invoke");
            ParameterInfo[] ps = invoke.GetParameters();
            var args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                args[i] = Member.ToArg(translator, L, i + 2, ps[i].ParameterType);
            }
            object ret = Member.Invoke(invoke, d, args);
            if (invoke.ReturnType == typeof(void))
            {
                return 0;
            }
            translator.PushAny(L, ret);
            return 1;
        }

        static lua_CSFunction Operator(string name, bool unary)
        {
            return L =>
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int count = unary ? 1 : 2;
                for (int side = 1; side <= 2; side++)
                {
                    object obj = translator.FastGetCSObj(L, side);
                    if (obj == null)
                    {
                        continue;
                    }
                    foreach (MethodInfo m in obj.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (m.Name != name || ps.Length != count || !translator.Assignable(L, 1, ps[0].ParameterType)
                            || (!unary && !translator.Assignable(L, 2, ps[1].ParameterType)))
                        {
                            continue;
                        }
                        var args = new object[count];
                        for (int i = 0; i < count; i++)
                        {
                            args[i] = Member.ToArg(translator, L, i + 1, ps[i].ParameterType);
                        }
                        translator.PushAny(L, Member.Invoke(m, null, args));
                        return 1;
                    }
                }
                return LuaAPI.luaL_error(L, "no operator " + name + " for these operands");
            };
        }

        // ---- byte arrays (0-based, shared with the C# array) ----

        static unsafe int ByteArrayGet(IntPtr L)
        {
            // These functions let Lua read and write a byte array by index from 0. xLua itself
            // passes a C# byte[] to Lua as a Lua string.
            IntPtr p = LuaAPI.ToByteArray(L, 1);
            if (p == IntPtr.Zero || LuaAPI.lua_type(L, 2) != LuaTypes.LUA_TNUMBER)
            {
                LuaAPI.lua_pushnil(L);
                return 1;
            }
            int i = LuaAPI.xlua_tointeger(L, 2);
            int length = ((int*)p)[1];
            byte* data = *(byte**)(p + 16);
            if (i < 0 || i >= length)
            {
                LuaAPI.lua_pushnil(L);
            }
            else
            {
                LuaAPI.xlua_pushinteger(L, data[i]);
            }
            return 1;
        }

        static unsafe int ByteArraySet(IntPtr L)
        {
            IntPtr p = LuaAPI.ToByteArray(L, 1);
            int i = LuaAPI.xlua_tointeger(L, 2);
            if (p == IntPtr.Zero || i < 0 || i >= ((int*)p)[1])
            {
                return LuaAPI.luaL_error(L, "byte array index out of range: " + i);
            }
            byte* data = *(byte**)(p + 16);
            data[i] = unchecked((byte)LuaAPI.xlua_tointeger(L, 3));
            return 0;
        }

        static unsafe int ByteArrayLen(IntPtr L)
        {
            IntPtr p = LuaAPI.ToByteArray(L, 1);
            LuaAPI.xlua_pushinteger(L, p == IntPtr.Zero ? 0 : ((int*)p)[1]);
            return 1;
        }

        static int ByteArrayGc(IntPtr L)
        {
            IntPtr p = LuaAPI.ToByteArray(L, 1);
            if (p != IntPtr.Zero)
            {
                LuaAPI.FreeByteArray(p);
            }
            return 0;
        }
    }

    // A member found by reflection, with the Lua-callable functions built for it.
    internal sealed class Member
    {
        static readonly Dictionary<string, Member> cache = new Dictionary<string, Member>();

        public MethodBase[] Methods;
        public FieldInfo Field;
        public PropertyInfo Property;
        public Type Nested;
        public lua_CSFunction Caller;
        public lua_CSFunction Getter;
        public lua_CSFunction Setter;
        string name;
        int mode;

        public bool CanRead
        {
            get { return Field != null || (Property != null && Property.CanRead); }
        }

        public bool CanWrite
        {
            get { return (Field != null && !Field.IsLiteral && !Field.IsInitOnly) || (Property != null && Property.CanWrite); }
        }

        public Type ValueType
        {
            get { return Field != null ? Field.FieldType : Property.PropertyType; }
        }

        public object GetValue(object obj)
        {
            return Field != null ? Field.GetValue(obj) : Property.GetValue(obj);
        }

        public void SetValue(object obj, object value)
        {
            if (Field != null)
            {
                Field.SetValue(obj, value);
            }
            else
            {
                Property.SetValue(obj, value);
            }
        }

        public static Member Find(Type type, string name, bool isStatic)
        {
            string key = (isStatic ? "S|" : "I|") + type.AssemblyQualifiedName + "|" + name;
            lock (cache)
            {
                Member member;
                if (!cache.TryGetValue(key, out member))
                {
                    member = Resolve(type, name, isStatic);
                    cache[key] = member;
                }
                return member;
            }
        }

        public static Member Constructors(Type type)
        {
            string key = "C|" + type.AssemblyQualifiedName;
            lock (cache)
            {
                Member member;
                if (!cache.TryGetValue(key, out member))
                {
                    ConstructorInfo[] ctors = type.GetConstructors();
                    member = ctors.Length == 0 ? null : new Member(type + " constructor", ctors, 2);
                    cache[key] = member;
                }
                return member;
            }
        }

        public static MethodInfo Indexer(Type type, string accessor)
        {
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name == accessor && m.GetParameters().Length == (accessor == "get_Item" ? 1 : 2))
                {
                    return m;
                }
            }
            return null;
        }

        Member(string name, MethodBase[] methods, int mode)
        {
            this.name = name;
            this.mode = mode;
            Methods = methods;
            Caller = Call;
        }

        Member()
        {
        }

        static Member Resolve(Type type, string name, bool isStatic)
        {
            BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            var methods = new List<MethodBase>();
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                if (m.Name == name && !m.ContainsGenericParameters)
                {
                    methods.Add(m);
                }
            }
            if (methods.Count == 0 && !isStatic)
            {
                foreach (Type i in type.GetInterfaces())
                {
                    foreach (MethodInfo m in i.GetMethods())
                    {
                        if (m.Name == name && !m.ContainsGenericParameters)
                        {
                            methods.Add(m);
                        }
                    }
                }
            }
            if (methods.Count > 0)
            {
                return new Member(type + "." + name, methods.ToArray(), isStatic ? 0 : 1);
            }
            var member = new Member { name = name, mode = isStatic ? 0 : 1 };
            foreach (PropertyInfo p in type.GetProperties(flags))
            {
                if (p.Name == name && p.GetIndexParameters().Length == 0)
                {
                    member.Property = p;
                    break;
                }
            }
            if (member.Property == null)
            {
                member.Field = type.GetField(name, flags);
            }
            if (member.Property == null && member.Field == null)
            {
                member.Nested = isStatic ? type.GetNestedType(name, BindingFlags.Public) : null;
                return member.Nested == null ? null : member;
            }
            member.Getter = member.Get;
            member.Setter = member.Set;
            return member;
        }

        // Instance getter: (obj) -> value; static getter: () -> value.
        int Get(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object obj = mode == 1 ? translator.FastGetCSObj(L, 1) : null;
            translator.PushAny(L, GetValue(obj));
            return 1;
        }

        // Instance setter: (obj, value); static setter: (value).
        int Set(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            object obj = mode == 1 ? translator.FastGetCSObj(L, 1) : null;
            SetValue(obj, ToArg(translator, L, mode == 1 ? 2 : 1, ValueType));
            return 0;
        }

        public static object ToArg(ObjectTranslator translator, IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            object value = translator.GetObject(L, index, type);
            if (value == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null)
            {
                value = Activator.CreateInstance(type);
            }
            return value;
        }

        public static object Invoke(MethodBase method, object target, object[] args)
        {
            try
            {
                return method is ConstructorInfo ctor ? ctor.Invoke(args) : method.Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // mode 0: static (args from 1); 1: instance (self at 1); 2: constructor (class at 1).
        int Call(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            int top = LuaAPI.lua_gettop(L);
            object target = null;
            if (mode == 1)
            {
                target = translator.FastGetCSObj(L, 1);
                if (target == null)
                {
                    return LuaAPI.luaL_error(L, "invalid self for " + name + ", call it with ':'");
                }
            }
            int first = mode == 0 ? 1 : 2;
            foreach (MethodBase method in Methods)
            {
                object[] args;
                if (!TryArgs(translator, L, method, first, top, out args))
                {
                    continue;
                }
                object ret = Invoke(method, target, args);
                int count = 0;
                var info = method as MethodInfo;
                if (method is ConstructorInfo || info.ReturnType != typeof(void))
                {
                    translator.PushAny(L, ret);
                    count++;
                }
                ParameterInfo[] ps = method.GetParameters();
                for (int i = 0; i < ps.Length; i++)
                {
                    if (ps[i].ParameterType.IsByRef)
                    {
                        translator.PushAny(L, args[i]);
                        count++;
                    }
                }
                return count;
            }
            return LuaAPI.luaL_error(L, "invalid arguments to " + name);
        }

        static bool TryArgs(ObjectTranslator translator, IntPtr L, MethodBase method, int first, int top, out object[] args)
        {
            ParameterInfo[] ps = method.GetParameters();
            args = new object[ps.Length];
            int li = first;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                if (p.IsOut && p.ParameterType.IsByRef)
                {
                    continue;
                }
                if (i == ps.Length - 1 && p.ParameterType.IsArray && p.IsDefined(typeof(ParamArrayAttribute), false)
                    && !(li == top && LuaAPI.lua_type(L, li) != LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, li) != LuaTypes.LUA_TSTRING && translator.Assignable(L, li, p.ParameterType)))
                {
                    Type elem = p.ParameterType.GetElementType();
                    Array rest = Array.CreateInstance(elem, Math.Max(0, top - li + 1));
                    for (int j = 0; li <= top; li++, j++)
                    {
                        if (!translator.Assignable(L, li, elem))
                        {
                            return false;
                        }
                        rest.SetValue(ToArg(translator, L, li, elem), j);
                    }
                    args[i] = rest;
                    continue;
                }
                if (li > top)
                {
                    if (!p.IsOptional)
                    {
                        return false;
                    }
                    args[i] = p.HasDefaultValue ? p.DefaultValue : Type.Missing;
                    continue;
                }
                if (!translator.Assignable(L, li, p.ParameterType))
                {
                    return false;
                }
                args[i] = ToArg(translator, L, li, p.ParameterType);
                li++;
            }
            return li > top;
        }
    }
}
