// The host's TG_EventEditor and TG_EndExpoScene scene builders and the prefabs they instantiate.
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    static void RegisterEventEditor()
    {
    }
}
