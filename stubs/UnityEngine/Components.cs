// Stand-in for the Unity engine, which is not on these machines: physics, rendering and asset
// types. Nothing is drawn; renderers, animations and the camera only keep what they are told.
namespace UnityEngine
{
    /// <summary>Host.Frame moves it by velocity x seconds; there is no collision response.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    /// <summary>Bounds ignore rotation; the size is scaled by the object's own localScale.</summary>
    public class Collider : Component
    {
        public bool isTrigger { get; set; }

        public virtual Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Bounds(transform.position + center, new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
            }
        }
    }

    /// <summary>A unit mesh, scaled by the object's localScale.</summary>
    public class MeshCollider : Collider
    {
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public class Renderer : Component
    {
        private Material m_material;

        /// <summary>A blank material is made on first read.</summary>
        public Material material
        {
            get { return m_material ??= new Material(); }
            set { m_material = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    /// <summary>Remembers the last clip it was told to play.</summary>
    public class Animation : Behaviour
    {
        private string m_clip;

        public void CrossFade(string animation)
        {
            m_clip = animation;
        }

        public bool IsPlaying(string animation) => m_clip == animation;
    }

    /// <summary>Looks straight down: world x and z map to screen x and y around the screen's middle.</summary>
    public class Camera : Behaviour
    {
        private const float PixelsPerUnit = 40;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.s_objects)
                {
                    Camera camera = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (camera != null)
                        return camera;
                }
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - eye.x) * PixelsPerUnit,
                Screen.height / 2f + (position.z - eye.z) * PixelsPerUnit, eye.y - position.y);
        }
    }

    public class Canvas : Behaviour
    {
    }
}
