/*
 * Ability effect that hides the casting unit while it runs. On start the unit becomes untargetable
 * and fades to half opacity. On end it becomes targetable again and fades back to full opacity.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Stealth", menuName = "Data/Ability/Effect/Stealth")]
public class TG_SO_AbEf_Stealth : TG_SO_AbilityEffect
{
    public override void OnStart(TG_IHaveAbilities abilityUser)
    {
        var unitUser = (TG_Unit)abilityUser;
        unitUser.Targetable = false;
        unitUser.ChangeSpriteOpacity(.5f, .2f);
    }

    public override void OnUpdate(TG_IHaveAbilities abilityUser)
    {
        var unitUser = (TG_Unit)abilityUser;
        // Set again on every update, so the unit stays untargetable even if something else turns
        // targeting back on mid-effect.
        unitUser.Targetable = false;
    }

    public override void OnEnd(TG_IHaveAbilities abilityUser)
    {
        var unitUser = (TG_Unit)abilityUser;
        unitUser.Targetable = true;
        unitUser.ChangeSpriteOpacity(1f, .2f);
    }
}
