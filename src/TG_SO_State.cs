using Rensarex.FFT;
using UnityEngine;

/// <summary>
/// Scriptable Object. Doesn't derive from MonoBehaviour
/// </summary>
public abstract class TG_SO_State : ScriptableObject
{
    /// <summary>
    /// Called when a controller enters the state and on each update while it stays there.
    /// </summary>
    public abstract void StartState(TG_StateController controller);
    public abstract void UpdateState(TG_StateController controller);
}
