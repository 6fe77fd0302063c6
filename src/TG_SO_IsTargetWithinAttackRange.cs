/*
 * Abstract condition that compares a subclass's attack-range test with a configured bool, so
 * m_Value false makes the condition hold when the target is out of range.
 */
using UnityEngine;

public abstract class TG_SO_IsTargetWithinAttackRange : TG_SO_Condition
{
    [SerializeField]
    protected bool m_Value;

    public override bool IsConditionMeet(TG_StateController controller)
    {
        return IsTargetWithinAttackRange(controller) == m_Value;
    }

    protected abstract bool IsTargetWithinAttackRange(TG_StateController controller);
}
