/*
 * Declares card and building type enums; ALL and NONE are zero, so they are the defaults.
 */
using System;
using Pathfinding;
using Sirenix.OdinInspector;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public enum TG_CardType
{
    ALL,
    SQUAD,
    SPELL,
    UTILITY
}

public enum TG_BuildingType
{
    NONE,
    PLAYER_BASE,
    ENEMY_BASE,
    VILLAGE
}
