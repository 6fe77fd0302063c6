/*
 * Abstract condition that compares a subclass's view-distance test with a configured bool, so
 * m_Value false makes the condition hold when the target is out of view.
 */
using UnityEngine;

public abstract class TG_SO_IsTargetWithinViewDistance : TG_SO_Condition
{
    [SerializeField]
    protected bool m_Value;
    public override bool IsConditionMeet(TG_StateController controller)
    {
        return (IsTargetWithinViewDistance(controller) == m_Value);
    }
    protected abstract bool IsTargetWithinViewDistance(TG_StateController controller);
}
