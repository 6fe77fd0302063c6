/*
 * Builds the model selection panel from a model database. Init first spawns one TG_ModelViewer per
 * database entry, spaced along X at height m_SpawnPosY, then one TG_ModelUI per viewer showing
 * that viewer's render texture; the order matters because the UI step reads the textures from the
 * viewer list. PickObject keeps one entry marked and stores its data as SelectedData.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_ModelViewerManager : MonoBehaviour
	{
		[SerializeField]
		private string m_DataPath;

		[SerializeField]
		private TG_SO_ModelDataDatabase modelDataDatabase;
		private TG_SO_ModelData m_SelectedData;
		public TG_SO_ModelData SelectedData => m_SelectedData;

		/// <summary>
		/// Kept in database order, so SpawnModelUI can pair database entry i with viewer i.
		/// </summary>
		private List<TG_ModelViewer> m_SpawnedModelViewer = new List<TG_ModelViewer>();

		[Header("Model Viewer")]
		[SerializeField] private GameObject m_ModelViewerPrefab;
		[SerializeField] private Transform m_ModelsViewerHolder;
		[SerializeField] private float m_SpawnPosY = -1000;
		[SerializeField] private float m_SpawnDistanceX = 300;

		[Header("Model UI")]
		[SerializeField] private GameObject m_ModelUICanvas;
		[SerializeField] private GameObject m_ModelUIPrefab;
		[SerializeField] private Transform m_ModelUIHolder;
		private List<TG_ModelUI> m_SpawnedModelUI = new List<TG_ModelUI>();

		public void Init()
		{
			SpawnModelViewer();
			SpawnModelUI();
		}

		public void ShowUI()
		{
			m_ModelUICanvas.SetActive(true);
		}

		public void HideUI()
		{
			m_ModelUICanvas.SetActive(false);
		}

		public TG_SO_ModelData GetModelSOByID(string id)
		{
			return modelDataDatabase.GetModelSOByID(id);
		}

		protected void SpawnModelViewer()
		{
			float spawnPosX = 0;

			for (int i = 0; i < modelDataDatabase.m_ModelDataList.Count; i++)
			{
				Transform tr = Instantiate(m_ModelViewerPrefab, m_ModelsViewerHolder, false).transform;

				// The step is added before the position is set, so with spacing 300 the first
				// viewer sits at X 300, the second at 600, and so on.
				spawnPosX += m_SpawnDistanceX;
				tr.position = new Vector3(spawnPosX, m_SpawnPosY);

				TG_ModelViewer script = tr.GetComponent<TG_ModelViewer>();
				script.Init(modelDataDatabase.m_ModelDataList[i].Prefab);

				m_SpawnedModelViewer.Add(script);
			}
		}

		protected void SpawnModelUI()
		{
			List<RenderTexture> renderTextureList = GetRederTextureList();

			for (int i = 0; i < m_SpawnedModelViewer.Count; i++)
			{
				GameObject go = Instantiate(m_ModelUIPrefab, m_ModelUIHolder, false);
				TG_ModelUI goScript = go.GetComponent<TG_ModelUI>();
				// goScript is declared inside the loop, so each action captures its own entry.
				System.Action action = () => PickObject(goScript);
				goScript.Init(modelDataDatabase.m_ModelDataList[i], action, renderTextureList[i]);

				m_SpawnedModelUI.Add(goScript);
			}

			// Selects the first entry by default; with an empty database this index access throws.
			PickObject(m_SpawnedModelUI[0]);
		}

		//Get the rendertexture for the model UI
		private List<RenderTexture> GetRederTextureList()
		{
			List<RenderTexture> renderTextureList = new List<RenderTexture>();

			for (int i = 0; i < m_SpawnedModelViewer.Count; i++)
			{
				RenderTexture rt = m_SpawnedModelViewer[i].GetRenderTexture();
				renderTextureList.Add(rt);
			}
			return renderTextureList;
		}

		private void PickObject(TG_ModelUI modelUI)
		{
			// The clicked entry's marker is turned on, then every other entry's marker is turned
			// off.
			m_SelectedData = modelUI.Data;
			modelUI.ActivateMarker();

			for (int i = 0; i < m_SpawnedModelUI.Count; i++)
			{
				//If not the clicked object, deactivate marker
				if (m_SpawnedModelUI[i].GetHashCode() != modelUI.GetHashCode())
				{
					m_SpawnedModelUI[i].DeactivateMarker();
				}
			}
		}
	}
}
