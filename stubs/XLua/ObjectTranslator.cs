// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool (xLua runtime): C# objects as Lua userdata, value conversion, lazily built type metatables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
            {
                translators[L] = translator;
            }
        }

        public void Remove(IntPtr L)
        {
            lock (translators)
            {
                translators.Remove(L);
            }
        }

        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator translator;
            lock (translators)
            {
                if (translators.TryGetValue(L, out translator))
                {
                    return translator;
                }
            }
            // A coroutine: its translator is the one of the main thread.
            Native.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, 1);
            IntPtr main = Native.lua_tothread(L, -1);
            Native.lua_settop(L, -2);
            lock (translators)
            {
                translators.TryGetValue(main, out translator);
            }
            return translator;
        }
    }

    public partial class ObjectTranslator
    {
        const int REG = LuaIndexes.LUA_REGISTRYINDEX;

        internal readonly LuaEnv luaEnv;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<object, int> enumMap = new Dictionary<object, int>();
        readonly Dictionary<Type, Action<IntPtr>> delayWraps = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> loadedWraps = new HashSet<Type>();
        readonly Dictionary<Type, int> typeMetas = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classTables = new Dictionary<Type, int>();
        readonly List<Type> typeList = new List<Type>();
        readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        readonly Dictionary<IntPtr, WeakReference<DelegateBridgeBase>> bridges = new Dictionary<IntPtr, WeakReference<DelegateBridgeBase>>();
        internal int cacheRef;
        internal int makeObjMetaRef;
        internal int makeClassRef;
        int checkPoint;

        public ObjectTranslator(LuaEnv luaenv, IntPtr L)
        {
            // The state argument is ignored here. xLua's own constructor uses it to build the
            // object cache table and its metatables, whereas this stub leaves that to LuaEnv,
            // which sets cacheRef from the boot chunk.
            luaEnv = luaenv;
        }

        internal int ObjectCount
        {
            get { return objects.Count - freeSlots.Count; }
        }

        public void DelayWrapLoader(Type type, Action<IntPtr> loader)
        {
            delayWraps[type] = loader;
        }

        internal int TypeId(Type type)
        {
            int id;
            if (!typeIds.TryGetValue(type, out id))
            {
                id = typeList.Count;
                typeList.Add(type);
                typeIds[type] = id;
            }
            return id;
        }

        internal Type TypeById(int id)
        {
            return typeList[id];
        }

        // ---- objects as userdata ----

        int AddObject(object obj)
        {
            if (freeSlots.Count > 0)
            {
                int slot = freeSlots.Pop();
                objects[slot] = obj;
                return slot;
            }
            objects.Add(obj);
            return objects.Count - 1;
        }

        internal void ReleaseObject(int index)
        {
            if (index < 0 || index >= objects.Count || objects[index] == null)
            {
                return;
            }
            object obj = objects[index];
            objects[index] = null;
            freeSlots.Push(index);
            var map = IdentityMap(obj.GetType());
            int mapped;
            if (map != null && map.TryGetValue(obj, out mapped) && mapped == index)
            {
                map.Remove(obj);
            }
        }

        // Objects are found again by reference; enum values by value (one userdata per value).
        Dictionary<object, int> IdentityMap(Type type)
        {
            return type.IsEnum ? enumMap : type.IsValueType ? null : reverseMap;
        }

        internal unsafe int ObjectIndex(IntPtr L, int idx)
        {
            if (Native.lua_type(L, idx) != (int)LuaTypes.LUA_TUSERDATA || (int)Native.lua_rawlen(L, idx) != 8)
            {
                return -1;
            }
            int* p = (int*)Native.lua_touserdata(L, idx);
            return p[0] == LuaAPI.OBJ_MAGIC ? p[1] : -1;
        }

        public object FastGetCSObj(IntPtr L, int index)
        {
            int slot = ObjectIndex(L, index);
            return slot >= 0 && slot < objects.Count ? objects[slot] : null;
        }

        internal unsafe void PushObject(IntPtr L, object obj)
        {
            Type type = obj.GetType();
            var map = IdentityMap(type);
            int slot;
            Native.lua_checkstack(L, 6);
            if (map != null && map.TryGetValue(obj, out slot))
            {
                Native.lua_rawgeti(L, REG, cacheRef);
                Native.lua_rawgeti(L, -1, slot);
                if (Native.lua_type(L, -1) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    LuaAPI.lua_remove(L, -2);
                    return;
                }
                Native.lua_settop(L, -3);
            }
            int meta = GetTypeMeta(L, type);
            slot = AddObject(obj);
            int* p = (int*)Native.lua_newuserdatauv(L, (UIntPtr)8, 0);
            p[0] = LuaAPI.OBJ_MAGIC;
            p[1] = slot;
            Native.lua_rawgeti(L, REG, meta);
            Native.lua_setmetatable(L, -2);
            if (map != null)
            {
                map[obj] = slot;
                Native.lua_rawgeti(L, REG, cacheRef);
                Native.lua_pushvalue(L, -2);
                Native.lua_rawseti(L, -2, slot);
                Native.lua_settop(L, -2);
            }
        }

        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        public void PushAny(IntPtr L, object o)
        {
            switch (o)
            {
                case null:
                    Native.lua_pushnil(L);
                    return;
                case string s:
                    LuaAPI.lua_pushstring(L, s);
                    return;
                case bool b:
                    Native.lua_pushboolean(L, b ? 1 : 0);
                    return;
                case int or long or uint or short or ushort or byte or sbyte or char:
                    Native.lua_pushinteger(L, Convert.ToInt64(o));
                    return;
                case ulong ul:
                    Native.lua_pushinteger(L, unchecked((long)ul));
                    return;
                case float or double:
                    Native.lua_pushnumber(L, Convert.ToDouble(o));
                    return;
                case byte[] bytes:
                    LuaAPI.lua_pushstring(L, bytes);
                    return;
                case IntPtr ptr:
                    Native.lua_pushlightuserdata(L, ptr);
                    return;
                case LuaBase lb:
                    lb.push(L);
                    return;
                case lua_CSFunction fn:
                    LuaAPI.PushCSFunction(L, fn);
                    return;
            }
            PushObject(L, o);
        }

        public bool IsDecimal(IntPtr L, int index)
        {
            return FastGetCSObj(L, index) is decimal;
        }

        public void PushDecimal(IntPtr L, decimal val)
        {
            // This stub stores a decimal as a boxed object in the object list. xLua instead copies
            // the value into a struct userdata of its own.
            PushObject(L, val);
        }

        public void Update(IntPtr L, int index, object obj)
        {
            int slot = ObjectIndex(L, index);
            if (slot >= 0)
            {
                objects[slot] = obj;
            }
        }

        // ---- Lua values to C# ----

        public bool Assignable<T>(IntPtr L, int index)
        {
            return Assignable(L, index, typeof(T));
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T[] GetParams<T>(IntPtr L, int index)
        {
            int top = Native.lua_gettop(L);
            if (top < index)
            {
                return new T[0];
            }
            var result = new T[top - index + 1];
            for (int i = index; i <= top; i++)
            {
                T v;
                Get(L, i, out v);
                result[i - index] = v;
            }
            return result;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.Char:
                    return !t.IsEnum;
            }
            return false;
        }

        internal bool Assignable(IntPtr L, int index, Type type)
        {
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            if (type == typeof(object))
            {
                return true;
            }
            Type underlying = Nullable.GetUnderlyingType(type);
            LuaTypes lt = LuaAPI.lua_type(L, index);
            switch (lt)
            {
                case LuaTypes.LUA_TNONE:
                case LuaTypes.LUA_TNIL:
                    return !type.IsValueType || underlying != null;
                case LuaTypes.LUA_TNUMBER:
                    type = underlying ?? type;
                    return IsNumeric(type) || type.IsEnum;
                case LuaTypes.LUA_TSTRING:
                    return type == typeof(string) || type == typeof(byte[]);
                case LuaTypes.LUA_TBOOLEAN:
                    return (underlying ?? type) == typeof(bool);
                case LuaTypes.LUA_TTABLE:
                    return type == typeof(LuaTable) || type.IsInterface || type.IsArray
                        || (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)));
                case LuaTypes.LUA_TFUNCTION:
                    return type == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(type);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return type == typeof(IntPtr);
                case LuaTypes.LUA_TUSERDATA:
                    object obj = FastGetCSObj(L, index);
                    if (obj != null)
                    {
                        return type.IsInstanceOfType(obj) || (underlying != null && underlying.IsInstanceOfType(obj));
                    }
                    return type == typeof(byte[]) && LuaAPI.ToByteArray(L, index) != IntPtr.Zero;
            }
            return false;
        }

        public object GetObject(IntPtr L, int index, Type type)
        {
            if (type == null || type == typeof(void))
            {
                type = typeof(object);
            }
            if (type.IsByRef)
            {
                type = type.GetElementType();
            }
            index = Native.lua_absindex(L, index);
            LuaTypes lt = LuaAPI.lua_type(L, index);
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    return ToNumber(L, index, Nullable.GetUnderlyingType(type) ?? type);
                case LuaTypes.LUA_TSTRING:
                    if (type == typeof(byte[]))
                    {
                        return LuaAPI.lua_tobytes(L, index);
                    }
                    return LuaAPI.lua_tostring(L, index);
                case LuaTypes.LUA_TBOOLEAN:
                    return Native.lua_toboolean(L, index) != 0;
                case LuaTypes.LUA_TTABLE:
                    return TableTo(L, index, type);
                case LuaTypes.LUA_TFUNCTION:
                    if (typeof(Delegate).IsAssignableFrom(type) && type != typeof(Delegate) && type != typeof(MulticastDelegate))
                    {
                        return CreateDelegateBridge(L, type, index);
                    }
                    Native.lua_pushvalue(L, index);
                    return new LuaFunction(Native.luaL_ref(L, REG), luaEnv);
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return Native.lua_touserdata(L, index);
                case LuaTypes.LUA_TUSERDATA:
                    object obj = FastGetCSObj(L, index);
                    if (obj == null)
                    {
                        IntPtr ba = LuaAPI.ToByteArray(L, index);
                        if (ba != IntPtr.Zero)
                        {
                            unsafe
                            {
                                IntPtr handle = *(IntPtr*)(ba + 8);
                                return handle == IntPtr.Zero ? null : System.Runtime.InteropServices.GCHandle.FromIntPtr(handle).Target;
                            }
                        }
                        return null;
                    }
                    Type target = Nullable.GetUnderlyingType(type) ?? type;
                    if (!target.IsInstanceOfType(obj) && obj is IConvertible && (IsNumeric(target) || target.IsEnum))
                    {
                        return target.IsEnum ? Enum.ToObject(target, Convert.ToInt64(obj)) : Convert.ChangeType(obj, target);
                    }
                    return obj;
            }
            return null;
        }

        object ToNumber(IntPtr L, int index, Type type)
        {
            bool isInt = Native.lua_isinteger(L, index) != 0;
            long l = LuaAPI.lua_toint64(L, index);
            double d = isInt ? l : Native.lua_tonumberx(L, index, IntPtr.Zero);
            if (type.IsEnum)
            {
                return Enum.ToObject(type, l);
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte: return unchecked((sbyte)l);
                case TypeCode.Byte: return unchecked((byte)l);
                case TypeCode.Int16: return unchecked((short)l);
                case TypeCode.UInt16: return unchecked((ushort)l);
                case TypeCode.Int32: return unchecked((int)l);
                case TypeCode.UInt32: return unchecked((uint)l);
                case TypeCode.Int64: return l;
                case TypeCode.UInt64: return LuaAPI.lua_touint64(L, index);
                case TypeCode.Single: return (float)d;
                case TypeCode.Double: return d;
                case TypeCode.Decimal: return isInt ? (decimal)l : (decimal)d;
                case TypeCode.Char: return unchecked((char)l);
                case TypeCode.Boolean: return d != 0;
                case TypeCode.String: return LuaAPI.lua_tostring(L, index);
            }
            return isInt ? (object)l : d;
        }

        object TableTo(IntPtr L, int index, Type type)
        {
            if (type == typeof(object) || type == typeof(LuaTable) || type == typeof(LuaBase))
            {
                Native.lua_pushvalue(L, index);
                return new LuaTable(Native.luaL_ref(L, REG), luaEnv);
            }
            if (type.IsInterface && !typeof(IList).IsAssignableFrom(type))
            {
                Native.lua_pushvalue(L, index);
                return CreateInterfaceBridge(Native.luaL_ref(L, REG), type);
            }
            Native.lua_checkstack(L, 4);
            if (type.IsArray)
            {
                Type elem = type.GetElementType();
                int n = (int)Native.lua_rawlen(L, index);
                Array array = Array.CreateInstance(elem, n);
                for (int i = 0; i < n; i++)
                {
                    Native.lua_rawgeti(L, index, i + 1);
                    array.SetValue(ToElement(L, elem), i);
                    Native.lua_settop(L, -2);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type elem = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                int n = (int)Native.lua_rawlen(L, index);
                for (int i = 1; i <= n; i++)
                {
                    Native.lua_rawgeti(L, index, i);
                    list.Add(ToElement(L, elem));
                    Native.lua_settop(L, -2);
                }
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                Type[] args = type.GetGenericArguments();
                var dict = (IDictionary)Activator.CreateInstance(type);
                Native.lua_pushnil(L);
                while (Native.lua_next(L, index) != 0)
                {
                    object key = GetObject(L, -2, args[0]);
                    if (key != null)
                    {
                        dict[key] = ToElement(L, args[1]);
                    }
                    Native.lua_settop(L, -2);
                }
                return dict;
            }
            if (!type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type) && (type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null))
            {
                object obj = Activator.CreateInstance(type);
                Native.lua_pushnil(L);
                while (Native.lua_next(L, index) != 0)
                {
                    if (Native.lua_type(L, -2) == (int)LuaTypes.LUA_TSTRING)
                    {
                        string name = LuaAPI.lua_tostring(L, -2);
                        FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
                        PropertyInfo prop = field == null ? type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance) : null;
                        if (field != null)
                        {
                            field.SetValue(obj, ToElement(L, field.FieldType));
                        }
                        else if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                        {
                            prop.SetValue(obj, ToElement(L, prop.PropertyType));
                        }
                    }
                    Native.lua_settop(L, -2);
                }
                return obj;
            }
            return null;
        }

        object ToElement(IntPtr L, Type type)
        {
            object o = GetObject(L, -1, type);
            return o == null && type.IsValueType ? Activator.CreateInstance(type) : o;
        }

        internal object[] PopValues(IntPtr L, int oldTop, Type[] types)
        {
            int top = Native.lua_gettop(L);
            if (top == oldTop)
            {
                return null;
            }
            var result = new object[top - oldTop];
            for (int i = oldTop + 1; i <= top; i++)
            {
                int n = i - oldTop - 1;
                result[n] = GetObject(L, i, types != null && n < types.Length ? types[n] : typeof(object));
            }
            Native.lua_settop(L, oldTop);
            return result;
        }

        // ---- Lua functions as delegates, Lua tables as interfaces ----

        internal Delegate CreateDelegateBridge(IntPtr L, Type delegateType, int index)
        {
            IntPtr key = Native.lua_topointer(L, index);
            WeakReference<DelegateBridgeBase> weak;
            DelegateBridgeBase bridge;
            if (!bridges.TryGetValue(key, out weak) || !weak.TryGetTarget(out bridge) || bridge.IsDisposed)
            {
                Native.lua_pushvalue(L, index);
                bridge = new DelegateBridge(Native.luaL_ref(L, REG), luaEnv);
                bridges[key] = new WeakReference<DelegateBridgeBase>(bridge);
            }
            return bridge.GetDelegate(delegateType);
        }

        internal void PruneBridges()
        {
            List<IntPtr> dead = null;
            foreach (var pair in bridges)
            {
                DelegateBridgeBase bridge;
                if (!pair.Value.TryGetTarget(out bridge) || bridge.IsDisposed)
                {
                    (dead ?? (dead = new List<IntPtr>())).Add(pair.Key);
                }
            }
            if (dead != null)
            {
                foreach (var key in dead)
                {
                    bridges.Remove(key);
                }
            }
        }

        static readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> bridgeCreators = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();

        // A generated *Bridge class (LuaBase + the interface, static __Create) when there is one,
        // otherwise a proxy that forwards each call to the table's function of the same name.
        internal object CreateInterfaceBridge(int reference, Type interfaceType)
        {
            Func<int, LuaEnv, LuaBase> creator;
            lock (bridgeCreators)
            {
                if (!bridgeCreators.TryGetValue(interfaceType, out creator))
                {
                    creator = FindBridgeCreator(interfaceType);
                    bridgeCreators[interfaceType] = creator;
                }
            }
            if (creator != null)
            {
                return creator(reference, luaEnv);
            }
            return LuaInterfaceProxy.Create(interfaceType, new LuaTable(reference, luaEnv));
        }

        static Func<int, LuaEnv, LuaBase> FindBridgeCreator(Type interfaceType)
        {
            Type best = null;
            string name = interfaceType.FullName == null ? null : "XLua.CSObjectWrap." + interfaceType.FullName.Replace(".", "").Replace("+", "") + "Bridge";
            Type[] types;
            try
            {
                types = typeof(ObjectTranslator).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type t in types)
            {
                if (t == null || t.IsAbstract || !typeof(LuaBase).IsAssignableFrom(t) || !interfaceType.IsAssignableFrom(t))
                {
                    continue;
                }
                if (t.FullName == name)
                {
                    best = t;
                    break;
                }
                if (best == null || t.GetInterfaces().Length < best.GetInterfaces().Length)
                {
                    best = t;
                }
            }
            if (best == null)
            {
                return null;
            }
            MethodInfo create = best.GetMethod("__Create", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(int), typeof(LuaEnv) }, null);
            if (create != null)
            {
                return (Func<int, LuaEnv, LuaBase>)Delegate.CreateDelegate(typeof(Func<int, LuaEnv, LuaBase>), create);
            }
            ConstructorInfo ctor = best.GetConstructor(new[] { typeof(int), typeof(LuaEnv) });
            return ctor == null ? null : (r, e) => (LuaBase)ctor.Invoke(new object[] { r, e });
        }

        // ---- type metatables and class tables ----

        Action<IntPtr> FindWrapLoader(Type type)
        {
            Action<IntPtr> loader;
            if (delayWraps.TryGetValue(type, out loader))
            {
                return loader;
            }
            if (type.IsGenericType || type.FullName == null)
            {
                return null;
            }
            Type wrap = typeof(ObjectTranslator).Assembly.GetType("XLua.CSObjectWrap." + type.FullName.Replace(".", "").Replace("+", "") + "Wrap");
            MethodInfo register = wrap == null ? null : wrap.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(IntPtr) }, null);
            return register == null ? null : (Action<IntPtr>)Delegate.CreateDelegate(typeof(Action<IntPtr>), register);
        }

        bool TryLoadWrap(IntPtr L, Type type)
        {
            if (loadedWraps.Contains(type))
            {
                return false;
            }
            loadedWraps.Add(type);
            Action<IntPtr> loader = FindWrapLoader(type);
            if (loader == null)
            {
                return false;
            }
            int top = Native.lua_gettop(L);
            Native.lua_checkstack(L, 20);
            loader(L);
            Native.lua_settop(L, top);
            return true;
        }

        internal int GetTypeMeta(IntPtr L, Type type)
        {
            int meta;
            if (typeMetas.TryGetValue(type, out meta))
            {
                return meta;
            }
            if (TryLoadWrap(L, type) && typeMetas.TryGetValue(type, out meta))
            {
                return meta;
            }
            // No generated wrapper: an empty metatable whose misses go to reflection.
            int top = Native.lua_gettop(L);
            Native.lua_checkstack(L, 20);
            Native.lua_createtable(L, 0, 8);
            Native.lua_createtable(L, 0, 0);
            Native.lua_createtable(L, 0, 0);
            Native.lua_createtable(L, 0, 0);
            FinishObjectMeta(L, type, null, null, null, null);
            Native.lua_settop(L, top);
            return typeMetas[type];
        }

        // Stack: meta, methods, getters, setters (left in place).
        internal void FinishObjectMeta(IntPtr L, Type type, lua_CSFunction csIndexer, lua_CSFunction csNewIndexer, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            int baseIdx = Native.lua_gettop(L) - 3;
            Native.lua_checkstack(L, 12);
            Native.lua_rawgeti(L, REG, makeObjMetaRef);
            for (int i = 0; i < 4; i++)
            {
                Native.lua_pushvalue(L, baseIdx + i);
            }
            LuaAPI.PushCSFunction(L, csIndexer);
            LuaAPI.PushCSFunction(L, csNewIndexer);
            LuaAPI.PushCSFunction(L, arrayIndexer);
            LuaAPI.PushCSFunction(L, arrayNewIndexer);
            CallHelper(L, 8);
            if (type != null)
            {
                Native.lua_pushvalue(L, baseIdx);
                typeMetas[type] = Native.luaL_ref(L, REG);
            }
        }

        internal void PushClassTable(IntPtr L, Type type)
        {
            int cls;
            if (!classTables.TryGetValue(type, out cls))
            {
                TryLoadWrap(L, type);
                if (!classTables.TryGetValue(type, out cls))
                {
                    int top = Native.lua_gettop(L);
                    Native.lua_checkstack(L, 20);
                    for (int i = 0; i < 4; i++)
                    {
                        Native.lua_createtable(L, 0, 0);
                    }
                    FinishClassTable(L, type);
                    Native.lua_settop(L, top);
                    cls = classTables[type];
                }
            }
            Native.lua_rawgeti(L, REG, cls);
        }

        // Stack: cls, meta, getters, setters (left in place).
        internal void FinishClassTable(IntPtr L, Type type)
        {
            int baseIdx = Native.lua_gettop(L) - 3;
            Native.lua_checkstack(L, 8);
            Native.lua_rawgeti(L, REG, makeClassRef);
            for (int i = 0; i < 4; i++)
            {
                Native.lua_pushvalue(L, baseIdx + i);
            }
            Native.lua_pushinteger(L, TypeId(type));
            CallHelper(L, 5);
            Native.lua_pushvalue(L, baseIdx);
            classTables[type] = Native.luaL_ref(L, REG);
        }

        static void CallHelper(IntPtr L, int nargs)
        {
            if (Native.lua_pcallk(L, nargs, 0, 0, IntPtr.Zero, IntPtr.Zero) != 0)
            {
                string msg = LuaAPI.lua_tostring(L, -1);
                Native.lua_settop(L, -2);
                throw new LuaException(msg);
            }
        }

        // ---- per tick ----

        internal void CheckObjects(int maxCheck)
        {
            int count = objects.Count;
            if (count == 0)
            {
                return;
            }
            for (int i = 0; i < maxCheck && i < count; i++)
            {
                if (checkPoint >= count)
                {
                    checkPoint = 0;
                }
                object obj = objects[checkPoint];
                int mapped;
                // A destroyed engine object equals null: it is no longer found again by identity.
                if (obj != null && !obj.GetType().IsValueType && obj.Equals(null) && reverseMap.TryGetValue(obj, out mapped) && mapped == checkPoint)
                {
                    reverseMap.Remove(obj);
                }
                checkPoint++;
            }
        }

        internal string Stats()
        {
            return "objects " + ObjectCount + ", identity map " + (reverseMap.Count + enumMap.Count) + ", type metatables " + typeMetas.Count
                + ", class tables " + classTables.Count + ", delegate bridges " + bridges.Count;
        }
    }

    // A Lua table seen through an interface that has no generated bridge.
    internal class LuaInterfaceProxy : DispatchProxy
    {
        LuaTable table;

        internal static object Create(Type interfaceType, LuaTable table)
        {
            object proxy = DispatchProxy.Create(interfaceType, typeof(LuaInterfaceProxy));
            ((LuaInterfaceProxy)proxy).table = table;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            string name = method.Name;
            if (method.IsSpecialName && name.StartsWith("get_", StringComparison.Ordinal) && args.Length == 0)
            {
                return table.GetField(name.Substring(4), method.ReturnType);
            }
            if (method.IsSpecialName && name.StartsWith("set_", StringComparison.Ordinal) && args.Length == 1)
            {
                table.Set(name.Substring(4), args[0]);
                return null;
            }
            return table.CallMethod(name, args, method.ReturnType);
        }
    }

    internal static class DynamicDelegates
    {
        static readonly MethodInfo invokeDynamic = typeof(DelegateBridgeBase).GetMethod("InvokeDynamic", BindingFlags.Instance | BindingFlags.NonPublic);

        // A generated __Gen_Delegate_Imp method whose signature matches the delegate, if any.
        internal static Delegate FromGenerated(Type delegateType, DelegateBridgeBase bridge)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterInfo[] ps = invoke.GetParameters();
            foreach (MethodInfo m in bridge.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!m.Name.StartsWith("__Gen_Delegate_Imp", StringComparison.Ordinal) || m.ReturnType != invoke.ReturnType)
                {
                    continue;
                }
                ParameterInfo[] mps = m.GetParameters();
                if (mps.Length != ps.Length)
                {
                    continue;
                }
                bool same = true;
                for (int i = 0; i < ps.Length && same; i++)
                {
                    same = mps[i].ParameterType == ps[i].ParameterType;
                }
                if (same)
                {
                    return Delegate.CreateDelegate(delegateType, bridge, m);
                }
            }
            return null;
        }

        // Any other delegate type: packs the arguments and calls the Lua function.
        internal static Delegate Build(Type delegateType, DelegateBridgeBase bridge)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            var ps = new List<ParameterExpression>();
            foreach (ParameterInfo p in invoke.GetParameters())
            {
                if (p.ParameterType.IsByRef)
                {
                    throw new InvalidCastException("cannot bind a Lua function to " + delegateType + " (ref/out parameters)");
                }
                ps.Add(Expression.Parameter(p.ParameterType, p.Name));
            }
            var args = new List<Expression>();
            foreach (var p in ps)
            {
                args.Add(Expression.Convert(p, typeof(object)));
            }
            Expression call = Expression.Call(Expression.Constant(bridge), invokeDynamic,
                Expression.NewArrayInit(typeof(object), args), Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, ps).Compile();
        }
    }
}
