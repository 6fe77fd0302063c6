/*
 * Keeps the relic icon bar in step with the active relics. A pool of icon objects is prepared in
 * Awake, the bar is drawn in Start and redrawn whenever the relic persistents raise their
 * count-change event, which is subscribed only while this object is enabled. Each redraw hides and
 * forgets every shown icon, then takes a pooled icon per active relic. It initializes that icon
 * with the relic's invoked state and points the relic's activation and deactivation callbacks at
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_RelicUIManager : MonoBehaviour
{
    [SerializeField] private TG_SO_RelicPersistents m_RelicPersistents;
    [Sirenix.OdinInspector.AssetsOnly][SerializeField] private GameObject m_RelicUIPrefab;

    [SerializeField] private Transform m_RelicUIHolder;
    
    [Sirenix.OdinInspector.ReadOnly]
    [SerializeField] private List<TG_RelicUI> m_ActiveRelicUIList = new List<TG_RelicUI>();

    private TG_ObjectPooler m_RelicUIPooler = new TG_ObjectPooler();

    public void Awake()
    {
        // Starts the pool with two instances under the holder.
        m_RelicUIPooler.PoolObject(m_RelicUIPrefab, m_RelicUIHolder, 2);
    }

    private void Start()
    {
        DisplayRelicIcons();
    }

    private void OnEnable()
    {
        m_RelicPersistents.m_OnRelicCountChange += OnRelicCountChange;
    }

    private void OnDisable()
    {
        m_RelicPersistents.m_OnRelicCountChange -= OnRelicCountChange;
    }

    private void OnRelicCountChange()
    {
        DisplayRelicIcons();
    }

    private void DisplayRelicIcons()
    {
        // disable current
        for (int i = 0; i < m_ActiveRelicUIList.Count; i++)
        {
            m_ActiveRelicUIList[i].gameObject.SetActive(false);
        }
        
        m_ActiveRelicUIList.Clear();
        
        for (int i = 0; i < m_RelicPersistents.ActiveRelics.Count; i++)
        {
            TG_SO_RelicData so = m_RelicPersistents.ActiveRelics[i].RelicData;
            var pooleObject = m_RelicUIPooler.GetPooledObject();
            var relicUi = pooleObject.GetComponent<TG_RelicUI>();
            
            relicUi.Init(so, m_RelicPersistents.ActiveRelics[i].IsRelicEffectInvoked);
            pooleObject.SetActive(true);
            
            m_ActiveRelicUIList.Add(relicUi);

            // Assignment replaces any earlier callback, so only the newest icon animates.
            m_RelicPersistents.ActiveRelics[i].m_RelicActivationAnim = relicUi.PlayRelicActivationAnim;
            m_RelicPersistents.ActiveRelics[i].m_RelicDeactivationAnim = relicUi.PlayRelicDeactivationAnim;
        }
    }
    
    
}
