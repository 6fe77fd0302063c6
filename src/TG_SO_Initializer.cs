using UnityEngine;

/// <summary>
/// Start-up values applied once by TG_Initialize before the splash scene.
/// </summary>
[CreateAssetMenu(fileName = "TG_SO_Initializer", menuName = "TG_ScriptableObject/Initializer")]
public class TG_SO_Initializer : ScriptableObject
{
    [Header("Frame Rate")]
    public int targetFrameRatePC = 60;
}
