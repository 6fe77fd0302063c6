/*
 * Runs one buff on a unit over time: StartBuff applies each effect once, UpdateBuff counts down
 * the duration by Time.deltaTime and fires effects on their own tick intervals, and EndBuff ends
 * the effects and releases the icon. Infinite buffs skip the countdown, so UpdateBuff never ends
 * them. Each effect loop stops as soon as the unit is dead.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_BuffController
{
    [ShowInInspector, ReadOnly]
    private TG_SO_BuffData m_BuffData;
    [ShowInInspector, ReadOnly]
    private float m_DurationCounter;
    [ShowInInspector, ReadOnly]
    private List<float> m_EffectTickCounter = new List<float>();

    [ShowInInspector, ReadOnly]
    private TG_BuffIcon m_BuffIcon;

    public TG_BuffController(TG_SO_BuffData m_BuffData, TG_BuffIcon buffIcon)
    {
        this.m_BuffData = m_BuffData;
        this.m_DurationCounter = m_BuffData.BuffDuration;

        m_BuffIcon = buffIcon;

        m_EffectTickCounter = new List<float>();
        for (int i = 0; i < m_BuffData.BuffEffects.Count; i++)
        {
            // Each counter starts at the effect's full tick, so the first UpdateEffect fires one
            // tick after the buff starts, not at once.
            m_EffectTickCounter.Add(m_BuffData.BuffEffects[i].UpdateTick);
        }
    }

    public TG_SO_BuffData BuffData { get { return m_BuffData; } }
    public float DurationCounter { get { return m_DurationCounter; } }

    /// <summary>
    /// Refreshes only the duration; effect tick counters keep their progress.
    /// </summary>
    public void ResetBuffDuration()
    {
        m_DurationCounter = m_BuffData.BuffDuration;
    }

    public void StartBuff(TG_Unit unitController)
    {
        for (int i = 0; i < m_BuffData.BuffEffects.Count; i++)
        {
            if(unitController.IsDead)
            {
                break;
            }

            m_BuffData.BuffEffects[i].StartEffect(unitController);
        }

        //Buff UI
        if (m_BuffIcon)
        {
            m_BuffIcon.Init(m_BuffData.BuffIcon);
        }
    }

    public void UpdateBuff(TG_Unit unitController)
    {
        if (m_BuffData.IsInfinteDurationBuff)
        {
            UpdateBuffEffects(unitController);

            //Buff UI
            if (m_BuffIcon)
            {
                m_BuffIcon.UpdateBuffDurationVfx(1f, 1f);
            }
        }
        else
        {
            // With a 5 second buff and 0.02 second frames the counter reaches 0 after about 250
            // calls, and that call ends the buff instead of updating it.
            m_DurationCounter -= Time.deltaTime;
            if (m_DurationCounter > 0)
            {
                UpdateBuffEffects(unitController);

                //Buff UI
                if (m_BuffIcon)
                {
                    m_BuffIcon.UpdateBuffDurationVfx(m_DurationCounter, m_BuffData.BuffDuration);
                }
            }
            else
            {
               EndBuff(unitController);
            }
        }
    }

    private void UpdateBuffEffects(TG_Unit unitController)
    {
        for (int i = 0; i < m_BuffData.BuffEffects.Count; i++)
        {
            if (unitController.IsDead)
            {
                break;
            }

            m_EffectTickCounter[i] -= Time.deltaTime;
            // Resetting to the full tick drops any overshoot, so with a 1 second tick and 0.3
            // second frames the effect fires at 1.2 and then 2.4 seconds.
            if (m_EffectTickCounter[i] <= 0)
            {
                m_EffectTickCounter[i] = m_BuffData.BuffEffects[i].UpdateTick;
                m_BuffData.BuffEffects[i].UpdateEffect(unitController);
            }
        }
    }

    public void EndBuff(TG_Unit unitController)
    {
        // Zeroing makes DurationCounter read 0 even when EndBuff is called before the time runs
        // out.
        m_DurationCounter = 0;
        for (int i = 0; i < m_BuffData.BuffEffects.Count; i++)
        {
            if (unitController.IsDead)
            {
                break;
            }

            m_BuffData.BuffEffects[i].EndEffect(unitController);
        }

        //Buff UI
        if (m_BuffIcon)
        {
            m_BuffIcon.SetIconVisibility(false);
            m_BuffIcon = null; //Set to null, the buff icon assigned is still in pool.
        }
    }
}
