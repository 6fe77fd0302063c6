/*
 * Empty MonoBehaviour marked obsolete, with no fields or behavior of its own.
 */
using UnityEngine;

[System.Obsolete("Player no longer can select other building")]
public class TG_BuildingSelector : MonoBehaviour
{
}
