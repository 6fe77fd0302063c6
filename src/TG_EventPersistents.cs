/// <summary>
/// Records the type of the last map event, whether it has been done, and the event IDs to trigger
/// after a battle win or loss; Reset restores all four to their NONE or empty defaults.
/// </summary>
[System.Serializable]
public class TG_EventPersistents
{
    public enum EVENTTYPE
    {
        NONE,
        SHOP,
        EVENT,
        NORMAL_BATTLE,
        ELITE_BATTLE,
        REST,
        BOSS_BATTLE
    }

    public EVENTTYPE lastEventType;
    public bool haveDoneEvent;

    //Event Normal
    public string battleWinEventID = "";
    public string battleLoseEventID = "";

    public void Reset()
    {
        haveDoneEvent = false;
        battleWinEventID = "";
        battleLoseEventID = "";

        lastEventType = EVENTTYPE.NONE;
    }
}
