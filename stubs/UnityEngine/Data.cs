// Stand-in for the Unity engine (not rebuilt here): plain data components and assets, kept as set; no physics, drawing, sound or device.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public Vector3 centerOfMass { get; set; }
        /// <summary>
        /// This stub sets the position at once, unlike Unity, which moves the body there on the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
    }

    public class CharacterJoint : Joint { }

    public sealed class WheelCollider : Collider { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public Material sharedMaterial { get; set; }
        // The first read copies the shared material; the copy stays this renderer's own.
        public Material material
        {
            get
            {
                if (sharedMaterial == null || !ReferenceEquals(sharedMaterial.owner, this))
                    sharedMaterial = new Material(sharedMaterial) { owner = this };
                return sharedMaterial;
            }
            set { sharedMaterial = value; if (value != null) value.owner = this; }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class MeshFilter : Component { }

    public class Material : Object
    {
        internal Renderer owner;
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            textures = new Dictionary<string, Texture>(source.textures);
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : name == "_Color" ? Color.white : Color.clear;
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
    }

    public class Texture : Object { }

    public sealed class Sprite : Object { }

    public sealed class AudioClip : Object { }

    public sealed class TerrainData : Object { }

    public sealed class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static Color ambientSkyColor { get; set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float spatialBlend { get; set; }
        public bool loop { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        /// <summary>
        /// This stub plays nothing, unlike Unity, which starts the clip.
        /// </summary>
        public void Play() { }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Handheld
    {
        /// <summary>
        /// This stub only writes a console line, unlike Unity, which vibrates the device.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("Vibrate"); }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// This stub does nothing, unlike Unity, which combines the root's static children for
        /// batching.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SerializeField : Attribute { }
}
