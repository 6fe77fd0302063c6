using UnityEngine;

/// <summary>
/// What happens to something that died: Dead runs once when its dead state starts, Decaying every
/// frame after until the body is gone.
/// </summary>
public abstract class TG_SO_Dead : ScriptableObject
{
    /// <summary>
    /// Seconds the body stays before it is removed.
    /// </summary>
    [SerializeField] protected float m_DecayingTime = 3f;

    public abstract void Dead(TG_IDamageable damageable);

    public abstract void Decaying(TG_IDamageable damageable, float elapsedTime);
}
