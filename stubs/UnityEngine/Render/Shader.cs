// Stand-in for UnityEngine.Shader and ShaderVariantCollection (Unity engine): no shader is compiled; names, property ids, global values and keywords are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> _property_ids = new Dictionary<string, int>();
        private static readonly Dictionary<int, object> _globals = new Dictionary<int, object>();
        private static readonly HashSet<string> _global_keywords = new HashSet<string>();

        public static int globalMaximumLOD { get; set; } = int.MaxValue;

        public bool isSupported
        {
            get { return true; }
        }

        private Shader(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Any non-null name gives a shader, which is made and cached on first use; Unity returns
        /// null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            Shader shader;
            if (!_shaders.TryGetValue(name, out shader) || shader == null)
            {
                shader = new Shader(name);
                _shaders[name] = shader;
            }
            return shader;
        }

        public static int PropertyToID(string name)
        {
            lock (_property_ids)
            {
                int id;
                if (!_property_ids.TryGetValue(name, out id))
                {
                    id = _property_ids.Count + 1;
                    _property_ids[name] = id;
                }
                return id;
            }
        }

        public static void EnableKeyword(string keyword)
        {
            _global_keywords.Add(keyword);
        }

        public static void DisableKeyword(string keyword)
        {
            _global_keywords.Remove(keyword);
        }

        private static T GetGlobal<T>(int id)
        {
            object value;
            // A value stored as another type reads as the default here, so GetGlobalVector gives
            // zero for a value set with SetGlobalColor, which Unity returns as a vector.
            return _globals.TryGetValue(id, out value) && value is T ? (T)value : default(T);
        }

        public static void SetGlobalFloat(string name, float value) { _globals[PropertyToID(name)] = value; }
        public static void SetGlobalFloat(int nameID, float value) { _globals[nameID] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { _globals[PropertyToID(name)] = value; }
        public static void SetGlobalVector(int nameID, Vector4 value) { _globals[nameID] = value; }
        public static void SetGlobalColor(int nameID, Color value) { _globals[nameID] = value; }
        public static void SetGlobalTexture(string name, Texture value) { _globals[PropertyToID(name)] = value; }
        public static void SetGlobalTexture(int nameID, Texture value) { _globals[nameID] = value; }

        public static float GetGlobalFloat(string name) { return GetGlobal<float>(PropertyToID(name)); }
        public static Vector4 GetGlobalVector(string name) { return GetGlobal<Vector4>(PropertyToID(name)); }
        public static Texture GetGlobalTexture(string name) { return GetGlobal<Texture>(PropertyToID(name)); }
    }

    public sealed class ShaderVariantCollection : Object
    {
        public struct ShaderVariant
        {
        }
    }
}
