/*
 * Base for enrage-timer effects: subclasses apply a change in Execute and, as the spawn-rate
 * effect does, reverse it in End.
 */
using UnityEngine;

public abstract class TG_SO_EnrageTimerEffect : ScriptableObject
{
    public abstract void Execute();

    public abstract void End();
}
