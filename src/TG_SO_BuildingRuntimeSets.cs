/*
 * Holds the live set of building components and answers spatial and filter queries over it. The
 * type and allegiance filters build new lists, and the count and nearest-by-allegiance queries are
 * built on top of them. The two collision queries skip inactive buildings. They treat a building
 * as touched when the source's distance to its transform position, minus the radius plus the span
 * from the collider's closest bounds point to the building's GetPosition, is at most zero. The
 * range queries measure from the closest point on each collider's bounds instead of from the
 * building's position.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_BuildingRuntimeSets", menuName = "RuntimeSets/Building")]
public class TG_SO_BuildingRuntimeSets : TG_SO_RuntimeSets<TG_Building>
{
    public List<TG_Building> GetBuildingsByType(TG_BuildingType buildingType)
    {
        List<TG_Building> result = new List<TG_Building>();
        // Walks the list from the end, so the returned list holds matches in reverse registration
        // order.
        for (int i = m_EntityList.Count - 1; i >= 0; i--)
        {
            TG_Building building = m_EntityList[i];
            if (building.BuildingType == buildingType)
            {
                result.Add(building);
            }
        }
        return result;
    }

    public TG_Building GetNearestCollidedBuildingByRadius(Vector3 currentPos, float colliderRadius)
    {
        float shortestDistance = float.MaxValue;
        TG_Building nearestBuilding = null;

        for (int i = 0; i < m_EntityList.Count; i++)
        {
            if (m_EntityList[i].gameObject.activeInHierarchy == true)
            {
                Vector3 buildingPos = m_EntityList[i].MyTransform.position;

                float distanceFromSource = Vector3.Distance(currentPos, buildingPos);

                // Get the nearest building's collider bounds from source
                Vector3 pointOnNearestCollider = m_EntityList[i].BuildingCollider.ClosestPointOnBounds(currentPos);
                // Effective reach is the caller's radius plus how far the collider's bounds point
                // facing the source lies from the building's GetPosition; e.g. a building 5 away,
                // a bounds point 3 from its position and a radius of 2 give 5 - (2 + 3) = 0, which
                // counts as collided.
                float colliderDistanceFromSource = colliderRadius + Vector3.Distance(pointOnNearestCollider, m_EntityList[i].GetPosition());

                distanceFromSource -= colliderDistanceFromSource;

                // Values at or below zero are overlaps, and keeping the smallest picks the
                // building with the deepest overlap rather than merely the closest; null is
                // returned when none overlap.
                if (distanceFromSource <= 0 && distanceFromSource < shortestDistance)
                {
                    // Detection Range Check
                    shortestDistance = distanceFromSource;
                    nearestBuilding = m_EntityList[i];
                }
            }
        }

        return nearestBuilding;
    }

    public List<TG_Building> GetCollidedBuildingByRadius(Vector3 currentPos, float colliderRadius)
    {
        List<TG_Building> result = new List<TG_Building>();

        for (int i = 0; i < m_EntityList.Count; i++)
        {
            if (m_EntityList[i].gameObject.activeInHierarchy == true)
            {
                Vector3 buildingPos = m_EntityList[i].MyTransform.position;

                float distanceFromSource = Vector3.Distance(currentPos, buildingPos);

                // This building's collider bounds from source
                Vector3 pointOnNearestCollider = m_EntityList[i].BuildingCollider.ClosestPointOnBounds(currentPos);
                float colliderDistanceFromSource = colliderRadius + Vector3.Distance(pointOnNearestCollider, m_EntityList[i].GetPosition());

                distanceFromSource -= colliderDistanceFromSource;

                // Same test as the nearest-collision query, but every overlapping active building
                // is kept, in list order.
                if (distanceFromSource <= 0)
                {
                    // Detection Range Check
                    result.Add(m_EntityList[i]);
                }
            }
        }

        return result;
    }

    public List<TG_Building> GetBuildingsByAllegiance(TG_Allegiance allegiance)
    {
        List<TG_Building> result = new List<TG_Building>();
        for (int i = 0; i < m_EntityList.Count; i++)
        {
            TG_Building building = m_EntityList[i];
            if (building.CurrentAllegiance == allegiance)
            {
                result.Add(building);
            }
        }
        return result;
    }

    public int GetBuildingCountByType(TG_BuildingType buildingType)
    {
        // Builds the full filtered list just to count it.
        return GetBuildingsByType(buildingType).Count;
    }

    public TG_Building GetNearestBuildingByAlliances(TG_Allegiance[] allegiances, Vector3 currentPos)
    {
        float shortestDistance = float.MaxValue;
        
        List<TG_Building> buildings = new List<TG_Building>();
        // A building appears once per matching entry in the array, so repeated allegiances only
        // add duplicates and do not change which building is nearest.
        foreach (TG_Allegiance allegiance in allegiances)
        {
            List<TG_Building> tempBuildings = GetBuildingsByAllegiance(allegiance);
            buildings.AddRange(tempBuildings);
        }

        TG_Building nearestBuilding = null;

        for (int i = 0; i < buildings.Count; i++)
        {
            Vector3 unitPos = buildings[i].MyTransform.position;

            // Detection Range Check
            float distance = Vector3.Distance(currentPos, unitPos);
            // Strict comparison keeps the first of equally distant buildings; an empty or
            // unmatched allegiance array returns null.
            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                nearestBuilding = buildings[i];
            }
        }

        return nearestBuilding;
    }

    public List<TG_Building> GetBuildingsWithinRangeByAlliance(TG_Allegiance allegiance, Vector3 currentPos, float range)
    {
        List<TG_Building> allianceBuilding = GetBuildingsByAllegiance(allegiance);
        List<TG_Building> result = new List<TG_Building>();

        for (int i = 0; i < allianceBuilding.Count; i++)
        {
            Vector3 unitPos = allianceBuilding[i].MyTransform.position;

            // Detection Range Check
            Vector3 buildingCenter = allianceBuilding[i].BuildingCollider.ClosestPointOnBounds(currentPos);
            float distance = Vector3.Distance(currentPos, buildingCenter);

            if (distance < range)
            {
                result.Add(allianceBuilding[i]);
            }
        }

        return result;
    }

    public List<TG_Building> GetBuildingsWithinRange(Vector3 currentPos, float range)
    {
        List<TG_Building> result = new List<TG_Building>();

        for (int i = 0; i < m_EntityList.Count; i++)
        {
            Vector3 unitPos = m_EntityList[i].MyTransform.position;

            // Detection Range Check
            Vector3 buildingCenter = m_EntityList[i].BuildingCollider.ClosestPointOnBounds(currentPos);
            float distance = Vector3.Distance(currentPos, buildingCenter);

            // The range is exclusive, so a range of zero returns an empty list.
            if (distance < range)
            {
                result.Add(m_EntityList[i]);
            }
        }

        return result;
    }
}
