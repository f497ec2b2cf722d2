// Plain stand-in for the Unity engine: an orthographic Camera and renderers that draw nothing.
// Sprites are blank placeholders with a name and a size in world units.
using System;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        private Rect _rect = new Rect(0, 0, 1, 1);

        public Rect rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        /// <summary>The enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in EngineHost.SceneObjects())
                {
                    if (g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        private float PixelWidth { get { return _rect.width * Screen.width; } }
        private float PixelHeight { get { return _rect.height * Screen.height; } }
        private float HalfWidth { get { return orthographicSize * PixelWidth / PixelHeight; } }

        /// <summary>
        /// The orthographic flag and the camera's rotation are ignored, so the point is always
        /// mapped as if by an unrotated orthographic camera, whereas Unity projects through the
        /// camera's full transform and through a perspective frustum when orthographic is false.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float u = (p.x - _rect.x * Screen.width) / PixelWidth * 2 - 1;
            float v = (p.y - _rect.y * Screen.height) / PixelHeight * 2 - 1;
            Vector3 c = transform.position;
            return new Vector3(c.x + u * HalfWidth, c.y + v * orthographicSize, c.z + p.z);
        }

        /// <summary>Host: the inverse of ScreenToWorldPoint, for placing the mouse.</summary>
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            float u = (w.x - c.x) / HalfWidth, v = (w.y - c.y) / orthographicSize;
            return new Vector3(_rect.x * Screen.width + (u + 1) / 2 * PixelWidth, _rect.y * Screen.height + (v + 1) / 2 * PixelHeight, w.z - c.z);
        }

        internal Bounds View()
        {
            return new Bounds(transform.position, new Vector3(HalfWidth * 2, orthographicSize * 2, 0));
        }

        /// <summary>Sends OnBecameInvisible once a renderer seen in the view has left it.</summary>
        internal static void CheckVisibility()
        {
            Camera cam = main;
            if (cam == null) return;
            Bounds view = cam.View();
            EngineHost.ForEachComponent<Renderer>(r => r.enabled, r =>
            {
                Bounds b = r.bounds;
                bool visible = b.Overlaps2D(view) || view.Contains2D(b.center);
                // Only the main camera counts and OnBecameVisible is never sent, while Unity sends
                // both messages by what any camera sees.
                if (r.seen && !visible) r.gameObject.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
                r.seen = visible;
            });
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            Camera c = (Camera)source;
            orthographic = c.orthographic;
            orthographicSize = c.orthographicSize;
            _rect = c._rect;
            SetEnabledSilently(c.enabled);
        }
    }

    public sealed class Sprite : Object
    {
        /// <summary>Width and height in world units.</summary>
        public Vector2 size;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            size = new Vector2(width, height);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Not a Behaviour: it has an enabled flag of its own.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field, so copies share one Material, while Unity's renderer.material getter
        /// gives each renderer its own instance.
        /// </summary>
        public Material material = new Material("Sprites-Default");
        public int sortingOrder;
        public string sortingLayerName = "Default";
        internal bool seen;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            Renderer r = (Renderer)source;
            enabled = r.enabled;
            material = r.material;
            sortingOrder = r.sortingOrder;
            sortingLayerName = r.sortingLayerName;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>The sprite's size times the lossy scale, around the position.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.size;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            base.CopyFrom(source, remap);
            SpriteRenderer r = (SpriteRenderer)source;
            sprite = r.sprite;
            color = r.color;
        }
    }
}
