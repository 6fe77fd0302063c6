using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_UnitRuntimeSets", menuName = "RuntimeSets/Unit")]
public class TG_SO_UnitRuntimeSets : TG_SO_RuntimeSets<TG_Unit>
{
    [SerializeField]
    private TG_Allegiance m_UnitAllegiance;
    public TG_Allegiance UnitAllegiance
    {
        get { return m_UnitAllegiance; }
    }

    /// <summary>
    /// Returns null when the set is empty or every unit is inactive or dead. A tie keeps the unit
    /// met first, which is the higher index, because the loop runs backwards.
    /// </summary>
    public TG_Unit GetNearestUnit(Vector3 currentPos)
    {
        float smallestDistance = float.MaxValue;
        TG_Unit nearestUnit = null;
        // The backward walk means that of two units at the same distance, the one later in the
        // list wins.
        for (int i = m_EntityList.Count - 1; i >= 0; i--)
        {
            if (!m_EntityList[i].gameObject.activeInHierarchy || m_EntityList[i].IsDead)
            {
                continue;
            }
            Vector3 targetPos = m_EntityList[i].MyTransform.position;

            float distance = Vector3.Distance(currentPos, targetPos);
            if (distance < smallestDistance)
            {
                smallestDistance = distance;
                nearestUnit = m_EntityList[i];
            }
        }
        return nearestUnit;
    }

    /// <summary>
    /// Unlike the nearest and collision queries, this one does not skip inactive or dead units.
    /// Only the Targetable check filters, and it can be turned off.
    /// </summary>
    public List<TG_Unit> GetUnitsWithinRange(Vector3 currentPos, float range, bool checkIfTargetable = true)
    {
        List<TG_Unit> unitWithinRangeList = new List<TG_Unit>();
        for (int i = m_EntityList.Count - 1; i >= 0; i--)
        {
            Vector3 targetPos = m_EntityList[i].MyTransform.position;
            // Strict less-than, so a unit exactly at range is left out. A range of zero or less
            // always gives an empty list.
            if(Vector3.Distance(currentPos, targetPos) < range)
            {
                if (checkIfTargetable)
                {
                    if (m_EntityList[i].Targetable)
                    {
                        unitWithinRangeList.Add(m_EntityList[i]);
                    }
                }
                else
                {
                    unitWithinRangeList.Add(m_EntityList[i]);
                }
            }
        }
        return unitWithinRangeList;
    }

    /// <summary>
    /// This is a box test on the XZ plane only, and height is ignored. The two corners may be given
    /// in either order.
    /// </summary>
    public List<TG_Unit> GetUnitsWithinArea(Vector3 startPos, Vector3 endPos)
    {
        List<TG_Unit> unitInRangeList = new List<TG_Unit>();

        float minX;
        float minZ;
        float maxX;
        float maxZ;

        // Sorting the corners lets a drag from any direction work. For example, start (5, _, 2)
        // and end (1, _, 8) give x from 1 to 5 and z from 2 to 8.
        if (startPos.x < endPos.x)
        {
            minX = startPos.x;
            maxX = endPos.x;
        }
        else
        {
            minX = endPos.x;
            maxX = startPos.x;
        }
        if (startPos.z < endPos.z)
        {
            minZ = startPos.z;
            maxZ = endPos.z;
        }
        else
        {
            minZ = endPos.z;
            maxZ = startPos.z;
        }

        for (int i = 0; i < m_EntityList.Count; ++i)
        {
            // This reads transform rather than MyTransform, and it checks neither active state nor
            // death.
            Vector3 targetPos = m_EntityList[i].transform.position;
            // The bounds are exclusive. A unit on an edge is left out, and a box with no width or
            // depth matches nothing.
            if(targetPos.x > minX && targetPos.x < maxX && targetPos.z > minZ && targetPos.z < maxZ)
            {
                unitInRangeList.Add(m_EntityList[i]);
            }
        }
        return unitInRangeList;
    }

    #region Collision

    /// <summary>
    /// Retrieves the nearest collided unit within a circular area with a given radius.
    /// </summary>
    /// <param name="currentPos">Center position of the circular area.</param>
    /// <param name="colliderRadius">Radius of the circular area.</param>
    /// <returns>The nearest unit collided within the circular area, or null if no units are found.</returns>
    public TG_Unit GetNearestCollidedUnitByRadius(Vector3 currentPos, float colliderRadius)
    {
        // Distances after subtracting the radii are zero or negative, so a smaller value means a
        // deeper overlap. The unit picked is the most overlapped one, not simply the closest
        // centre.
        float smallestDistance = float.MaxValue;
        TG_Unit nearestUnit = null;
        // get collided units
        List<TG_Unit> collidedUnits = GetCollidedUnitsByRadius(currentPos, colliderRadius);
        for (int i = 0; i < collidedUnits.Count; i++)
        {
            Vector3 targetPos = collidedUnits[i].MyTransform.position;
            // get distance between two points
            float distance = Vector3.Distance(currentPos, targetPos);
            float combinedRadius = colliderRadius + collidedUnits[i].HitboxRadius;
            // find distance between two radius
            distance -= combinedRadius;
            // The first check always holds because of the filter in GetCollidedUnitsByRadius. It
            // only guards against that filter changing.
            if (distance <= 0 && distance < smallestDistance)
            {
                smallestDistance = distance;
                nearestUnit = collidedUnits[i];
            }
        }
        return nearestUnit;
    }

    /// <summary>
    /// Retrieves a list of collided units within a circular area with a given radius.
    /// </summary>
    /// <param name="currentPos">Center position of the circular area.</param>
    /// <param name="colliderRadius">Radius of the circular area.</param>
    /// <returns>List of collided units within the circular area.</returns>
    public List<TG_Unit> GetCollidedUnitsByRadius(Vector3 currentPos, float colliderRadius)
    {
        List<TG_Unit> unitList = new List<TG_Unit>();
        for (int i = m_EntityList.Count - 1; i >= 0; i--)
        {
            // ignore inactive or dead unit
            if (!m_EntityList[i].gameObject.activeInHierarchy || m_EntityList[i].IsDead)
            {
                continue;
            }
            Vector3 targetPos = m_EntityList[i].MyTransform.position;
            float distance = Vector3.Distance(currentPos, targetPos);

            // Circles touch when the centre distance is no more than the sum of the radii. For
            // example, a distance of 3 with radii 1 and 2 gives 0, which counts as a hit.
            float combinedRadius = colliderRadius + m_EntityList[i].HitboxRadius;
            // find distance between two radius
            distance -= combinedRadius;
            if (distance <= 0)
            {
                unitList.Add(m_EntityList[i]);
            }
        }
        return unitList;
    }
    #endregion
}
