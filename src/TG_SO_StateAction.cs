/*
 * Abstract action: StartAction runs when a state starts, UpdateAction on each state update.
 */
using Rensarex.FFT;
using UnityEngine;

public abstract class TG_SO_StateAction : ScriptableObject
{
    public abstract void StartAction(TG_StateController controller);
    public abstract void UpdateAction(TG_StateController controller);
}
