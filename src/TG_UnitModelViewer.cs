using Rensarex.FFT.LevelEditor;
using UnityEngine;

/// <summary>
/// Pooled viewer that shows one unit of a squad card. The UI that takes the viewer sets its own
/// RenderTexture on Camera; Init only dresses the model, so it can be called again for another unit.
/// </summary>
public class TG_UnitModelViewer : TG_ModelViewer
{
    [Header("Unit Model")]
    [SerializeField] private GameObject m_UnitModelPrefab;

    private TG_UnitModel m_UnitModel;

    /// <summary>
    /// The model is spawned on the first Init and dressed again on later ones. A paused model shows
    /// a still frame until PlayAnimation, as on a hand card that animates only while hovered.
    /// </summary>
    public void Init(TG_SO_UnitData unitData, bool isPaused)
    {
        if (m_UnitModel == null)
        {
            GameObject model = Instantiate(m_UnitModelPrefab, m_ModelContainer, false);
            model.SetActive(true);
            SetObjectAndChildToLayer(model, 5);
            m_UnitModel = model.GetComponent<TG_UnitModel>();
        }

        m_UnitModel.Init(unitData);

        if (isPaused)
        {
            PauseAnimation();
        }
        else
        {
            PlayAnimation();
        }
    }

    public void PlayAnimation()
    {
        if (m_UnitModel)
        {
            m_UnitModel.PlayAnimation();
        }
    }

    public void PauseAnimation()
    {
        if (m_UnitModel)
        {
            m_UnitModel.PauseAnimation();
        }
    }
}
