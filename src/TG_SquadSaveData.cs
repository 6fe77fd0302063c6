/*
 * Saved squad card that adds a unit archetype to the inherited card ID and seed; TG_GameData
 * matches squads by this archetype for lookups and downgrades.
 */
using UnityEngine;

[System.Serializable]
public class TG_SquadSaveData : TG_DeckCardSaveData
{
    [SerializeField] TG_SO_UnitArchetype m_SquadArchetype;
    public TG_SO_UnitArchetype SquadArchetype { get => m_SquadArchetype; set => m_SquadArchetype = value; }

    public TG_SquadSaveData(string newSquadID, TG_SO_UnitArchetype newSquadArchetype, int randomSeed)
    {
        CardID = newSquadID;
        m_SquadArchetype = newSquadArchetype;
        RandomSeed = randomSeed;
    }
}
