/*
 * Halts the unit's movement and pauses its current DOTween attack sequence on start, then repeats
 * both on every update. Repeating them means a restart in between is undone at the next update. On
 * end it resumes movement and plays the sequence again.
 */
using DG.Tweening;
using UnityEngine;

[CreateAssetMenu(fileName = "Stun", menuName = "Data/Buff/Effect/Stun")]
public class TG_SO_BE_Stun : TG_SO_BuffEffect
{
    public override void StartEffect(TG_Unit unit)
    {
        unit.StopMovement();
        if(unit.CurrentAttackSequence != null)
        {
            unit.CurrentAttackSequence.Pause();
        }
    }

    public override void UpdateEffect(TG_Unit unit)
    {
        unit.StopMovement();
        if (unit.CurrentAttackSequence != null)
        {
            unit.CurrentAttackSequence.Pause();
        }
    }

    public override void EndEffect(TG_Unit unit)
    {
        unit.ContinueMovement();
        if (unit.CurrentAttackSequence != null)
        {
            unit.CurrentAttackSequence.Play();
        }
    }
}
