/*
 * Enrage-timer effect that shifts a global enemy chunk-time modifier while it is active. Execute
 * adds m_Value to the increase or the multiply modifier, chosen by m_CalculationType, and End
 * subtracts the same amount. Each Execute stacks another m_Value, so Execute and End calls must
 * pair one-to-one to return the modifier to where it started.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ChangeEnemySpawnRate", menuName = "Data/EnrageTimerEffects/ChangeEnemySpawnRate",order = 1)]
public class TG_SO_ETE_ChangeEnemySpawnRate : TG_SO_EnrageTimerEffect
{
    [SerializeField]
    private TG_StatsModifierCalculationType m_CalculationType;

    [SerializeField]
    private float m_Value;

    [SerializeField]
    private TG_SO_GlobalStatsMod m_GlobalStatsMod;

    public override void Execute()
    {
        // Any calculation type other than the two handled cases leaves the modifiers unchanged,
        // both here and in End.
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                m_GlobalStatsMod.IncreaseChunkTimeMod += m_Value;
                break;

            case TG_StatsModifierCalculationType.MULTIPLY:
                // The multiply modifier is adjusted by addition too; for example, adding 0.5 and
                // later subtracting 0.5 restores its prior value.
                m_GlobalStatsMod.MultiplyChunkTimeMod += m_Value;
                break;
        }

        Debug.Log("TG_SO_ETE_ChangeEnemySpawnRate executed");
    }

    public override void End()
    {
        switch (m_CalculationType)
        {
            case TG_StatsModifierCalculationType.INCREASE:
                m_GlobalStatsMod.IncreaseChunkTimeMod -= m_Value;
                break;

            case TG_StatsModifierCalculationType.MULTIPLY:
                m_GlobalStatsMod.MultiplyChunkTimeMod -= m_Value;
                break;
        }

        Debug.Log("TG_SO_ETE_ChangeEnemySpawnRate executed");
    }
}
