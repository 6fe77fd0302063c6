using System.Collections.Generic;
using UnityEngine;

//Manage activation of all perks (based on Persistent Perk List)
public class TG_PerkManager : MonoBehaviour
{
     [SerializeField] TG_SO_PerkPersistent m_PerkPersistent;

    void Awake()
    {
        // The persistent asset outlives scenes, so it is reset on Awake to drop perk state left
        // over from an earlier battle.
        m_PerkPersistent.Reset();
    }

    void Update()
    {
        m_PerkPersistent.UpdateActivePerks();
    }
}
