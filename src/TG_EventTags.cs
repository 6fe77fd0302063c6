/// <summary>
/// Collects the string tags for event actions as constants, grouped by a GET or REMOVE prefix and
/// by what they act on: squads, spells, cards, squad level changes and souls. Several tag strings
/// end in _X or _X_Y while their constant names do not, so any code matching tags must use the full
/// string with that suffix. Being const, each value is compiled into the code that uses it, so
/// callers must be rebuilt after a value changes.
/// </summary>
public static class TG_EventTags
{
    public const string GET_SQUAD_RANDOM_TIER = "GET_Squad_Random_Tier_X"; 
    public const string GET_SQUAD_PRESET = "GET_Squad_Preset_X";
    public const string GET_SQUAD_DRAFT = "GET_Squad_Draft";
    public const string GET_SPELL_RANDOM_TIER = "GET_Spell_Random_Tier_X";
    public const string REMOVE_SQUAD_RANDOM = "REMOVE_Squad_Random"; 
    public const string REMOVE_SQUAD_CHOOSE = "REMOVE_Squad_Choose";
    public const string REMOVE_CARD_RANDOM = "REMOVE_Card_Random";
    public const string REMOVE_CARD_CHOOSE = "REMOVE_Card_Choose";
    public const string GET_LEVELUPSQUAD_RANDOM = "GET_LevelupSquad_Random";
    public const string GET_LEVELUPSQUAD_CHOOSE = "GET_LevelupSquad_Choose";
    public const string GET_LEVELDOWNSQUAD_RANDOM = "GET_LeveldownSquad_Random";
    public const string GET_SOULS_FLAT = "GET_Souls_Flat_X";
    public const string GET_SOULS_RANDOMFLAT = "GET_Souls_RandomFlat_X_Y";
    public const string GET_SOULS_RATIO = "GET_Souls_Ratio_X";
    public const string GET_SOULS_RANDOMRATIO = "GET_Souls_RandomRatio_X_Y";
}
