/*
 * Scan action that stores in a unit's TempTargetedBuilding the nearest building it may attack.
 * Candidates come from the player, enemy or neutral building runtime sets within view distance.
 * Which sets are used depends on the unit's tag and, for enemy units, on the village behavior game
 * parameter. Buildings too far above or below the unit are dropped, and the straight-line nearest
 * remaining building wins. Building controllers always receive null. The base class runs
 * SaveNearestTarget each update.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ScanBuildingWithinViewDistance", menuName = "BehaviorTree/Unit/Action/ScanBuildingWithinViewDistance")]
public class TG_SO_ScanBuildingWithinViewDistance : TG_SO_ScanTargetWithinViewDistance
{
    /// <summary>
    /// Largest vertical gap in world units allowed between building and unit. With the unit at y=0,
    /// a building at y=1.5 is removed and one at y=1.0 is kept.
    /// </summary>
    private const float MAX_HEIGHT_DIFF = 1.2f;

    [SerializeField]
    private TG_SO_RuntimeSetsDatabase m_RuntimeSetsDatabase;

    [SerializeField]
    private TG_SO_GameParameters m_GameParameter;

    protected override TG_ITargetable GetNearestTargetWithinViewDistance(TG_Unit unitController)
    {
        float unitViewDistance = unitController.GetViewDistance();

        List<TG_Building> targetBuildingList = new List<TG_Building>();

        // Player units consider enemy and neutral buildings; units with neither tag collect no
        // candidates and get null.
        if (unitController.CompareTag("PlayerUnit"))
        {
            // finding the target base on his opposed allegiance fraction
            List<TG_Building> playerOponnentBuildingList = GetBuildingsInRangeByAllegiance(unitController.GetPosition(), TG_Allegiance.ENEMY, unitViewDistance);
            List<TG_Building> neutralBuildingList = GetBuildingsInRangeByAllegiance(unitController.GetPosition(), TG_Allegiance.NEUTRAL, unitViewDistance);
            targetBuildingList.AddRange(playerOponnentBuildingList);
            targetBuildingList.AddRange(neutralBuildingList);
        }
        else if (unitController.CompareTag("EnemyUnit"))
        {
            // two type of behaviors
            // select target only from opposing building or from neutral building
            if (m_GameParameter.VILLAGE_BEHAVIOR_TYPE == TG_BuidingBehaviorType.DEFAULT)
            {
                List<TG_Building> enemyOponnentBuildingList = GetBuildingsInRangeByAllegiance(unitController.GetPosition(), TG_Allegiance.PLAYER, unitViewDistance);
                List<TG_Building> neutralBuildingList = GetBuildingsInRangeByAllegiance(unitController.GetPosition(), TG_Allegiance.NEUTRAL, unitViewDistance);
                targetBuildingList.AddRange(enemyOponnentBuildingList);
                targetBuildingList.AddRange(neutralBuildingList);
            }
            // select targets only from opposing building
            // can not attack his own building
            else if (m_GameParameter.VILLAGE_BEHAVIOR_TYPE == TG_BuidingBehaviorType.ENEMY_CANNOT_RECAPTURE)
            {
                List<TG_Building> enemyOponnentBuildingList = GetBuildingsInRangeByAllegiance(unitController.GetPosition(), TG_Allegiance.PLAYER, unitViewDistance);
                for (int buildingIndex = 0; buildingIndex < enemyOponnentBuildingList.Count; buildingIndex++)
                {
                    // Of the player buildings in range, only the player base is kept, so in this
                    // mode enemy units pass over other player-owned buildings.
                    if (enemyOponnentBuildingList[buildingIndex].BuildingType == TG_BuildingType.PLAYER_BASE)
                    {
                        targetBuildingList.Add(enemyOponnentBuildingList[buildingIndex]);
                    }
                }
            }
        }
        
        TG_Building nearestBuilding = null;
        if (targetBuildingList.Count > 0)
        {
            // remove the building that are height different from the unit
            for (int targetIndex = targetBuildingList.Count - 1; targetIndex >= 0; targetIndex--)
            {
                // The list is walked from the end so that RemoveAt does not shift entries that
                // have not been checked yet.
                if(Mathf.Abs(targetBuildingList[targetIndex].GetPosition().y - unitController.GetPosition().y) > MAX_HEIGHT_DIFF)
                {
                    targetBuildingList.RemoveAt(targetIndex);
                }
            }


            // Starting sentinel distance. Only a strictly smaller distance wins, so on a tie the
            // earlier building in the list is kept; for player units, that puts enemy buildings
            // ahead of neutral ones.
            float nearestDistance = 9999f;
            foreach (TG_Building eachBuilding in targetBuildingList)
            {
                float buildingDistance = Vector3.Distance(unitController.GetPosition(), eachBuilding.GetPosition());

                if (buildingDistance < nearestDistance)
                {
                    nearestDistance = buildingDistance;
                    nearestBuilding = eachBuilding;
                }
            }
        }

        return nearestBuilding;
    }

    /// <summary>
    /// Buildings do not pick building targets, so this returns null and the building overload of
    /// SaveNearestTarget clears its TempTargetedBuilding.
    /// </summary>
    protected override TG_ITargetable GetNearestTargetWithinViewDistance(TG_Building buildingController)
    {
        // building cannot have target since there is no building attacking other building
        return null;
    }

    protected override void SaveNearestTarget(TG_Unit unitController)
    {
        // The cast holds because the unit overload returns only a TG_Building or null; null
        // overwrites any earlier saved building.
        unitController.TempTargetedBuilding = (TG_Building)GetNearestTargetWithinViewDistance(unitController);
    }

    protected override void SaveNearestTarget(TG_Building buildingController)
    {
        buildingController.TempTargetedBuilding = (TG_Building)GetNearestTargetWithinViewDistance(buildingController);
    }

    /// <summary>
    /// Maps an allegiance to its building runtime set in the database and returns that set's
    /// buildings within range; an allegiance without a case returns the empty new list.
    /// </summary>
    private List<TG_Building> GetBuildingsInRangeByAllegiance(Vector3 unitPosition, TG_Allegiance allegiance, float viewDistance)
    {
        List<TG_Building> buildingList = new List<TG_Building>();

        switch (allegiance)
        {
            case TG_Allegiance.PLAYER:
                buildingList = m_RuntimeSetsDatabase.playerBuildingRuntimeSets.GetBuildingsWithinRange(unitPosition, viewDistance);
                break;
            case TG_Allegiance.ENEMY:
                buildingList = m_RuntimeSetsDatabase.enemyBuildingRuntimeSets.GetBuildingsWithinRange(unitPosition, viewDistance);
                break;
            case TG_Allegiance.NEUTRAL:
                buildingList = m_RuntimeSetsDatabase.neutralBuildingRuntimeSets.GetBuildingsWithinRange(unitPosition, viewDistance);
                break;
            default:
                break;
        }

        return buildingList;
    }
}
