/*
 * Keeps the perk icon row in step with the persistent perk list. It rebuilds every icon from
 * pooled objects at start and whenever the perk count-change event fires. During each rebuild it
 * points each perk controller's animation callbacks at its new icon.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class TG_PerkUIManager : MonoBehaviour
{
     [SerializeField] TG_SO_PerkPersistent m_PerkPersistent;

    [AssetsOnly][SerializeField] GameObject m_PerkUIPrefab;
    [SerializeField] Transform m_PerkUIHolder;
    TG_ObjectPooler m_PerkUIPooler = new TG_ObjectPooler();
    [SerializeField][ReadOnly] List<TG_PerkUI> m_ActivePerkUIList = new List<TG_PerkUI>();

    void Awake()
    {
        // The pool is prepared in Awake so it is ready before Start builds the first icons.
        m_PerkUIPooler.PoolObject(m_PerkUIPrefab, m_PerkUIHolder, 2);
    }

    void Start()
    {
        DisplayPerkIcon();
    }

    void OnEnable()
    {
        m_PerkPersistent.m_OnPerkCountChange += OnPerkCountChange;
    }

    void OnDisable()
    {
        m_PerkPersistent.m_OnPerkCountChange -= OnPerkCountChange;
    }

    private void OnPerkCountChange()
    {
        DisplayPerkIcon();
    }

    /// <summary>
    /// Every icon is rebuilt, not only the changed ones. The old icons are deactivated and the list
    /// cleared before pooled objects are taken for each active perk.
    /// </summary>
    void DisplayPerkIcon()
    {
        //deactivate existing shits
        for (int i = 0; i < m_ActivePerkUIList.Count; i++)
        {
            m_ActivePerkUIList[i].gameObject.SetActive(false);
        }
        m_ActivePerkUIList.Clear();

        //activate new shits
        for (int i = 0; i < m_PerkPersistent.ActivePerks.Count; i++)
        {
            TG_SO_PerkData data = m_PerkPersistent.ActivePerks[i].PerkData;
            bool isInvoked = m_PerkPersistent.ActivePerks[i].IsPerkEffectInvoked;

            //set transform and scale
            GameObject obj = m_PerkUIPooler.GetPooledObject();
            obj.transform.localScale = Vector3.one;

            TG_PerkUI comp = obj.GetComponent<TG_PerkUI>();
            comp.Init(data, isInvoked);

            obj.SetActive(true);
            m_ActivePerkUIList.Add(comp);

            //set delegate
            m_PerkPersistent.ActivePerks[i].m_PerkActivationAnim = comp.PlayPerkActivationAnim;
            m_PerkPersistent.ActivePerks[i].m_PerkDeactivationAnim = comp.PlayPerkDeactivationAnim;
        }
    }

    public void SetVisibility(bool value)
    {
        m_PerkUIHolder.gameObject.SetActive(value);
    }
}
