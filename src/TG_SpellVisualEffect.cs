/*
 * A poolable spell effect. Init resizes the particles, activates the object and its direct
 * children, places it half a unit above the target point, and runs the spell's activation either
 * at once or after m_activationDelay seconds through a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

public class TG_SpellVisualEffect : MonoBehaviour
{
    [SerializeField] protected string m_ID;
    [SerializeField] protected float m_activationDelay;
    Vector3 m_spawnPosOffset = new Vector3(0, 0.5f, 0);

    [SerializeField] protected TG_ParticleAdjuster m_ParticleAdjuster;

    public string ID { get { return m_ID; } }

    public virtual void Init(float size, Vector3 spawnPos, Action activateSpell)
    {
        m_ParticleAdjuster.AdjustSize(size);
        this.gameObject.SetActive(true);
        foreach (Transform trans in this.transform)
        {
            trans.gameObject.SetActive(true);
        }
        this.gameObject.transform.position = spawnPos + m_spawnPosOffset;

        // A delay of zero or less activates the spell inside this same call.
        if (m_activationDelay > 0)
        {
            StartCoroutine(DelayedActivation(activateSpell));
        }
        else
        {
            activateSpell();
        }
    }

    IEnumerator DelayedActivation(Action activateSpell)
    {
        yield return new WaitForSeconds(m_activationDelay);
        activateSpell();
    }
}
