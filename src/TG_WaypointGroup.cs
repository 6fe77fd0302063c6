/*
 * Describes one route from a start target to an end target, with the waypoints between them, a
 * direction marker and the drawn line. The two colour methods set each waypoint, and every mesh
 * under the marker, to green for the selected route or white otherwise, through the "_Color"
 * property.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_WaypointGroup
{
    public TG_ITargetable startPoint;
    public TG_ITargetable endPoint;
    public GameObject directionMarker;
    public List<TG_Waypoint> waypointList = new List<TG_Waypoint>();
    public LineRenderer waypointLine;

    [SerializeField] int m_HashCode;

    public TG_WaypointGroup()
    {
        // Records the object's hash code at construction in a serialized field.
        m_HashCode = GetHashCode();
    }

    public void SetAsTargetWaypoint()
    {
        foreach (var waypoint in waypointList)
        {
            // Reading .material gives each renderer its own material instance, so only this
            // waypoint changes colour.
            waypoint.GetComponent<MeshRenderer>().material.SetColor("_Color", Color.green);
        }

        var meshRendererMarkerList = directionMarker.GetComponentsInChildren<MeshRenderer>();
        foreach (var meshRenderer in meshRendererMarkerList)
        {
            meshRenderer.material.SetColor("_Color", Color.green);
        }
    }
    public void UnsetAsTargetWaypoint()
    {
        foreach (var waypoint in waypointList)
        {
            waypoint.GetComponent<MeshRenderer>().material.SetColor("_Color", Color.white);
        }

        var meshRendererMarkerList = directionMarker.GetComponentsInChildren<MeshRenderer>();
        foreach (var meshRenderer in meshRendererMarkerList)
        {
            meshRenderer.material.SetColor("_Color", Color.white);
        }
    }
}
