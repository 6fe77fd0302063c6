/*
 * Holds a signpost's outgoing waypoint groups, split by unit tag into player and enemy lists. Init
 * selects the player group at the stored index, and ChangeCurrentWaypoint moves through the player
 * groups in order, wrapping from the last back to the first. Selecting a group colours it green,
 * resets the other player groups to white and turns the signpost object toward the group's
 * direction marker. Enemy groups are handed out at random instead.
 */
using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

public class TG_WaypointController : MonoBehaviour
{
    [SerializeField] int currentWaypointIndex = 0;
    public TG_WaypointGroup currentWaypointGroup;
    public GameObject signpostObject;
    public List<TG_WaypointGroup> playerDirectionWaypointList = new List<TG_WaypointGroup>();
    public List<TG_WaypointGroup> enemyDirectionWaypointList = new List<TG_WaypointGroup>();

    public void Init()
    {
        // With no player groups, currentWaypointGroup stays unset.
        if (playerDirectionWaypointList.Count > 0)
        {
            SetCurrentWaypoint(playerDirectionWaypointList[currentWaypointIndex]);
        }
    }

    public void ChangeCurrentWaypoint()
    {
        // A lane switch is counted only when the analytics singleton exists.
        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.laneSwitch_Count += 1;
        }

        //change current waypoint index
        currentWaypointIndex++;
        // Example: with 3 groups, index 2 goes to 3 and wraps back to 0.
        if (currentWaypointIndex >= playerDirectionWaypointList.Count)
        {
            currentWaypointIndex = 0;
        }

        SetCurrentWaypoint(playerDirectionWaypointList[currentWaypointIndex]);
    }

    public void SetCurrentWaypoint(TG_WaypointGroup targetWaypointGroup)
    {
        currentWaypointGroup = targetWaypointGroup;

        //set waypoints color 
        targetWaypointGroup.SetAsTargetWaypoint();

        //unset other waypoints color
        foreach (var waypointGroup in playerDirectionWaypointList)
        {
            if (waypointGroup != targetWaypointGroup)
            {
                waypointGroup.UnsetAsTargetWaypoint();
            }
        }

        //adjust signpost direction
        var directionMarkerPos = targetWaypointGroup.directionMarker.transform.localPosition;
        // The marker's local position selects one of four yaw angles: −x gives 270, −z gives 180,
        // +x gives 90 and +z gives 0. A marker that lies off both axes, or at the origin, leaves
        // the rotation unchanged. Only the y angle is replaced.
        if (directionMarkerPos.x < 0 && directionMarkerPos.z == 0)
        {
            var euler = signpostObject.transform.rotation.eulerAngles;
            euler.y = 270;
            signpostObject.transform.rotation = Quaternion.Euler(euler);
        }
        else if (directionMarkerPos.x == 0 && directionMarkerPos.z < 0)
        {
            var euler = signpostObject.transform.rotation.eulerAngles;
            euler.y = 180;
            signpostObject.transform.rotation = Quaternion.Euler(euler);
        }
        else if (directionMarkerPos.x > 0 && directionMarkerPos.z == 0)
        {
            var euler = signpostObject.transform.rotation.eulerAngles;
            euler.y = 90;
            signpostObject.transform.rotation = Quaternion.Euler(euler);
        }
        else if (directionMarkerPos.x == 0 && directionMarkerPos.z > 0)
        {
            var euler = signpostObject.transform.rotation.eulerAngles;
            euler.y = 0;
            signpostObject.transform.rotation = Quaternion.Euler(euler);
        }
    }

    public void AddWaypointGroup(string tag, TG_WaypointGroup waypointGroup)
    {
        // Groups with any other tag are not stored.
        if (tag == "PlayerUnit")
        {
            playerDirectionWaypointList.Add(waypointGroup);
        }

        if (tag == "EnemyUnit")
        {
            enemyDirectionWaypointList.Add(waypointGroup);
        }
    }

    public TG_WaypointGroup GetRandomEnemyWaypointGroup()
    {
        // The integer form of Random.Range excludes the maximum, so the index falls in [0, Count).
        // An empty list gives 0, and the count check then returns null.
        int randomIndex = Random.Range(0, enemyDirectionWaypointList.Count);
        if (enemyDirectionWaypointList.Count > randomIndex)
        {
            return enemyDirectionWaypointList[randomIndex];
        }
        return null;
    }
}
