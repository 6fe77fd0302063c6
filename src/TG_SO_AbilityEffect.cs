/*
 * Base for ability effects, with start, update and end hooks. Subclasses can use three optional
 * VFX objects. Subclasses reach them through protected properties, so outside code cannot read or
 * replace them.
 */
using UnityEngine;

public abstract class TG_SO_AbilityEffect : ScriptableObject
{
    [SerializeField] private GameObject m_OnActiveVfx;
    [SerializeField] private GameObject m_OnUpdateVfx;
    [SerializeField] private GameObject m_OnEndVfx;

    public abstract void OnStart(TG_IHaveAbilities abilityUser);
    public abstract void OnUpdate(TG_IHaveAbilities abilityUser);
    public abstract void OnEnd(TG_IHaveAbilities abilityUser);
    /// <summary>
    /// Subclasses can swap these objects, and that changes this effect asset itself.
    /// </summary>
    protected GameObject OnActiveVfx { get => m_OnActiveVfx; set => m_OnActiveVfx = value; }
    protected GameObject OnUpdateVfx { get => m_OnUpdateVfx; set => m_OnUpdateVfx = value; }
    protected GameObject OnEndVfx { get => m_OnEndVfx; set => m_OnEndVfx = value; }
}
