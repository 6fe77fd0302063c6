using UnityEngine;

/// <summary>
/// Tuning values shared by the menu, the world map and the battle. They are read-only at run
/// time; the names follow the constants they replaced.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_GameParameters", menuName = "TG_ScriptableObject/GameParameters")]
public class TG_SO_GameParameters : ScriptableObject
{
    [Header("Save Data")]
    // Slots are numbered 1 to SAVE_DATA_SLOT.
    public int SAVE_DATA_SLOT = 3;

    [Header("Commander")]
    // The highest zero-based commander level, where the level bar is full: one less than
    // TG_SO_CommanderManager.maxLevel.
    public int MAX_COMMANDER_LEVEL = 9;

    [Header("Battle")]
    public int MAX_UNIT_BUFF_COUNT = 5;
    // Time scale while a card is being aimed.
    public float BATTLE_SLOWMO_VALUE = 0.25f;
    // Seconds before the enrage effect starts.
    public float ENRAGE_TIME = 300f;
    public TG_SO_EnrageTimerEffect ENRAGE_EFFECT;
    // Cards drawn at the start; more than this in hand counts as overdrawn.
    public int CARD_HAND_SIZE = 5;
    public int CARD_HAND_SIZE_MAX = 7;
    public TG_BuidingBehaviorType VILLAGE_BEHAVIOR_TYPE = TG_BuidingBehaviorType.ENEMY_CAN_RECAPTURE;
    // Seconds after a signpost appears before the player can switch it.
    public float SIGNPOST_CONTROL_DELAY = 1f;

    [Header("Shop")]
    public TG_MinMax SHOP_SQUAD_INVENTORY_AMOUNT = new TG_MinMax(2, 3);
    public TG_MinMax SHOP_SPELL_INVENTORY_AMOUNT = new TG_MinMax(1, 2);
    public TG_MinMax SHOP_UTILITY_INVENTORY_AMOUNT = new TG_MinMax(1, 2);
    public TG_MinMax SHOP_RELIC_INVENTORY_AMOUNT = new TG_MinMax(1, 2);
    // Percent chance that a shop card comes upgraded.
    public int SHOP_UPGRADED_CHANCE = 20;

    [Header("Inventory And Rewards")]
    public int STARTING_MAX_INVENTORY_DECK = 20;
    public int STARTING_MAX_INVENTORY_RELIC = 10;
    public int STARTING_DRAFTING_REWARD_CHOICE_AMOUNT = 3;
    public int STARTING_MAX_UPGRADE_CHOICES = 3;
    // Share of a card's shop cost paid in souls when a draft is skipped.
    public float DRAFTING_SKIP_SOULREWARD_MULTIPLIER = 0.5f;
}
