/*
 * Runtime set of squads that can find which squad holds a given unit.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "TG_SO_SquadRuntimeSets", menuName = "RuntimeSets/Squad")]
public class TG_SO_SquadRuntimeSets : TG_SO_RuntimeSets<TG_Squad>
{
    public TG_Squad GetUnitSquad(TG_Unit unit)
    {
        for (int i = 0; i < m_EntityList.Count; i++)
        {
            TG_Squad sq = m_EntityList[i];
            // Returns the first squad in registration order that reports the unit, or null if none
            // do.
            if (sq.IsUnitInSquad(unit))
            {
                return sq;
            }
        }

        return null;
    }
}
