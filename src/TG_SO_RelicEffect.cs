/*
 * Base for relic effects, with start, per-update and end hooks that relic data calls on each of
 * its effects.
 */
using UnityEngine;

public abstract class TG_SO_RelicEffect : ScriptableObject
{
    public abstract void OnStart();
    public abstract void OnUpdate();
    public abstract void OnEnd();
}
