// Stand-in for UnityEngine.Material and Shader (Unity engine, not in the repository): property bags; nothing
// is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public Shader()
        {
        }

        public Shader(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Find never fails in this stub: any name, even one that matches no shader, gives a new
        /// Shader, unlike Unity, which returns null when no shader of that name exists.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader(name);
        }

        public int maximumLOD { get; set; }
        public int renderQueue { get; set; } = 2000;

        /// <summary>
        /// isSupported is always true in this stub, unlike Unity, which reports whether the shader
        /// can run on the current hardware.
        /// </summary>
        public bool isSupported
        {
            get { return true; }
        }

        public static int PropertyToID(string name)
        {
            return name == null ? 0 : name.GetHashCode();
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? "" : shader.name;
        }

        public Material(Material source)
        {
            if (source != null)
            {
                shader = source.shader;
                name = source.name;
                renderQueue = source.renderQueue;
                CopyPropertiesFromMaterial(source);
            }
        }

        public Material()
        {
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get; set; } = new string[0];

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

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        T Get<T>(string name, T fallback)
        {
            object v;
            return name != null && m_Properties.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        public bool HasProperty(string name)
        {
            return name != null && m_Properties.ContainsKey(name);
        }

        public void SetColor(string name, Color value) { m_Properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetFloat(string name, float value) { m_Properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetInt(string name, int value) { m_Properties[name] = value; }
        public int GetInt(string name) { return Get(name, 0); }
        public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetMatrix(string name, Matrix4x4 value) { m_Properties[name] = value; }
        public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTextureOffset(string name, Vector2 value) { m_Properties[name + "_ST_Offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST_Offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { m_Properties[name + "_ST_Scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST_Scale", Vector2.one); }

        /// <summary>
        /// EnableKeyword and DisableKeyword do nothing in this stub, so shaderKeywords keeps its
        /// old array, unlike Unity, where they add or remove the keyword in that list.
        /// </summary>
        public void EnableKeyword(string keyword)
        {
        }

        public void DisableKeyword(string keyword)
        {
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (KeyValuePair<string, object> p in mat.m_Properties)
            {
                m_Properties[p.Key] = p.Value;
            }
        }

        internal override Object CloneAsset()
        {
            return new Material(this);
        }
    }
}
