/*
 * Fixed table of supported languages with name and code lookups. The static constructor fills the
 * list with six entries before any static member is used. Each lookup walks the list in order,
 * compares exactly and case-sensitively, returns the first match and returns null when none
 * matches.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_Languages
{
    [System.Serializable]
    public class LanguageGroup{
        public string _LangName;
        public string _LangCode;
        
        public LanguageGroup(string langName, string langCode){
            _LangName = langName;
            _LangCode = langCode;
        }
    }

    public static List<LanguageGroup> availableLanguages;
    
    static TG_Languages()
    {
        // The local list shadows the static field and is assigned to it afterwards.
        var availableLanguages = new List<LanguageGroup>(){
            new LanguageGroup("English", "en"),
            new LanguageGroup("Chinese", "zh"),
            new LanguageGroup("German", "de"),
            new LanguageGroup("French", "fr"),
            new LanguageGroup("Spanish", "es"),
            new LanguageGroup("Russian", "ru")
        };
        TG_Languages.availableLanguages = availableLanguages;
    }
    
    public static LanguageGroup GetLanguageGroup(string language){
        foreach(LanguageGroup langGroup in availableLanguages){
            if(langGroup._LangName == language){
                return langGroup;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a code to a name, e.g. "fr" gives "French".
    /// </summary>
    public static string GetLanguageName(string languageCode)
    {
        foreach (LanguageGroup langGroup in availableLanguages)
        {
            if (langGroup._LangCode == languageCode)
            {
                return langGroup._LangName;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a name to a code, e.g. "German" gives "de" while "german" gives null.
    /// </summary>
    public static string GetLanguageCode(string languageName)
    {
        foreach (LanguageGroup langGroup in availableLanguages)
        {
            if (langGroup._LangName == languageName)
            {
                return langGroup._LangCode;
            }
        }
        return null;
    }
}
