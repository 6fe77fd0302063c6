/*
 * Binds the generic world-object UI manager to TG_Unit and TG_SO_UnitRuntimeSets.
 */
using UnityEngine;

public class TG_UnitUIManager : TG_WorldObjectUIManager<TG_Unit, TG_SO_UnitRuntimeSets>
{
}
