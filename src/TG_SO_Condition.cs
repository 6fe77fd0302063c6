/*
 * Abstract yes-or-no check run against a state controller by subclasses.
 */
using Rensarex.FFT;
using UnityEngine;

public abstract class TG_SO_Condition : ScriptableObject
{
    public abstract bool IsConditionMeet(TG_StateController controller);
}
