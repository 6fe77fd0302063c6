/*
 * Renders one prefab into its own render texture for a UI preview. Init creates a fresh texture at
 * the configured size, points the camera at it, spawns the prefab under the container and puts the
 * whole spawned hierarchy on layer 5.
 */
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_ModelViewer : MonoBehaviour
	{
		[SerializeField]
		protected Transform m_ModelContainer;

		private GameObject m_PropObject;

		//Renderer
		[SerializeField]
		private Camera m_Camera;
		public Camera Camera => m_Camera;

		[Header("RenderTexture Settings")]
		[SerializeField] private int m_Width = 100;
		[SerializeField] private int m_Height = 100;
		[SerializeField] private int m_Depth = 16;

		private RenderTexture m_RenderTexture;

		public void Init(GameObject prefab)
		{
			// The previous texture is released before a new one replaces it when Init runs again.
			if (m_RenderTexture != null)
				m_RenderTexture.Release();

			m_RenderTexture = new RenderTexture(m_Width, m_Height, m_Depth, RenderTextureFormat.ARGB32);
			m_RenderTexture.Create();
			m_Camera.targetTexture = m_RenderTexture;

			m_PropObject = Instantiate(prefab, m_ModelContainer, false);
			SetObjectAndChildToLayer(m_PropObject, 5);
		}

		public void SetObjectAndChildToLayer(GameObject obj, int layer)
		{
			if(obj)
			{
				obj.layer = layer;

				// Recursion reaches every descendant; the child's layer is set here and set again
				// by the recursive call.
				foreach (Transform child in obj.transform)
				{
					child.gameObject.layer = layer;
					SetObjectAndChildToLayer(child.gameObject, layer);
				}
			}
		}

		public RenderTexture GetRenderTexture()
		{
			return m_RenderTexture;
		}
	}
}
