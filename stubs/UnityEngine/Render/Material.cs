// Stand-in for UnityEngine.Material (Unity engine): keeps the shader, the values and keywords set on it; draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<int, object> _values = new Dictionary<int, object>();
        private List<string> _keywords = new List<string>();
        private object _owner;
        private Shader _shader;

        public Material(Shader shader)
        {
            _owner = this;
            _shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            _owner = this;
            _shader = source._shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader
        {
            get { return _shader; }
            set { _shader = value; }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        // A copy made by Object.Instantiate shares the collections until its first change.
        private void Own()
        {
            if (!ReferenceEquals(_owner, this))
            {
                _values = new Dictionary<int, object>(_values);
                _keywords = new List<string>(_keywords);
                _owner = this;
            }
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            Own();
            _values.Clear();
            foreach (var pair in mat._values)
            {
                _values[pair.Key] = pair.Value;
            }
            _keywords.Clear();
            _keywords.AddRange(mat._keywords);
        }

        /// <summary>
        /// True only for a property set on this material or copied into it. Unity checks the
        /// properties its shader declares, so there a declared but never set property also gives
        /// true.
        /// </summary>
        public bool HasProperty(string name)
        {
            return _values.ContainsKey(Shader.PropertyToID(name));
        }

        public void EnableKeyword(string keyword)
        {
            Own();
            if (!_keywords.Contains(keyword))
            {
                _keywords.Add(keyword);
            }
        }

        public void DisableKeyword(string keyword)
        {
            Own();
            _keywords.Remove(keyword);
        }

        public bool IsKeywordEnabled(string keyword)
        {
            return _keywords.Contains(keyword);
        }

        /// <summary>
        /// Always succeeds and activates nothing, unlike Unity, where this sets up the pass for
        /// drawing and can return false.
        /// </summary>
        public bool SetPass(int pass)
        {
            return true;
        }

        private void Set(int nameID, object value)
        {
            Own();
            _values[nameID] = value;
        }

        /// <summary>
        /// A property that was never set, or was set with another type, gives default(T), such as 0
        /// or null. Unity gives the default value the shader declares for it.
        /// </summary>
        private T Get<T>(int nameID)
        {
            object value;
            return _values.TryGetValue(nameID, out value) && value is T ? (T)value : default(T);
        }

        public void SetFloat(string name, float value) { Set(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { Set(nameID, value); }
        public void SetInt(string name, int value) { Set(Shader.PropertyToID(name), (float)value); }
        public void SetVector(string name, Vector4 value) { Set(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { Set(nameID, value); }
        public void SetColor(string name, Color value) { Set(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { Set(nameID, value); }
        public void SetTexture(string name, Texture value) { Set(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { Set(nameID, value); }

        public float GetFloat(string name) { return Get<float>(Shader.PropertyToID(name)); }
        public Vector4 GetVector(string name) { return GetVector(Shader.PropertyToID(name)); }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public Texture GetTexture(string name) { return Get<Texture>(Shader.PropertyToID(name)); }

        // A colour reads back as a vector and a vector as a colour, as in Unity.
        public Vector4 GetVector(int nameID) { return _values.TryGetValue(nameID, out var value) && value is Color c ? (Vector4)c : Get<Vector4>(nameID); }
        public Color GetColor(int nameID) { return _values.TryGetValue(nameID, out var value) && value is Vector4 v ? (Color)v : Get<Color>(nameID); }
    }
}
