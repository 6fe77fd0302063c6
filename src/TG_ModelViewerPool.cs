using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

/// <summary>
/// Pool of model viewers. A viewer is in use while its GameObject is active; the UI that took it
/// hands it back by deactivating it.
/// </summary>
public abstract class TG_ModelViewerPool<T> : MonoBehaviour where T : TG_ModelViewer
{
    [Header("Model Viewer")]
    [SerializeField] private GameObject m_ModelViewerPrefab;
    [SerializeField] private Transform m_ModelsViewerHolder;
    [SerializeField] private float m_SpawnPosY = -1000;
    [SerializeField] private float m_SpawnDistanceX = 300;

    private List<T> m_SpawnedModelViewer = new List<T>();

    /// <summary>
    /// The returned viewer is already active, so several calls in a row give different viewers.
    /// New viewers are lined up along X far below the scene, as TG_ModelViewerManager places its
    /// own, so no camera sees another viewer's model.
    /// </summary>
    protected T GetFreeViewer()
    {
        T freeViewer = m_SpawnedModelViewer.Find(viewer => !viewer.gameObject.activeSelf);

        if (freeViewer == null)
        {
            Transform tr = Instantiate(m_ModelViewerPrefab, m_ModelsViewerHolder, false).transform;
            tr.position = new Vector3(m_SpawnDistanceX * (m_SpawnedModelViewer.Count + 1), m_SpawnPosY);

            freeViewer = tr.GetComponent<T>();
            m_SpawnedModelViewer.Add(freeViewer);
        }

        freeViewer.gameObject.SetActive(true);
        return freeViewer;
    }

    protected void HideAllViewers()
    {
        foreach (T viewer in m_SpawnedModelViewer)
        {
            viewer.gameObject.SetActive(false);
        }
    }
}
