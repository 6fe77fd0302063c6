// The host's LevelEditorScene scene builders and the prefabs they instantiate.
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    static void RegisterLevelEditor()
    {
    }
}
