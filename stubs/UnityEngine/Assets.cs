// Stand-in for UnityEngine.Material, Texture, Sprite and AudioClip (Unity engine): plain assets, no GPU or sound data.
// Created with public constructors: new Material() / new Material(source), new Sprite(), new AudioClip(name, length).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { { "_Color", Color.white } };
        internal Renderer owner; // the renderer whose .material made this copy

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }
        public Color GetColor(string n) { Color c; colors.TryGetValue(n, out c); return c; }
        public void SetColor(string n, Color value) { colors[n] = value; }
    }

    public class Texture : Object
    {
        protected Texture() { }
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
    }
}
