// Stand-in for Unity's renderers (Unity engine): nothing is drawn; a renderer keeps its world bounds, materials and colour.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Renderers draw nothing here. Each keeps its materials and derives world bounds from its own
    /// localBounds through the transform. isVisible is only enabled and active in hierarchy,
    /// whereas Unity's means seen by some camera.
    /// </summary>
    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Materials = new Material[0];
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public bool isVisible
        {
            get { return m_Enabled && gameObject.activeInHierarchy; }
        }

        /// <summary>The bounds in the object's own space; each kind of renderer has its own.</summary>
        public virtual Bounds localBounds
        {
            get { return new Bounds(Vector3.zero, Vector3.zero); }
            set { }
        }

        /// <summary>The world-space box around the local bounds, as Unity gives it.</summary>
        public Bounds bounds
        {
            get
            {
                Bounds local = localBounds;
                Vector3 min = local.min, max = local.max;
                Bounds world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }

        /// <summary>Like Unity, the first read gives this renderer its own copy of the material.</summary>
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) m_Materials = new[] { new Material((Shader)null) };
                if (!m_Materials[0].isInstance) m_Materials[0] = new Material(m_Materials[0]) { isInstance = true, name = m_Materials[0].name + " (Instance)" };
                return m_Materials[0];
            }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_Materials.Length; i++)
                {
                    if (!m_Materials[i].isInstance) m_Materials[i] = new Material(m_Materials[i]) { isInstance = true, name = m_Materials[i].name + " (Instance)" };
                }
                return (Material[])m_Materials.Clone();
            }
            set { sharedMaterials = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
        public bool flipY;
        public Vector2 size = Vector2.one;
        public SpriteDrawMode drawMode;

        public override Bounds localBounds
        {
            get { return sprite == null ? new Bounds(Vector3.zero, Vector3.zero) : sprite.bounds; }
        }
    }

    public enum SpriteDrawMode
    {
        Simple,
        Sliced,
        Tiled
    }

    public class MeshRenderer : Renderer
    {
        public override Bounds localBounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                return filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;

        public override Bounds localBounds
        {
            get { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero); }
        }
    }

    public class LineRenderer : Renderer
    {
        public int positionCount;
        public float startWidth;
        public float endWidth;
        public Color startColor;
        public Color endColor;
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public float startWidth;
        public float endWidth;
        public bool emitting = true;

        public void Clear()
        {
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;

        public Mesh mesh
        {
            get { return sharedMesh; }
            set { sharedMesh = value; }
        }
    }

    /// <summary>A blank placeholder mesh: only its bounds and name matter here.</summary>
    public class Mesh : Object
    {
        public Bounds bounds;
        public Vector3[] vertices = new Vector3[0];

        public Mesh()
        {
            name = "";
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            name = "";
        }

        /// <summary>
        /// Gives a new pixel-less texture on each read, where Unity gives one shared white texture.
        /// </summary>
        public static Texture2D whiteTexture
        {
            get { return new Texture2D(4, 4); }
        }

        /// <summary>
        /// Pixels are not stored, so SetPixel and Apply do nothing here, unlike Unity.
        /// </summary>
        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public enum TextureWrapMode
    {
        Repeat,
        Clamp,
        Mirror,
        MirrorOnce
    }

    /// <summary>A blank placeholder sprite: a rectangle of pixels with a pivot; its bounds follow Unity's rule.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        Vector2 pivotNormalized;

        public Vector2 pivot
        {
            get { return new Vector2(pivotNormalized.x * rect.width, pivotNormalized.y * rect.height); }
        }

        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f);
                Vector3 center = new Vector3((0.5f - pivotNormalized.x) * size.x, (0.5f - pivotNormalized.y) * size.y, 0f);
                return new Bounds(center, size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivotNormalized = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new shader for any name and never null, unlike Unity, which gives null for a
        /// shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }

        public static int PropertyToID(string name)
        {
            // The id is the name's string hash code, which can collide, while Unity gives each
            // property name its own id.
            return name.GetHashCode();
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
        On,
        TwoSided,
        ShadowsOnly
    }
}
