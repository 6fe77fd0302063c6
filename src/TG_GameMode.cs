/*
 * Enum of the two game modes: adventure and arcade.
 */
using UnityEngine;

public class TG_GameMode
{
    public enum GameMode
    {
        ADVENTURE,
        ARCADE,
    }
}
