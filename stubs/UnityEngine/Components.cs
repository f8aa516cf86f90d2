// Stand-in for the Unity engine (not the engine's code): the components that the scripts use, with no rendering.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On
    }
}

namespace UnityEngine.UI
{
    // The scripts only import this namespace.
    internal class Imported
    {
    }
}

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material _material;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Unity's material getter returns a copy of the renderer's shared material. In this code
        /// the first read creates a blank Material with no properties, so color reads as all zeros
        /// until it is set.
        /// </summary>
        public Material material { get => _material ??= new Material(); set => _material = value; }
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> properties;

        public Material() => properties = new Dictionary<string, Vector4>();

        public Material(Material source)
        {
            properties = new Dictionary<string, Vector4>(source.properties);
            mainTextureOffset = source.mainTextureOffset;
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset { get; set; }
        public bool HasProperty(string name) => properties.ContainsKey(name);
        public void SetVector(string name, Vector4 value) => properties[name] = value;
        public void SetColor(string name, Color value) => properties[name] = new Vector4(value.r, value.g, value.b, value.a);
        public Vector4 GetVector(string name) => properties.TryGetValue(name, out Vector4 value) ? value : default;
        public Color GetColor(string name) => GetVector(name);
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        /// <summary>
        /// Uses string.GetHashCode, which .NET may vary from one process to the next, unlike
        /// Unity's hash, which is the same on every run.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetBool(int id, bool value) => bools[id] = value;
        public bool GetBool(int id) => bools.TryGetValue(id, out bool value) && value;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }
}
