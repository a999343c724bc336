// Stand-in for UnityEngine.Material, Texture, Texture2D, Sprite and AudioClip (Unity engine): plain assets, no GPU or sound data.
// Created with public constructors: new Material() / new Material(source), new Texture2D(w, h), new Sprite(), new AudioClip(name, length).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { { "_Color", Color.white } };
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> keywords = new HashSet<string>();
        internal Renderer owner; // the renderer whose .material made this copy

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            floats = new Dictionary<string, float>(source.floats);
            keywords = new HashSet<string>(source.keywords);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public bool HasProperty(string n) => colors.ContainsKey(n) || textures.ContainsKey(n) || floats.ContainsKey(n);
        public Color GetColor(string n) { Color c; colors.TryGetValue(n, out c); return c; }
        public void SetColor(string n, Color value) { colors[n] = value; }
        public Texture GetTexture(string n) { Texture t; textures.TryGetValue(n, out t); return t; }
        public void SetTexture(string n, Texture value) { textures[n] = value; }
        public float GetFloat(string n) { float f; floats.TryGetValue(n, out f); return f; }
        public void SetFloat(string n, float value) { floats[n] = value; }
        public void EnableKeyword(string k) { keywords.Add(k); }
        public void DisableKeyword(string k) { keywords.Remove(k); }
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
    }

    public class Texture : Object
    {
        protected Texture() { }
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Sprite() { }
        public Texture2D texture { get; set; }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
    }
}
