using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// The marker is rebuilt as a single quad mesh each time it is shown, so it needs its own
    /// filter and renderer on this object.
    /// </summary>
    [RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
    public class TG_GridMarker : MonoBehaviour
    {
        /// <summary>
        /// Lift applied to every vertex so the marker draws above the tile surface it copies
        /// instead of fighting it for depth.
        /// </summary>
        [SerializeField] private float m_VerticalOffset = 0.01f;

        [SerializeField] private Material m_TexturedMat;    // material for textured marker
        [SerializeField] private Material m_PlainMat;       // material for plain color marker
        private MeshFilter m_MeshFilter;                    // mesh of the marker mesh filter
        private MeshRenderer m_MeshRenderer;                // mesh render refs

        private MeshCollider m_MeshCollider;                // mesh collider ref

        private Mesh m_Mesh;

        private List<Vector3> m_Vertices = new List<Vector3>();
        private List<int> m_Triangles = new List<int>();

        void Awake()
        {
            // get refs
            m_MeshFilter = GetComponent<MeshFilter>();
            m_MeshRenderer = GetComponent<MeshRenderer>();
            // MeshCollider is not in RequireComponent, so this reference is only set if one was
            // added by hand; ShowGridMarker assigns to it.
            m_MeshCollider = GetComponent<MeshCollider>();

            // setup new mesh for marker
            m_Mesh = new Mesh();
            m_Mesh.name = "GridMarker";
            m_MeshFilter.mesh = m_Mesh;
        }

        // called by grid manager to show grid marker at the location
        public void ShowGridMarker(Vector3[] vertices, Vector2[] uvCoord = null)
        {
            // A null UV array means a plain colored marker; any UV array switches to the textured
            // material.
            if (uvCoord == null)
            {
                m_MeshRenderer.material = m_PlainMat;
            }
            else
            {
                m_MeshRenderer.material = m_TexturedMat;
            }

            // move vertices up a little to avoid overlapping
            for (int i = 0; i < vertices.Length; i++)
            {
                // This writes into the caller's array, so the caller sees the raised heights after
                // the call.
                vertices[i].y += m_VerticalOffset;
            }

            // convert array to list
            m_Vertices = new List<Vector3>(vertices);
            m_Triangles = new List<int>(GetCalculatedTris());

            m_Mesh.vertices = m_Vertices.ToArray();
            m_Mesh.triangles = m_Triangles.ToArray();
            // When uvCoord is null the mesh gets no UVs, which the plain material does not need.
            m_Mesh.uv = uvCoord;
            m_Mesh.RecalculateNormals();

            // The collider is handed the same mesh so raycasts hit the marker's current shape.
            m_MeshCollider.sharedMesh = m_Mesh;
            this.gameObject.SetActive(true);
        }

        // called by grid manager to hide grid marker
        public void HideGridMarker()
        {
            this.gameObject.SetActive(false);
        }

        // called when changing to preview mode, making it harder to see
        public void ChangeMarkerColor(Color color)
        {
            m_MeshRenderer.material.color = color;
        }

        // calculate tris pattern based on vertices height
        // only for triangles using 4 vertices (quad shape) for triangulation
        private int[] GetCalculatedTris()
        {
            // get vertices height array in index order
            float[] height = new float[]
            {
                TG_GridHelper.GetVertexHeight(m_Vertices, 0),
                TG_GridHelper.GetVertexHeight(m_Vertices, 1),
                TG_GridHelper.GetVertexHeight(m_Vertices, 2),
                TG_GridHelper.GetVertexHeight(m_Vertices, 3)
            };

            // The quad is split along the diagonal from the differing vertex; for iHigh = 1 the
            // triangles are (1,2,0) and (0,2,3).
            int iHigh = TG_GridHelper.GetDifferentVertexIndex(height);

            // Assumes exactly four vertices in ring order; the modulo wraps indices past 3 back to
            // the start.
            return new int[]
            {
                iHigh, (iHigh+1) % height.Length, (iHigh+3) % height.Length, (iHigh+3) % height.Length,
                (iHigh+1) % height.Length, (iHigh+2) % height.Length
            };
        }
    }
}
