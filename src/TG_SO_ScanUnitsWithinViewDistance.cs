/*
 * Scan action that stores, as TempTargetedUnit on a unit or building, the nearest opposing unit
 * within its view distance. The opposing side follows from the unit's tag or the building's
 * allegiance. Its TG_SO_UnitRuntimeSets is looked up in the serialized list by UnitAllegiance.
 * Neutral buildings and units with neither tag get null, which clears any unit saved by an earlier
 * scan.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ScanUnitsWithinViewDistance", menuName = "BehaviorTree/Unit/Action/ScanUnitsWithinViewDistance")]
public class TG_SO_ScanUnitsWithinViewDistance : TG_SO_ScanTargetWithinViewDistance
{
    /// <summary>
    /// Runtime sets to search; the first entry whose UnitAllegiance matches is used, so later
    /// entries with the same allegiance are ignored.
    /// </summary>
    [SerializeField]
    private List<TG_SO_UnitRuntimeSets> m_TargetRuntimeSetsList;

    protected override TG_ITargetable GetNearestTargetWithinViewDistance(TG_Unit unitController)
    {
        TG_SO_UnitRuntimeSets targetRuntimeSets = null;
        // Player units look for enemy units, and enemy units look for player units.
        if (unitController.CompareTag("PlayerUnit"))
        {
            targetRuntimeSets = GetRuntimeSetsByAllegiance(TG_Allegiance.ENEMY);
        }
        else if(unitController.CompareTag("EnemyUnit"))
        {
            targetRuntimeSets = GetRuntimeSetsByAllegiance(TG_Allegiance.PLAYER);
        }
        else
        {
            return null;
        }

        float unitViewDistance = unitController.GetViewDistance();
        // The final argument is passed to GetUnitsWithinRange as true. An untagged unit
        // returns null above and never reaches this call.
        List<TG_Unit> targetUnitList = targetRuntimeSets.GetUnitsWithinRange(unitController.GetPosition(), unitViewDistance, true);

        TG_Unit nearestUnit = null;
        if (targetUnitList.Count > 0)
        {
            // Straight-line distance decides the winner; only a strictly shorter distance replaces
            // the current best, so on ties the first unit in the returned list is kept.
            float nearestDistance = 9999f;
            foreach(TG_Unit eachUnit in targetUnitList)
            {
                float unitDistance = Vector3.Distance(unitController.GetPosition(), eachUnit.GetPosition());

                if(unitDistance < nearestDistance)
                {
                    nearestDistance = unitDistance;
                    nearestUnit = eachUnit;
                }
            }
        }

        return nearestUnit;
    }

    protected override TG_ITargetable GetNearestTargetWithinViewDistance(TG_Building buildingController)
    {
        TG_SO_UnitRuntimeSets targetRuntimeSets = null;
        // Player buildings target enemy units, and enemy buildings target player units.
        if(buildingController.CurrentAllegiance == TG_Allegiance.PLAYER)
        {
            targetRuntimeSets = GetRuntimeSetsByAllegiance(TG_Allegiance.ENEMY);
        }
        else if(buildingController.CurrentAllegiance == TG_Allegiance.ENEMY)
        {
            targetRuntimeSets = GetRuntimeSetsByAllegiance(TG_Allegiance.PLAYER);
        }
        else
        {
            // building with neutral allegiance will not attack any unit, so return null right away
            return null;
        }

        float viewDistance = buildingController.GetViewDistance();
        // Distances here are taken from the building's GetPosition, not from its collider bounds
        // as in the building range checks.
        List<TG_Unit> targetUnitList = targetRuntimeSets.GetUnitsWithinRange(buildingController.GetPosition(), viewDistance, true);

        TG_Unit nearestUnit = null;
        if (targetUnitList.Count > 0)
        {
            float nearestDistance = 9999f;
            foreach (TG_Unit eachUnit in targetUnitList)
            {
                float unitDistance = Vector3.Distance(buildingController.GetPosition(), eachUnit.GetPosition());

                if (unitDistance < nearestDistance)
                {
                    nearestDistance = unitDistance;
                    nearestUnit = eachUnit;
                }
            }
        }

        return nearestUnit;
    }

    protected override void SaveNearestTarget(TG_Unit unitController)
    {
        // Storing null when nothing is found overwrites the previous TempTargetedUnit, so a target
        // out of view does not survive the scan.
        unitController.TempTargetedUnit = (TG_Unit)GetNearestTargetWithinViewDistance(unitController);
    }

    protected override void SaveNearestTarget(TG_Building buildingController)
    {
        buildingController.TempTargetedUnit = (TG_Unit)GetNearestTargetWithinViewDistance(buildingController);
    }

    /// <summary>
    /// Linear search over m_TargetRuntimeSetsList that returns null when no set matches the
    /// allegiance.
    /// </summary>
    private TG_SO_UnitRuntimeSets GetRuntimeSetsByAllegiance(TG_Allegiance allegiance)
    {
        for (int sensingTargetIndex = 0; sensingTargetIndex < m_TargetRuntimeSetsList.Count; sensingTargetIndex++)
        {
            TG_SO_UnitRuntimeSets currentTargetRuntimeSets = m_TargetRuntimeSetsList[sensingTargetIndex];
            if (currentTargetRuntimeSets.UnitAllegiance == allegiance)
            {
                return currentTargetRuntimeSets;
            }
        }

        return null;
    }
}
