/*
 * Base for relic conditions; each subclass reports whether its requirement currently holds.
 */
using UnityEngine;

public abstract class TG_SO_RelicCondition : ScriptableObject
{
    public abstract bool IsConditionMeet();
}
