using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

/// <summary>
/// Pooled viewer that shows a whole squad, one model per spawned unit, in rows facing the camera.
/// The detail UI that takes the viewer sets its own RenderTexture on Camera.
/// </summary>
public class TG_SquadModelViewer : TG_ModelViewer
{
    [Header("Squad Model")]
    [SerializeField] private GameObject m_UnitModelPrefab;
    [SerializeField] private int m_UnitsPerRow = 5;
    [SerializeField] private float m_UnitSpacingX = 1f;
    [SerializeField] private float m_RowSpacingZ = 1f;

    // Spawned models are kept and dressed again by the next Init; the extra ones are hidden.
    private List<TG_UnitModel> m_UnitModels = new List<TG_UnitModel>();

    /// <summary>
    /// A member with m_Count 3 shows three models. Rows are centred on the container, the first
    /// row nearest to the camera.
    /// </summary>
    public void Init(TG_SO_SquadData squadData)
    {
        int modelIndex = 0;

        foreach (TG_SquadMember member in squadData.SquadMembers)
        {
            for (int i = 0; i < member.m_Count; i++)
            {
                TG_UnitModel unitModel = GetUnitModel(modelIndex);
                unitModel.Init(member.m_UnitData);
                unitModel.PlayAnimation();
                modelIndex++;
            }
        }

        int rowCount = Mathf.CeilToInt((float)modelIndex / m_UnitsPerRow);

        for (int i = 0; i < m_UnitModels.Count; i++)
        {
            bool isUsed = i < modelIndex;
            m_UnitModels[i].gameObject.SetActive(isUsed);

            if (isUsed)
            {
                int row = i / m_UnitsPerRow;
                int unitsInRow = Mathf.Min(m_UnitsPerRow, modelIndex - row * m_UnitsPerRow);
                float x = (i % m_UnitsPerRow - (unitsInRow - 1) * 0.5f) * m_UnitSpacingX;
                float z = (row - (rowCount - 1) * 0.5f) * m_RowSpacingZ;
                m_UnitModels[i].transform.localPosition = new Vector3(x, 0, z);
            }
        }
    }

    public void PauseAnimation()
    {
        foreach (TG_UnitModel unitModel in m_UnitModels)
        {
            unitModel.PauseAnimation();
        }
    }

    private TG_UnitModel GetUnitModel(int index)
    {
        if (index < m_UnitModels.Count)
        {
            return m_UnitModels[index];
        }

        GameObject model = Instantiate(m_UnitModelPrefab, m_ModelContainer, false);
        SetObjectAndChildToLayer(model, 5);
        TG_UnitModel unitModel = model.GetComponent<TG_UnitModel>();
        m_UnitModels.Add(unitModel);
        return unitModel;
    }
}
