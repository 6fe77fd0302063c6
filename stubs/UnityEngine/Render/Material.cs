// Stand-in for UnityEngine.Material: named shader properties kept in dictionaries, no shading.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public Material() { }
        public Texture mainTexture { get; set; }
        /// <summary>A copy with the same name and property values.</summary>
        public Material(Material source)
        {
            name = source.name;
            foreach (var p in source.m_Colors) m_Colors[p.Key] = p.Value;
            foreach (var p in source.m_Floats) m_Floats[p.Key] = p.Value;
            mainTexture = source.mainTexture;
        }

        /// <summary>The "_Color" property; white until set, as the usual shaders declare it.</summary>
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string name, Color value) => m_Colors[name] = value;
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color c) ? c : name == "_Color" ? Color.white : Color.clear;
        public void SetFloat(string name, float value) => m_Floats[name] = value;
        public float GetFloat(string name) => m_Floats.TryGetValue(name, out float f) ? f : 0f;
    }
}
