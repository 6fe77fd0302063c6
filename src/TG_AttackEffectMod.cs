using UnityEngine;

/// <summary>
/// An attack effect added to an attacker for a number of uses, for example by a relic or a buff.
/// </summary>
[System.Serializable]
public class TG_AttackEffectMod
{
    [SerializeField] private TG_SO_AttackEffect m_AttackEffect;
    /// <summary>
    /// Uses left; a negative count never runs out.
    /// </summary>
    [SerializeField] private int m_UseCount = -1;

    /// <summary>
    /// Returns the effect and spends one use, or null once the uses are spent, which tells the
    /// attacker to drop this mod. With one use left the effect is returned once more.
    /// </summary>
    public TG_SO_AttackEffect UseAttackEffect()
    {
        if (m_UseCount == 0 || m_AttackEffect == null)
        {
            return null;
        }

        if (m_UseCount > 0)
        {
            m_UseCount--;
        }

        return m_AttackEffect;
    }
}
