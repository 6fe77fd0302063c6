/*
 * A placed mine registers itself in a shared runtime set and applies its data's effects at its own
 * position every UpdateTick seconds until LifeTime has run out. It then deactivates itself, and
 * OnDisable takes it back out of the set. The radius visual is scaled to twice EffectRadius and
 * kept in step every physics step.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
public class TG_LandMineController : MonoBehaviour
{
    [SerializeField]
    private TG_SO_LandMineRuntimeSets m_LandMineRuntimeSets;

    [SerializeField]
    private Transform m_RadiusRenderer;
    
    [SerializeField]
    private TG_SO_LandMineData m_LandMineData;

    [SerializeField, ReadOnly]
    private float m_UpdateTickCounter;
    
    [SerializeField, ReadOnly]
    private float m_LifeTimeCounter;

    public void Init(TG_SO_LandMineData landMineData, Vector3 spawnPosition)
    {
        this.m_LandMineData = landMineData;
        this.transform.position = spawnPosition;

        // The scale is the diameter, so an EffectRadius of 3 gives a uniform scale of 6.
        m_RadiusRenderer.localScale = Vector3.one * (m_LandMineData.EffectRadius * 2);

        m_UpdateTickCounter = 0;
        m_LifeTimeCounter = 0;

        this.gameObject.SetActive(true);

        m_LandMineRuntimeSets.Add(this);
    }

    private void OnDisable()
    {
        m_LandMineRuntimeSets.Remove(this);
    }

    // Update is called once per frame
    void Update()
    {
        if(m_LifeTimeCounter < m_LandMineData.LifeTime)
        {
            m_LifeTimeCounter += Time.deltaTime;

            // The tick counter only grows on frames that don't fire, and it resets on firing. With
            // UpdateTick 1 and 0.1 s frames, the effect fires on about the eleventh frame, so each
            // cycle lasts about 1.1 s.
            if(m_UpdateTickCounter >= m_LandMineData.UpdateTick)
            {
                m_LandMineData.ExecuteEffects(this.transform.position);
                m_UpdateTickCounter = 0;
            }
            else
            {
                m_UpdateTickCounter += Time.deltaTime;
            }
        }
        else
        {
            // Deactivating runs OnDisable, which removes the mine from the runtime set. Update
            // then stops, because Unity only runs it on active objects.
            this.gameObject.SetActive(false);
        }
    }

    private void FixedUpdate()
    {
        // Re-applying the scale here makes changes to EffectRadius on the data asset show up while
        // the mine is alive.
        if(m_RadiusRenderer.localScale != Vector3.one * (m_LandMineData.EffectRadius * 2))
        {
            m_RadiusRenderer.localScale = Vector3.one * (m_LandMineData.EffectRadius * 2);
        }
    }
}
