/// <summary>
/// The side a unit, building or effect belongs to. NEUTRAL objects (such as uncaptured villages)
/// belong to neither player.
/// </summary>
public enum TG_Allegiance
{
    PLAYER,
    ENEMY,
    NEUTRAL
}
