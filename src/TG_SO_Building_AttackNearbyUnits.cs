/*
 * Subclass of TG_SO_BuildingBehavior whose Start and Update are both empty.
 */
using Rensarex.FFT;
using UnityEngine;

public class TG_SO_Building_AttackNearbyUnits : TG_SO_BuildingBehavior
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
