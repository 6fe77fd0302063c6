/*
 * Names scripting define symbols. Symbols lists five fixed names, and each of the four named
 * constants pairs with one of the four bool flags below. The flags are only stored data; nothing
 * in this class applies them.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ScriptingSymbolManager", menuName = "Utility/ScriptingSymbolManager")]
public class TG_SO_ScriptingSymbolManager : ScriptableObject
{
    public static readonly string[] Symbols = new string[] { "UNITY_POST_PROCESSING_STACK_V2", "AMPLIFY_SHADER_EDITOR", "SCPE", "ODIN_INSPECTOR", "TextMeshPro" };

    public static readonly string DEBUG_MODE_SYMBOL = "DEBUG_MODE";
    public static readonly string BETA_TESTING_SYMBOL = "BETA_TESTING";
    public static readonly string EXPO_BUILD_SYMBOL = "EXPO_BUILD";
    public static readonly string DISABLE_STEAMWORKS = "DISABLESTEAMWORKS";

    public bool debugMode;
    public bool betaTesting;
    public bool expoBuild;
    public bool disableSteam;
}
