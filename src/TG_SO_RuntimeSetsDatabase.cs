/*
 * Gathers the unit and building runtime sets into one asset, split by player, enemy and, for
 * buildings, neutral side.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "RuntimeSetsDatabase", menuName = "RuntimeSets/Database")]
public class TG_SO_RuntimeSetsDatabase : ScriptableObject
{
    public TG_SO_UnitRuntimeSets playerUnitRuntimeSets;
    public TG_SO_UnitRuntimeSets enemyUnitRuntimeSets;

    public TG_SO_BuildingRuntimeSets playerBuildingRuntimeSets;
    public TG_SO_BuildingRuntimeSets enemyBuildingRuntimeSets;
    public TG_SO_BuildingRuntimeSets neutralBuildingRuntimeSets;
}
