using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Looks up shipped texts by term. Each language has one table,
/// StreamingAssets/Localization/&lt;language code&gt;.json, a flat object of "Category/term": "text".
/// A term missing from the language asked for is looked up in English; if English lacks it too,
/// the lookup gives null (or the fallback given to GetTranslation).
/// Where a getter takes a language name, an empty name means the current language.
/// Ids of game data are keyed as Category/&lt;id&gt;/Field, for example "Squad/squad_ghoul/Name".
/// </summary>
public static class TG_Localizer
{
    private const string m_LocalizationFolder = "Localization";
    private const string m_DefaultLanguageCode = "en";

    private static string m_CurrentLanguageCode = m_DefaultLanguageCode;
    private static readonly Dictionary<string, Dictionary<string, string>> m_Tables = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Called by TG_SO_Settings whenever its language is set.
    /// </summary>
    public static void SetLanguage(TG_Languages.LanguageGroup language)
    {
        if (language != null && !string.IsNullOrEmpty(language._LangCode))
        {
            m_CurrentLanguageCode = language._LangCode;
        }
    }

    #region General Terms
    public static string GetTranslation(string term)
    {
        return GetTerm(term, "");
    }

    public static string GetTranslation(string term, string fallback)
    {
        string result = GetTerm(term, "");
        return result ?? fallback;
    }

    public static string GetEventTagTranslation(string tag, string langName)
    {
        return GetTerm("EventTag/" + tag, langName);
    }

    /// <summary>
    /// Tier 1 to 4: common, uncommon, rare, epic.
    /// </summary>
    public static string GetRarityLocalization(int tier, string langName = "")
    {
        return GetTerm("Rarity/tier" + tier, langName);
    }
    #endregion

    #region Commander
    public static string GetCommanderAlias(string commanderID)
    {
        return GetTerm("Commander/" + commanderID + "/Alias", "");
    }

    public static string GetCommanderDesc(string commanderID)
    {
        return GetTerm("Commander/" + commanderID + "/Desc", "");
    }
    #endregion

    #region Cards
    public static string GetSquadName(string cardID)
    {
        return GetTerm("Squad/" + cardID + "/Name", "");
    }

    public static string GetSquadFlavorText(string cardID)
    {
        return GetTerm("Squad/" + cardID + "/FlavorText", "");
    }

    public static string GetSquadCardEffectDesc(string cardID)
    {
        return GetTerm("Squad/" + cardID + "/CardEffectDesc", "");
    }

    public static string GetSpellName(string cardID)
    {
        return GetTerm("Spell/" + cardID + "/Name", "");
    }

    public static string GetSpellDescription(string cardID, string langName = "")
    {
        return GetTerm("Spell/" + cardID + "/Description", langName);
    }

    public static string GetUtilityName(string cardID)
    {
        return GetTerm("Utility/" + cardID + "/Name", "");
    }

    public static string GetUtilityDescription(string cardID)
    {
        return GetTerm("Utility/" + cardID + "/Description", "");
    }

    public static string GetCardEffectTooltipName(string localizationID)
    {
        return GetTerm("CardEffect/" + localizationID + "/Name", "");
    }

    public static string GetCardEffectTooltipDesc(string localizationID)
    {
        return GetTerm("CardEffect/" + localizationID + "/Desc", "");
    }
    #endregion

    #region Relics And Perks
    public static string GetRelicName(string relicID, string langName = "")
    {
        return GetTerm("Relic/" + relicID + "/Name", langName);
    }

    public static string GetRelicDescription(string relicID, string langName = "")
    {
        return GetTerm("Relic/" + relicID + "/Description", langName);
    }

    public static string GetPerkName(string perkID, string langName)
    {
        return GetTerm("Perk/" + perkID + "/Name", langName);
    }

    public static string GetPerkDescription(string perkID, string langName)
    {
        return GetTerm("Perk/" + perkID + "/Description", langName);
    }
    #endregion

    #region Abilities And Buffs
    public static string GetAbilityName(string abilityID)
    {
        return GetTerm("Ability/" + abilityID + "/Name", "");
    }

    public static string GetAbilityDescription(string abilityID)
    {
        return GetTerm("Ability/" + abilityID + "/Description", "");
    }

    public static string GetBuffName(string buffLocalizationID)
    {
        return GetTerm("Buff/" + buffLocalizationID + "/Name", "");
    }

    public static string GetBuffDescription(string buffLocalizationID)
    {
        return GetTerm("Buff/" + buffLocalizationID + "/Description", "");
    }
    #endregion

    #region Table
    /// <summary>
    /// Looks in the named language (current one when empty), then in English. Null when neither
    /// has the term.
    /// </summary>
    private static string GetTerm(string term, string langName)
    {
        if (string.IsNullOrEmpty(term)) return null;

        string languageCode = m_CurrentLanguageCode;
        if (!string.IsNullOrEmpty(langName))
        {
            languageCode = TG_Languages.GetLanguageCode(langName) ?? m_CurrentLanguageCode;
        }

        string result;
        if (GetTable(languageCode).TryGetValue(term, out result)) return result;
        if (languageCode != m_DefaultLanguageCode && GetTable(m_DefaultLanguageCode).TryGetValue(term, out result)) return result;
        return null;
    }

    /// <summary>
    /// Tables are read once per language and kept. A missing file gives an empty table.
    /// </summary>
    private static Dictionary<string, string> GetTable(string languageCode)
    {
        Dictionary<string, string> table;
        if (m_Tables.TryGetValue(languageCode, out table)) return table;

        table = new Dictionary<string, string>();
        string path = Path.Combine(Application.streamingAssetsPath, m_LocalizationFolder, languageCode + ".json");
        if (File.Exists(path))
        {
            JSONNode node = JSON.Parse(File.ReadAllText(path));
            if (node != null)
            {
                foreach (KeyValuePair<string, JSONNode> term in node)
                {
                    table[term.Key] = term.Value.Value;
                }
            }
        }
        else
        {
            Debug.LogWarning("Localization table not found: " + path);
        }

        m_Tables[languageCode] = table;
        return table;
    }
    #endregion
}
