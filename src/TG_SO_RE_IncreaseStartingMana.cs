/*
 * Relic effect that grants a fixed amount of mana once, when started.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "IncreaseStartingMana", menuName = "Data/Relic/Effect/IncreaseStartingMana")]
public class TG_SO_RE_IncreaseStartingMana : TG_SO_RelicEffect
{
    [SerializeField] int m_Value;
    [SerializeField] TG_SO_BattleResources m_PlayerBattleResource;

    public override void OnStart()
    {
        m_PlayerBattleResource.AddMana(m_Value);
    }

    public override void OnUpdate()
    {

    }

    /// <summary>
    /// Nothing is taken back here, so the mana granted by OnStart stays after the relic ends.
    /// </summary>
    public override void OnEnd()
    {
        
    }
}
