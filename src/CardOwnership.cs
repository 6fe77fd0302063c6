/// <summary>
/// Who may use a card or relic. Cards open to every commander are COMMON, relics open to every
/// commander are GENERIC; COMM_SPECIFIC ones belong to the commander named by OwnerCommanderID.
/// </summary>
public enum CardOwnership
{
    COMMON,
    GENERIC,
    COMM_SPECIFIC
}
