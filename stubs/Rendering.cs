// Stand-in for the Unity engine's Renderer, Camera, Canvas, Material, RectTransformUtility and UI RawImage (not the engine; a plain version that lets the game's code run; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Makes an object visible; here only the on/off switch is kept.</summary>
    public class Renderer : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        internal override void CopyStateFrom(Component source)
        {
            _enabled = ((Renderer)source)._enabled;
        }
    }

    /// <summary>A viewpoint; its Transform gives its position and facing.</summary>
    public class Camera : Behaviour
    {
        /// <summary>The first live Camera that is enabled on an active GameObject, or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in EngineLoop.GameObjects)
                {
                    foreach (Component component in gameObject.Components)
                    {
                        if (component is Camera camera && camera.isActiveAndEnabled)
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace,
    }

    /// <summary>The root of a UI hierarchy.</summary>
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;

        /// <summary>The camera a ScreenSpaceCamera or WorldSpace canvas is seen through.</summary>
        public Camera worldCamera { get; set; }
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// Screen position of <paramref name="worldPoint"/>. Without a camera it is (x, y) as given; with
        /// one it is the point's x and y in the camera's own axes, one unit per pixel, measured from the
        /// screen centre (a plain projection, with no perspective).
        /// </summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            Vector3 local = Quaternion.Conjugate(cam.transform.rotation) * (worldPoint - cam.transform.position);
            return new Vector2(local.x + Screen.width / 2f, local.y + Screen.height / 2f);
        }
    }

    /// <summary>Shader parameters; only vectors are kept.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();

        internal Material()
        {
        }

        public void SetVector(string name, Vector4 value)
        {
            _vectors[name] = value;
        }

        /// <summary>The vector last set under <paramref name="name"/>, or zero.</summary>
        public Vector4 GetVector(string name)
        {
            return _vectors.TryGetValue(name, out Vector4 value) ? value : Vector4.zero;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>A UI image drawn with a material.</summary>
    public class RawImage : Component
    {
        private Material _material;

        /// <summary>The image's material, made on first read.</summary>
        public Material material
        {
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }
    }
}
