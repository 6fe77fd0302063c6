/*
 * Abstract base for buff effects: subclasses implement start, update and end hooks on a unit, and
 * UpdateTick holds a serialized value only subclasses may set.
 */
using UnityEngine;

public abstract class TG_SO_BuffEffect : ScriptableObject
{
    [SerializeField]
    private float m_UpdateTick;

    public float UpdateTick { get => m_UpdateTick; protected set => m_UpdateTick = value; }

    public abstract  void StartEffect(TG_Unit unit);
    public abstract void UpdateEffect(TG_Unit unit);
    public abstract void EndEffect(TG_Unit unit);
}
