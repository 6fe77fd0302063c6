/*
 * Base for screen-space panels that follow objects in the 3D world. UpdatePosition projects a
 * world point plus m_Offset through the main camera, and UpdateSize interpolates the scale between
 * m_MinScale and m_MaxScale by a zoom ratio. ResetUI renames and deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class TG_WorldObjectUI : MonoBehaviour
{
    Camera m_MainCamera;
    [SerializeField] Transform m_MyTransform;
    [Header("UI Settings")]
    [SerializeField] protected GameObject m_MainPanel;
    [SerializeField] protected Vector3 m_MinScale;
    [SerializeField] protected Vector3 m_MaxScale;
    [SerializeField] protected Vector3 m_Offset;

    protected void Awake()
    {
        m_MainCamera = Camera.main;

        m_MyTransform = transform;
    }

    public virtual void ResetUI()
    {
        gameObject.name = "UNUSED";
        gameObject.SetActive(false);
    }

    public virtual void Hide()
    {
        m_MainPanel.SetActive(false);
    }

    public virtual void Show()
    {
        m_MainPanel.SetActive(true);
    }

    [ContextMenu("UpdatePosition")]
    public void UpdatePosition(Vector3 objectPos)
    {
        // Fetched again when it is still null after Awake.
        if (m_MainCamera == null)
        {
            m_MainCamera = Camera.main;
        }

        Vector3 t_trackPos = objectPos + m_Offset;
        Vector3 t_uiPos = m_MainCamera.WorldToScreenPoint(t_trackPos);
        // Drops depth so the projected screen point is used as a flat UI position.
        t_uiPos.z = 0f;
        
        m_MyTransform.position = t_uiPos;
    }

    public void UpdateSize(float zoomRatio)
    {
        float t_xRange = Mathf.Abs(m_MaxScale.x - m_MinScale.x);
        float t_yRange = Mathf.Abs(m_MaxScale.y - m_MinScale.y);

        // Example: min 0.5, max 1.5, zoomRatio 0.25 give 0.5 + 0.25 × 1.0 = 0.75. Because of Abs,
        // the scale always grows from min upward, even when max is smaller; z is fixed at 1.
        float t_newXScale = m_MinScale.x + (zoomRatio * t_xRange);
        float t_newYScale = m_MinScale.y + (zoomRatio * t_yRange);

        m_MyTransform.localScale = new Vector3(t_newXScale, t_newYScale, 1);
    }
}
