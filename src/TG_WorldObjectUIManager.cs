/*
 * Assigns UI panels to the world objects listed in one or more runtime sets. FixedUpdate adds up
 * the sets' counts and checks whether any object lacks a panel; when either changes it calls Init.
 * Init gathers the objects without UI and gives each an inactive panel from m_UIList,
 * instantiating new panels from the prefab when too few are inactive. LateUpdate rescales every
 * panel by the isometric camera's zoom ratio each frame. SetVisibility toggles all panels through
 * their shared holder.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using Rensarex.FFT.IsometricCamera;
using UnityEngine;

/// <summary>
/// Manages all WorldObject that requires UI in the world
/// </summary>
public abstract class TG_WorldObjectUIManager<T, U> : MonoBehaviour where T : TG_IHaveWorldObjectUI where U : TG_SO_RuntimeSets<T>
{
    [SerializeField] protected List<U> m_RuntimeSetsList;
    TG_ObjectPooler m_ObjectPooler = new TG_ObjectPooler();
    [SerializeField] protected Transform m_UIHolder;
    [ReadOnly]
    [SerializeField] List<TG_WorldObjectUI> m_UIList = new List<TG_WorldObjectUI>();
    [AssetsOnly]
    [SerializeField] protected GameObject m_UIPrefab;
    [SerializeField] TG_IsometricCamera m_IsometricCamera;
    /// <summary>
    /// Total object count seen at the last Init, used to detect additions and removals.
    /// </summary>
    private int m_lastObjectCount;

    private void Awake()
    {
        m_lastObjectCount = 0;
    }

    private void FixedUpdate()
    {
        // Runs Init when the total object count changes or any object is missing its panel.
        int t_currentObjectCount = 0;
        bool t_anyMissingUI = false;

        for (int i = 0; i < m_RuntimeSetsList.Count; i++)
        {
            t_currentObjectCount += m_RuntimeSetsList[i].Count;
            // The inner loop stops at the first object without UI, and later sets are then not
            // scanned, but their counts are still added.
            for (int j = 0; j < m_RuntimeSetsList[i].Count && !t_anyMissingUI; j++)
            {
                t_anyMissingUI = !m_RuntimeSetsList[i].GetObject(j).HaveWorldUI();
            }
        }

        // Example: sets with 3 and 2 objects, a last count of 5 and every object with UI: nothing
        // runs. Adding one object makes the count 6 and triggers Init.
        if (t_currentObjectCount != m_lastObjectCount || t_anyMissingUI)
        {
            Init();
            m_lastObjectCount = t_currentObjectCount;
        }
    }

    private void LateUpdate()
    {
        // Read once per frame and applied to every panel, including inactive ones.
        float t_zoomRatio = m_IsometricCamera.GetZoomRatio();
        for (int i = 0; i < m_UIList.Count; i++)
        {
            m_UIList[i].UpdateSize(t_zoomRatio);
        }
    }

    public void Init()
    {
        List<T> objectListNeedsUI = new List<T>();

        //Loop through runtimesets to find match object (WorldObject in this case)
        for (int i = 0; i < m_RuntimeSetsList.Count; i++)
        {
            U t_set = m_RuntimeSetsList[i];
            for (int j = 0; j < t_set.Count; j++)
            {
                T t_worldObject = t_set.GetObject(j);
                if (!t_worldObject.HaveWorldUI())
                {
                    objectListNeedsUI.Add(t_worldObject);
                }
            }
        }

        List<TG_WorldObjectUI> uiListInactive = new List<TG_WorldObjectUI>();
        for (int i = 0; i < m_UIList.Count; i++)
        {
            // An inactive panel counts as free.
            if (!m_UIList[i].gameObject.activeSelf)
            {
                uiListInactive.Add(m_UIList[i]);
            }
        }

        //If have no WorldObjectUI pool, we create 1 for every WorldObject 
        if (uiListInactive.Count == 0)
        {
            for (int i = 0; i < objectListNeedsUI.Count; i++)
            {
                T worldObject = objectListNeedsUI[i];
                GameObject t_newObject = Object.Instantiate(m_UIPrefab, m_UIHolder, false);
                t_newObject.name = worldObject.GetObjectName();
                TG_WorldObjectUI t_newUI = t_newObject.GetComponent<TG_WorldObjectUI>();
                worldObject.SetWorldUI(t_newUI);
                m_UIList.Add(t_newUI);
            }
        }
        else if (uiListInactive.Count < objectListNeedsUI.Count)
        {
            for (int i = 0; i < objectListNeedsUI.Count; i++)
            {
                T worldObject = objectListNeedsUI[i];
                if (i < uiListInactive.Count)
                {
                    TG_WorldObjectUI t_ui = uiListInactive[i];
                    t_ui.gameObject.name = worldObject.GetObjectName();
                    worldObject.SetWorldUI(t_ui);
                }
                else
                {
                    GameObject t_newObject = Object.Instantiate(m_UIPrefab, m_UIHolder, false);
                    t_newObject.name = worldObject.GetObjectName();
                    TG_WorldObjectUI t_newUI = t_newObject.GetComponent<TG_WorldObjectUI>();
                    worldObject.SetWorldUI(t_newUI);
                    m_UIList.Add(t_newUI);
                }
            }
        }
        else
        {
            for (int i = 0; i < objectListNeedsUI.Count; i++)
            {
                T worldObject = objectListNeedsUI[i];
                // This branch runs only when there are at least as many free panels as needy
                // objects, so index i stays in range.
                TG_WorldObjectUI t_ui = uiListInactive[i];
                t_ui.gameObject.name = worldObject.GetObjectName();
                worldObject.SetWorldUI(t_ui);
            }
        }
    }

    public void SetVisibility(bool visible)
    {
        // Shows or hides all panels at once through their shared parent, without changing each
        // panel's own active state.
        m_UIHolder.gameObject.SetActive(visible);
    }
}
