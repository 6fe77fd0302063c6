using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Text lookup and scenario loading for TG_JSONManager.
/// Dialog files (json/dialogs) hold every shown text of events and scenarios:
/// { "data": { "&lt;type&gt;": { "&lt;key&gt;": { "en": "...", "de": "..." } } } }.
/// Scenario files (json/scenario) hold scenarios by id:
/// { "data": { "&lt;scenario id&gt;": { "title": {...}, "desc": {...}, "sector_data": [...] } } }.
/// </summary>
public partial class TG_JSONManager
{
    /// <summary>
    /// Returns one entry per language for the text under type and key, taken from the loaded dialog
    /// files (a later file wins for the same language). A text node with no type is looked up
    /// directly under data. An unknown key gives an empty list, so the text shows empty. The event
    /// editor loads events without InitScenario, so the dialog files are read here if none is loaded.
    /// </summary>
    public List<TG_TextContent.ContentText> GetAllTextContent(JSONNode key, JSONNode type)
    {
        List<TG_TextContent.ContentText> result = new List<TG_TextContent.ContentText>();
        if (dialogJsonNodeList.Count == 0)
            foreach (FileInfo file in new DirectoryInfo(Path.Combine(Application.streamingAssetsPath, json_DialogPath)).GetFiles("*.json"))
                dialogJsonNodeList.Add(JSON.Parse(File.ReadAllText(file.FullName)));
        string keyString = key;
        string typeString = type;
        if (string.IsNullOrEmpty(keyString)) return result;

        JSONNode textNode = null;
        foreach (JSONNode dialogJSON in dialogJsonNodeList)
        {
            JSONNode found = string.IsNullOrEmpty(typeString) ? dialogJSON[dataTag][keyString] : dialogJSON[dataTag][typeString][keyString];
            if (found != null)
            {
                textNode = found;
            }
        }

        if (textNode == null)
        {
            Debug.Log("TEXT KEY " + keyString + " OF TYPE " + typeString + " DOES NOT EXIST!");
            return result;
        }

        foreach (KeyValuePair<string, JSONNode> languageText in textNode)
        {
            result.Add(new TG_TextContent.ContentText(languageText.Key, languageText.Value));
        }
        return result;
    }

    /// <summary>
    /// Adds every scenario of one file's data object to the database. An id already loaded by an
    /// earlier file is skipped.
    /// </summary>
    public void LoadScenario(JSONNode scenarioNode)
    {
        if (scenarioNode == null) return;

        foreach (KeyValuePair<string, JSONNode> scenario in scenarioNode)
        {
            if (loadedScenarioIDList.Contains(scenario.Key))
            {
                Debug.Log("SCENARIO " + scenario.Key + " IS ALREADY LOADED!");
                continue;
            }

            loadedScenarioIDList.Add(scenario.Key);
            scenarioDatabase.AddNewScenario(LoadScenarioNode(scenario.Key, scenario.Value));
        }
    }
}
