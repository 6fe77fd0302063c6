/*
 * A clickable map marker that calls ChangeCurrentWaypoint on its waypoint controller when clicked,
 * then stays locked until the callback it gave its world UI runs. AddDirection builds a route at
 * map setup. It spawns waypoints at grid midpoints and places an arrow marker over the first
 * waypoint, turned toward it. It registers the group on this signpost for player units and, when
 * the end point is another signpost, on that one for enemy units. LateUpdate keeps the bound UI on
 * the signpost, and DisabledSignpost hides it and stops control.
 */
using System;
using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using Sirenix.OdinInspector;

public class TG_Signpost : MonoBehaviour, TG_ITargetable, TG_IHaveWorldObjectUI
{
    [Header("Waypoints")]
    public TG_WaypointController waypointController;
    [SerializeField] GameObject waypointPrefabs;
    [SerializeField] GameObject waypointDirectionMarkerPrefabs;

    [Header("Grid Index")]
    [ReadOnly] public int[] signpostGridIndexes;

    [Header("Visual")]
    [SerializeField] private Renderer signpostRenderer;

    [Header("Collider")]
    [SerializeField] private Collider signpostCollider;

    [Header("Settings"), SerializeField] private TG_SO_GameParameters m_GameParameter;
    
    [Header("UI")]
    [SerializeField, ReadOnly] private TG_SignpostUI m_SignpostUI;
    
    [Header("Others")]
    public Action _onClickAction;
    
    [Header("Debug Variable")]
    public int signpostNumber = -1;
    public TextMeshPro textMesh;
    /// <summary>
    /// Cleared by each accepted click and by DisabledSignpost. Only the callback given to the UI in
    /// SetWorldUI sets it back.
    /// </summary>
    private bool m_CanBeControlled = true;

    public void SetSignpostNumber(int number)
    {
        signpostNumber = number;
        textMesh.text = number.ToString();
    }

    /// <summary>
    /// Dropping the UI reference stops LateUpdate from moving it and makes HaveWorldUI false until
    /// SetWorldUI runs again.
    /// </summary>
    private void OnDisable()
    {
        m_SignpostUI = null;
    }

    private void LateUpdate()
    {
        if (m_SignpostUI)
        {
            m_SignpostUI.UpdatePosition(transform.position);
        }
    }

    /// <summary>
    /// Unity sends this only through the collider, so DisabledSignpost turning the collider off
    /// ends clicks entirely.
    /// </summary>
    private void OnMouseDown()
    {
        //Prevent the interaction when player Raycast touch a UI instead of 3d gameobject
        bool isPointerOverUIGameObject = EventSystem.current.IsPointerOverGameObject();

        if (m_CanBeControlled && !isPointerOverUIGameObject)
        {
            waypointController.ChangeCurrentWaypoint();
            //Cannot be controlled again after signpost changed its direction
            m_CanBeControlled = false;
            m_SignpostUI.ShowTimer();

            _onClickAction?.Invoke();
        }
    }

    public void Init(Action onClickAction)
    {
        this._onClickAction = onClickAction;
    }

    public void InitWaypointController()
    {
        waypointController.Init();
    }

    //This is to set directions in a signpost. It has first direction as default direction and additional directions according to their waypoints
    public void AddDirection(List<TG_DirectionData.TG_WaypointData> waypointDataList, TG_ITargetable waypointEndpoint, Transform directionGroupTransform, TG_MapData mapData)
    {
        // Builds one route from the waypoint list, in list order, with waypoint indexes starting
        // at 0.
        List<TG_GridData> gridDataList = mapData.GridDataList;
        List<Vector3> vertices = mapData.Vertices;
        int mapWidthX = mapData.MapWidthX;
        
        int gridSize = mapData.GridSize;

        TG_WaypointGroup waypointGroup = new TG_WaypointGroup();

        //Spawn waypoints
        for (int i = 0; i < waypointDataList.Count; i++)
        {
            TG_DirectionData.TG_WaypointData waypointData = waypointDataList[i];
            GameObject waypoint = Instantiate(waypointPrefabs, directionGroupTransform);
            waypoint.name = "Waypoint_" + i;

            // Each waypoint sits at the midpoint of its grid cells, at the highest of their
            // heights.
            Vector3 waypointPos = TG_GridHelper.GetMidPosBetweenGrids(gridDataList, vertices, mapWidthX, gridSize, waypointData.m_GridIndexes, TG_GridHelper.TG_HeightType.HIGHEST);
            waypoint.transform.position = waypointPos;

            TG_Waypoint tg_Waypoint = waypoint.GetComponent<TG_Waypoint>();
            tg_Waypoint.waypointIndex = i;

            waypointGroup.waypointList.Add(tg_Waypoint);
        }

        //Spawn direction marker
        GameObject directionMarker = Instantiate(waypointDirectionMarkerPrefabs, transform);
        // The marker is placed over the first waypoint, so the list needs at least one entry, and
        // then raised 4 units.
        directionMarker.transform.position = waypointGroup.waypointList[0].GetPosition();
        directionMarker.transform.position = new Vector3(directionMarker.transform.position.x, directionMarker.transform.position.y + 4, directionMarker.transform.position.z);
        waypointGroup.directionMarker = directionMarker;

        Vector3 directionMarkerLocalPosition = waypointGroup.directionMarker.transform.localPosition;

        // Only axis-aligned offsets turn the marker, since the checks compare with exact zero. A
        // first waypoint at local x<0, z=0 gives 270°, z<0 gives 180°, x>0 gives 90° and z>0 gives
        // none. A diagonal offset keeps the prefab's rotation.
        if (directionMarkerLocalPosition.x < 0 && directionMarkerLocalPosition.z == 0)
        {
            waypointGroup.directionMarker.transform.Rotate(0, 270, 0);
        }
        else if (directionMarkerLocalPosition.x == 0 && directionMarkerLocalPosition.z < 0)
        {
            waypointGroup.directionMarker.transform.Rotate(0, 180, 0);
        }
        else if (directionMarkerLocalPosition.x > 0 && directionMarkerLocalPosition.z == 0)
        {
            waypointGroup.directionMarker.transform.Rotate(0, 90, 0);
        }
        else if (directionMarkerLocalPosition.x == 0 && directionMarkerLocalPosition.z > 0)
        {
            waypointGroup.directionMarker.transform.Rotate(0, 0, 0);
        }

        waypointGroup.startPoint = this;
        // The same group object is stored under "PlayerUnit" here and, below, under "EnemyUnit" on
        // the end signpost; startPoint and endPoint are set on that one object.
        waypointController.AddWaypointGroup("PlayerUnit", waypointGroup);


        if (waypointEndpoint != null)
        {
            waypointGroup.endPoint = waypointEndpoint;

            // An exact type check, so only a TG_Signpost end point, not a subclass, gets the
            // reverse registration; other end points are only recorded.
            if (waypointEndpoint.GetType() == typeof(TG_Signpost))
            {
                ((TG_Signpost)waypointEndpoint).waypointController.AddWaypointGroup("EnemyUnit", waypointGroup);
            }
        }
    }

    public void DisabledSignpost()
    {
        signpostRenderer.enabled = false;
        signpostCollider.enabled = false;

        if (m_SignpostUI)
        {
            m_SignpostUI.Hide();
        }

        m_CanBeControlled = false;
    }

    public Transform GetTransform()
    {
        return transform;
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public float GetHitboxHeight()
    {
        // Height of the collider's world-space bounds.
        return signpostCollider.bounds.size.y;
    }

    /// <summary>
    /// Signposts report as never disabled, whatever the attacker's allegiance.
    /// </summary>
    public bool IsDisabled(TG_Allegiance attackerAllegiance)
    {
        return false;
    }

    public void SetWorldUI(TG_WorldObjectUI signpostUI)
    {
        m_SignpostUI = ((TG_SignpostUI)signpostUI);
        // The UI receives the control delay and a callback that re-enables clicks; OnMouseDown
        // shows its timer after locking control.
        m_SignpostUI.Init(m_GameParameter.SIGNPOST_CONTROL_DELAY, () =>
        {
            m_CanBeControlled = true;
        });
    }

    public string GetObjectName()
    {
        return gameObject.name;
    }

    public bool HaveWorldUI()
    {
        return m_SignpostUI != null;
    }
}
