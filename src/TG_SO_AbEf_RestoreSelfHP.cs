/*
 * Ability effect that heals the casting unit by a fixed amount once, when the effect starts.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RestoreSelfHP", menuName = "Data/Ability/Effect/RestoreSelfHP")]
public class TG_SO_AbEf_RestoreSelfHP : TG_SO_AbilityEffect
{
    [SerializeField] private int m_HealAmount;

    public override void OnStart(TG_IHaveAbilities abilityUser)
    {
        var unitUser = (TG_Unit)abilityUser;
        // A unit at zero or less health is not healed, so this effect cannot bring a dead unit
        // back.
        if (unitUser.GetCurrentHealth() > 0)
        {
            unitUser.RestoreHealth(m_HealAmount);
        }
    }

    public override void OnUpdate(TG_IHaveAbilities abilityUser)
    {
        
    }

    public override void OnEnd(TG_IHaveAbilities abilityUser)
    {
        
    }
}
