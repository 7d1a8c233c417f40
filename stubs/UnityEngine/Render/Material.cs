// Stand-in for UnityEngine.Material (Unity engine): keeps the shader, the values and keywords set on it; draws nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<int, object> _values = new Dictionary<int, object>();
        private List<string> _keywords = new List<string>();
        private object _owner;
        private Shader _shader;
        private int _render_queue = -1;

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

        public int renderQueue
        {
            get { return _render_queue >= 0 ? _render_queue : (_shader != null ? _shader.renderQueue : 2000); }
            set { _render_queue = value; }
        }

        public int passCount
        {
            get { return 1; }
        }

        public bool enableInstancing { get; set; }

        public string[] shaderKeywords
        {
            get { return _keywords.ToArray(); }
            set
            {
                Own();
                _keywords.Clear();
                if (value != null)
                {
                    _keywords.AddRange(value.Distinct());
                }
            }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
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
            _render_queue = mat._render_queue;
        }

        public bool HasProperty(string name)
        {
            return _values.ContainsKey(Shader.PropertyToID(name));
        }

        public bool HasProperty(int nameID)
        {
            return _values.ContainsKey(nameID);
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

        public bool SetPass(int pass)
        {
            return true;
        }

        private void Set(int nameID, object value)
        {
            Own();
            _values[nameID] = value;
        }

        private T Get<T>(int nameID)
        {
            object value;
            return _values.TryGetValue(nameID, out value) && value is T ? (T)value : default(T);
        }

        public void SetFloat(string name, float value) { Set(Shader.PropertyToID(name), value); }
        public void SetFloat(int nameID, float value) { Set(nameID, value); }
        public void SetInt(string name, int value) { Set(Shader.PropertyToID(name), (float)value); }
        public void SetInt(int nameID, int value) { Set(nameID, (float)value); }
        public void SetVector(string name, Vector4 value) { Set(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { Set(nameID, value); }
        public void SetColor(string name, Color value) { Set(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { Set(nameID, value); }
        public void SetTexture(string name, Texture value) { Set(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { Set(nameID, value); }
        public void SetMatrix(string name, Matrix4x4 value) { Set(Shader.PropertyToID(name), value); }
        public void SetMatrix(int nameID, Matrix4x4 value) { Set(nameID, value); }

        public float GetFloat(string name) { return Get<float>(Shader.PropertyToID(name)); }
        public float GetFloat(int nameID) { return Get<float>(nameID); }
        public int GetInt(string name) { return (int)Get<float>(Shader.PropertyToID(name)); }
        public int GetInt(int nameID) { return (int)Get<float>(nameID); }
        public Vector4 GetVector(string name) { return GetVector(Shader.PropertyToID(name)); }
        public Color GetColor(string name) { return GetColor(Shader.PropertyToID(name)); }
        public Texture GetTexture(string name) { return Get<Texture>(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { return Get<Texture>(nameID); }
        public Matrix4x4 GetMatrix(string name) { return Get<Matrix4x4>(Shader.PropertyToID(name)); }
        public Matrix4x4 GetMatrix(int nameID) { return Get<Matrix4x4>(nameID); }

        public Vector4 GetVector(int nameID)
        {
            object value;
            if (_values.TryGetValue(nameID, out value) && value is Color)
            {
                var c = (Color)value;
                return new Vector4(c.r, c.g, c.b, c.a);
            }
            return Get<Vector4>(nameID);
        }

        public Color GetColor(int nameID)
        {
            object value;
            if (_values.TryGetValue(nameID, out value) && value is Vector4)
            {
                var v = (Vector4)value;
                return new Color(v.x, v.y, v.z, v.w);
            }
            return Get<Color>(nameID);
        }
    }
}
