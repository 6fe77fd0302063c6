// Stand-in for UnityEngine.Camera: no drawing; screen/world conversions from its transform and projection.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private float m_FarClipPlane = 1000f;
        [SerializeField] private float m_Depth;
        [SerializeField] private RenderTexture m_TargetTexture;
        private float m_Aspect = -1f;

        /// <summary>The first enabled camera tagged "MainCamera" in the scenes, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (GameObject go in EngineLoop.LiveObjects)
                {
                    if (!go.activeInHierarchy) continue;
                    foreach (Camera cam in go.GetComponents<Camera>())
                    {
                        if (!cam.enabled) continue;
                        if (go.tag == "MainCamera") return cam;
                        if (first == null) first = cam;
                    }
                }
                return first;
            }
        }

        public bool orthographic { get => m_Orthographic; set => m_Orthographic = value; }
        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public float farClipPlane { get => m_FarClipPlane; set => m_FarClipPlane = value; }
        public float depth { get => m_Depth; set => m_Depth = value; }
        public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }
        public int pixelWidth => m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
        public int pixelHeight => m_TargetTexture != null ? m_TargetTexture.height : Screen.height;
        /// <summary>Width over height of the target unless set explicitly.</summary>
        public float aspect { get => m_Aspect > 0f ? m_Aspect : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; set => m_Aspect = value; }

        // Camera space: x right, y up, z along the view (forward); the transform's scale plays no part.
        Vector3 ToCamera(Vector3 world) => Quaternion.Inverse(transform.rotation) * (world - transform.position);
        Vector3 ToWorld(Vector3 local) => transform.position + transform.rotation * local;

        // Half the visible width and height at view depth z (world units).
        Vector2 HalfView(float z)
        {
            float h = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            return new Vector2(h * aspect, h);
        }

        /// <summary>Pixels from the bottom-left; z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = ToCamera(position);
            Vector2 half = HalfView(c.z);
            return new Vector3((c.x / half.x + 1f) * 0.5f * pixelWidth, (c.y / half.y + 1f) * 0.5f * pixelHeight, c.z);
        }

        /// <summary>The point at pixel (x, y) lying position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfView(position.z);
            float nx = 2f * position.x / pixelWidth - 1f, ny = 2f * position.y / pixelHeight - 1f;
            return ToWorld(new Vector3(nx * half.x, ny * half.y, position.z));
        }

        /// <summary>From the near plane through the pixel (along the view direction when orthographic).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 direction = m_Orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
            return new Ray(origin, direction);
        }
    }
}
