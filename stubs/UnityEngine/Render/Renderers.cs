// Stand-in for UnityEngine's Renderer, MeshRenderer, SpriteRenderer, LineRenderer and MeshFilter: values kept, no drawing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        [SerializeField] private int m_SortingOrder;
        // True once this renderer holds its own copy of the material (made on the first read of .material).
        private bool m_OwnsMaterial;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
        public Material sharedMaterial { get => m_Material; set { m_Material = value; m_OwnsMaterial = false; } }

        /// <summary>This renderer's own material: the shared one is copied on first read, so others keep theirs.</summary>
        public Material material
        {
            get
            {
                if (!m_OwnsMaterial || m_Material == null)
                {
                    Material copy = m_Material != null ? new Material(m_Material) : new Material();
                    copy.name = (m_Material != null ? m_Material.name : "Default-Material") + " (Instance)";
                    m_Material = copy;
                    m_OwnsMaterial = true;
                }
                return m_Material;
            }
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private Vector2 m_Size = Vector2.one;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public Vector2 size { get => m_Size; set => m_Size = value; }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[0];
        [SerializeField] private float m_StartWidth = 1f;
        [SerializeField] private float m_EndWidth = 1f;

        public float startWidth { get => m_StartWidth; set => m_StartWidth = value; }
        public float endWidth { get => m_EndWidth; set => m_EndWidth = value; }
        /// <summary>Resizing keeps the existing points; new ones start at the origin.</summary>
        public int positionCount
        {
            get => m_Positions.Length;
            set { var p = m_Positions; System.Array.Resize(ref p, Mathf.Max(0, value)); m_Positions = p; }
        }
        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
        public Vector3 GetPosition(int index) => m_Positions[index];
    }

    public class MeshFilter : Component
    {
        [SerializeField] private Mesh m_Mesh;

        public Mesh sharedMesh { get => m_Mesh; set => m_Mesh = value; }
        /// <summary>The filter's mesh; an empty one is made and kept when none is assigned.</summary>
        public Mesh mesh
        {
            get { if (m_Mesh == null) m_Mesh = new Mesh { name = "Mesh" }; return m_Mesh; }
            set => m_Mesh = value;
        }
    }
}
