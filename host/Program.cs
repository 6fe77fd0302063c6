// The start: plays Unity's part. Loads TG_InitScene (or the first scene --scene names), runs frames until the game
// has booted to the main menu by its own code, then reads player commands from standard input, one a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>A fresh engine with every scene and prefab builder registered, booted from TG_InitScene, or
    /// from the first scene given (as Unity plays a scene that nothing loads: without TG_InitScene before it).</summary>
    public static void Boot(string firstScene = null, float maxSeconds = 60f)
    {
        EngineLoop.Reset();
        AssetStore.Clear();
        Scenes.RegisterAll();
        SceneManager.LoadNow(firstScene ?? TG_SceneNames.INITSCENE);
        float waited = 0f;
        while (firstScene == null && SceneManager.GetActiveScene().name != TG_SceneNames.MAINMENU && waited < maxSeconds)
        {
            EngineLoop.Run(0.5f);
            waited += 0.5f;
        }
        EngineLoop.Run(3f);
    }

    public static int Main(string[] args)
    {
        // A scene that nothing in the game loads (the level editor, the expo end screen) is opened by name.
        string scene = args.Length > 1 && args[0] == "--scene" ? args[1] : null;
        Debug.WriteToConsole = false;
        bool quit = false;
        Application.quitting += () => quit = true;
        Boot(scene);
        Console.Write(Player.Screen());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            bool goOn;
            try { goOn = Player.Execute(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); goOn = true; }
            if (!goOn) break;
            Console.Write(Player.Screen());
        }
        return 0;
    }
}
