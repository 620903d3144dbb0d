// Stand-in for Unity's rendering types (camera, canvas, renderers, materials, textures, sprites): state only, no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5 }

    public enum TextAnchor { MiddleLeft = 3, MiddleCenter = 4 }

    public class Texture : Object { }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { }
        public void Apply(bool updateMipmaps) { }
        /// <summary>
        /// Copies nothing in this stub; Unity's ReadPixels copies from the active render target
        /// into the texture, visible after Apply.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth) { }

        /// <summary>
        /// Always returns a fresh texture in this stub, whereas Unity reuses pooled temporary
        /// textures.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public sealed class Sprite : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();

        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            foreach (KeyValuePair<string, float> p in source.mFloats) mFloats[p.Key] = p.Value;
        }

        public void SetFloat(string name, float value) { mFloats[name] = value; }
        public float GetFloat(string name) => mFloats.TryGetValue(name, out float v) ? v : 0f;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Renderer : Component { }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform rootBone { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
    }

    public sealed class MeshFilter : Component { }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }

        // Orthographic projection from the camera's transform, aspect from the screen.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// Draws nothing in this stub, whereas Unity renders the camera into its target.
        /// </summary>
        public void Render() { }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class CanvasRenderer : Component { }
}
