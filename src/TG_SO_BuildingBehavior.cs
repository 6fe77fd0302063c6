/*
 * Empty ScriptableObject base whose Start and Update methods have no body.
 */
using Rensarex.FFT;
using UnityEngine;

public class TG_SO_BuildingBehavior : ScriptableObject
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
