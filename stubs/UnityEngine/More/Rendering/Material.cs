// Stands in for UnityEngine.Shader, Material and MaterialPropertyBlock (engine assets): nothing is drawn; a material
// keeps the shader properties and keywords that are set on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> loaded = new Dictionary<string, Shader>();

        /// <summary>
        /// This is always true in this stub, whereas Unity reports false for a shader the graphics
        /// device cannot run.
        /// </summary>
        public bool isSupported => true;

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
                return id;
            }
        }

        // No shader files are built in: a named shader is a blank placeholder made on first use.
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // Unlike Unity, which returns null for an unknown shader name, any non-empty name
            // yields a Shader here; the entry is remade if the cached one has been destroyed.
            if (!loaded.TryGetValue(name, out Shader s) || !s) loaded[name] = s = new Shader { name = name };
            return s;
        }
    }

    [Serializable]
    public class MaterialPropertyBlock
    {
        internal readonly Map<int, object> values = new Map<int, object>();

        public bool isEmpty => values.Count == 0;
        public bool HasColor(string name) => HasColor(Shader.PropertyToID(name));
        public bool HasColor(int nameID) => values.TryGetValue(nameID, out object v) && v is Color;
        public void Clear() => values.Clear();
        public void SetColor(string name, Color value) => values[Shader.PropertyToID(name)] = value;
        public void SetColor(int nameID, Color value) => values[nameID] = value;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => values.TryGetValue(nameID, out object v) && v is Color c ? c : default;
        public void SetFloat(string name, float value) => values[Shader.PropertyToID(name)] = value;
        public void SetFloat(int nameID, float value) => values[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => values.TryGetValue(nameID, out object v) && v is float f ? f : 0f;
        public void SetVector(string name, Vector4 value) => values[Shader.PropertyToID(name)] = value;
        public void SetVector(int nameID, Vector4 value) => values[nameID] = value;
        public void SetTexture(string name, Texture value) => values[Shader.PropertyToID(name)] = value;
        public void SetTexture(int nameID, Texture value) => values[nameID] = value;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public Texture GetTexture(int nameID) => values.TryGetValue(nameID, out object v) ? v as Texture : null;
    }

    public class Material : Object
    {
        static readonly int MainColor = Shader.PropertyToID("_Color");
        static readonly int MainTex = Shader.PropertyToID("_MainTex");

        Map<int, object> values = new Map<int, object>();
        List<string> keywords = new List<string>();
        int? queue;

        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }
        public Color color { get => GetColor(MainColor); set => SetColor(MainColor, value); }
        public Texture mainTexture { get => GetTexture(MainTex); set => SetTexture(MainTex, value); }
        public bool enableInstancing { get; set; }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            values = new Map<int, object>(mat.values);
            keywords = new List<string>(mat.keywords);
            queue = mat.queue;
            enableInstancing = mat.enableInstancing;
        }

        // The shaders hold no property lists here, so the properties that match are those this material already has
        // (all of them when both use one shader).
        public void CopyMatchingPropertiesFromMaterial(Material mat)
        {
            foreach (var kv in mat.values)
                if (shader == mat.shader || values.ContainsKey(kv.Key)) values[kv.Key] = kv.Value;
        }


        T Get<T>(int id, T fallback) => values.TryGetValue(id, out object v) && v is T t ? t : fallback;

        public void SetColor(string name, Color value) => values[Shader.PropertyToID(name)] = value;
        public void SetColor(int nameID, Color value) => values[nameID] = value;
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));
        public Color GetColor(int nameID) => Get(nameID, nameID == MainColor ? Color.white : default);
        public void SetColorArray(string name, Color[] values) => this.values[Shader.PropertyToID(name)] = (Color[])values.Clone();
        public void SetColorArray(int nameID, Color[] values) => this.values[nameID] = (Color[])values.Clone();
        public void SetFloat(string name, float value) => values[Shader.PropertyToID(name)] = value;
        public void SetFloat(int nameID, float value) => values[nameID] = value;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public float GetFloat(int nameID) => Get(nameID, 0f);
        public void SetVector(string name, Vector4 value) => values[Shader.PropertyToID(name)] = value;
        public void SetVector(int nameID, Vector4 value) => values[nameID] = value;
        public void SetTexture(string name, Texture value) => values[Shader.PropertyToID(name)] = value;
        public void SetTexture(int nameID, Texture value) => values[nameID] = value;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public Texture GetTexture(int nameID) => Get<Texture>(nameID, null);

        // Offsets and scales are kept as the engine's "_ST" vector of a texture property (scale xy, offset zw).
        Vector4 ST(int nameID) => Get(nameID * -1, new Vector4(1f, 1f, 0f, 0f));
        public void SetTextureOffset(string name, Vector2 value) => SetTextureOffset(Shader.PropertyToID(name), value);
        public void SetTextureOffset(int nameID, Vector2 value) { Vector4 st = ST(nameID); st.z = value.x; st.w = value.y; values[-nameID] = st; }
        public Vector2 GetTextureOffset(string name) => GetTextureOffset(Shader.PropertyToID(name));
        public Vector2 GetTextureOffset(int nameID) { Vector4 st = ST(nameID); return new Vector2(st.z, st.w); }
    }
}
