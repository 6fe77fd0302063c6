/*
 * Runtime set of signposts with lookups for the one nearest a position and the one at a given grid
 * index sequence.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[CreateAssetMenu(fileName = "TG_SO_SignpostRuntimeSets", menuName = "RuntimeSets/Signpost")]
public class TG_SO_SignpostRuntimeSets : TG_SO_RuntimeSets<TG_Signpost>
{
    /// <summary>
    /// Returns a copy, so callers can change it without touching the set.
    /// </summary>
    public List<TG_Signpost> GetSignpostList()
    {
        List<TG_Signpost> result = new List<TG_Signpost>();
        for (int i = 0; i < m_EntityList.Count; i++)
        {
            TG_Signpost signpost = m_EntityList[i];

            result.Add(signpost);
        }
        return result;
    }

    public TG_Signpost GetNearestSignpost(Vector3 currentPos)
    {
        float shortestDistance = float.MaxValue;

        List<TG_Signpost> signposts = GetSignpostList();

        TG_Signpost nearestSignpost = null;

        for (int i = 0; i < signposts.Count; i++)
        {
            Vector3 unitPos = signposts[i].transform.position;

            // Detection Range Check
            float distance = Vector3.Distance(currentPos, unitPos);
            // Strict comparison keeps the first of equally near signposts; an empty set returns
            // null.
            if (distance < shortestDistance)
            {
                shortestDistance = distance;
                nearestSignpost = signposts[i];
            }
        }

        return nearestSignpost;
    }

    public TG_Signpost GetSignpostWithGridIndex(int[] gridIndexes)
    {
        // A null index array is logged and treated as no match.
        if(gridIndexes == null)
        {
            Debug.Log("gridIndexes == null");
            return null;
        }
        List<TG_Signpost> signposts = GetSignpostList();

        for (int i = 0; i < signposts.Count; i++)
        {
            TG_Signpost signpost = signposts[i];

            // SequenceEqual compares element by element in order, so {2, 3} matches only {2, 3},
            // not {3, 2} or {2, 3, 0}.
            if (signpost.signpostGridIndexes.SequenceEqual(gridIndexes))
            {
                return signpost;
            }
        }

        return null;
    }
}
