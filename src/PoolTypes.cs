/// <summary>
/// How a card or relic enters the run's pools. Cards use STANDARD, relics use COMMON; UNLOCKABLE
/// needs a commander level unlock, and CURSE cards go only to the curse pool.
/// </summary>
public enum PoolTypes
{
    STANDARD,
    COMMON,
    UNLOCKABLE,
    CURSE
}
