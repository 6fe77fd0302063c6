/// <summary>
/// Holds the scene name strings passed to scene loading and compared against the active scene, so a
/// renamed scene needs only its entry changed here.
/// </summary>
public class TG_SceneNames
{
    public static readonly string MAINMENU = "TG_MainMenu";
    public static readonly string LEVELEDITOR = "LevelEditorScene";
    public static readonly string WORLDMAP = "TG_WorldMap";
    public static readonly string BATTLESCENE = "TG_BattleScene";
    public static readonly string GAMEOVER = "TG_GameOver";
    public static readonly string EVENTEDITOR = "TG_EventEditor";
    public static readonly string ENDEXPOSCENE = "TG_EndExpoScene";
    public static readonly string SPLASHSCENE = "TG_SplashScene";
    public static readonly string INITSCENE = "TG_InitScene";
}
