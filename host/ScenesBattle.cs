// The host's TG_BattleScene scene builders and the prefabs they instantiate.
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    static void RegisterBattle()
    {
    }
}
