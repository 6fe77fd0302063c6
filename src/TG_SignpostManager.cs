/*
 * Builds signposts from map data and draws the walkable routes between them. InitSignpost spawns
 * one signpost per placed-signpost entry, registers each in the shared runtime set, picks the
 * signpost nearest the first player base as the start, and then starts InitPlacedSignposts. That
 * coroutine links each signpost's directions to their end signposts by grid index. For each
 * signpost in turn it waits for the lines to be drawn from A* path requests, and at the end it
 * traces the currently selected route from the start. The trace method is also handed to every
 * signpost as a callback, and the runtime set is reset when this component is disabled.
 */
using Pathfinding;
using System.Collections;
using System.Collections.Generic;
using Rensarex.FFT.LevelEditor;
using UnityEngine;

public class TG_SignpostManager : MonoBehaviour
{
    #region Runtime Set
    [Header("Runtime Sets")]
    [SerializeField] TG_SO_SignpostRuntimeSets m_SignpostRuntimeSets;
    [SerializeField] TG_SO_BuildingRuntimeSets m_BuildingRuntimeSets;
    #endregion

    #region Waypoint Property
    [Header("Waypoint Line")]
    public GameObject waypointLinePrefab;
    public float lineWidth;
    public Vector3 pathOffset;
    [SerializeField] Transform m_WaypointLinesHolder;
    /// <summary>
    /// Every line object made by DrawLineBetweenWaypoints is kept here, so
    /// SetWaypointLinesVisibility can switch them all at once.
    /// </summary>
    private List<GameObject> m_SpawnedLines = new List<GameObject>();
    #endregion

    #region Signpost & Waypoint Prefabs & Holder
    [Header("Signposts & Waypoints")]
    public GameObject signpostPrefab;
    [SerializeField] Transform signpostHolder;
    [SerializeField] Transform waypointHolder;
    #endregion

    /// <summary>
    /// Stays null when no player base exists, and then the trace loop shows no line at all.
    /// </summary>
    TG_Signpost startingSignpost;

    [Header("UI")]
    [SerializeField] TG_SignpostShortcutManager m_SignpostShortcutManager;

    [Header("Test")]
    public bool isTesting = false;
    /// <summary>
    /// Used in place of the map's list when isTesting is set.
    /// </summary>
    [SerializeField] public List<TG_PlacedSignpostData> testSignpostsToSpawnData = new List<TG_PlacedSignpostData>();

    private void OnDisable()
    {
        // The runtime set is filled during InitSignpost, so resetting it here keeps signposts from
        // a disabled manager out of later lookups.
        m_SignpostRuntimeSets.Reset();
    }

    public void InitSignpost(TG_MapData mapData)
    {
        List<TG_GridData> gridDataList = mapData.GridDataList;
        List<Vector3> mapGridVertices = mapData.Vertices;
        int mapWidth = mapData.MapWidthX;
        int mapGridSize = mapData.GridSize;
        List<TG_PlacedSignpostData> signpostsToSpawnData = mapData.PlacedSignPostDataList;

        // In normal play a null or empty list ends setup before any signpost, start or line
        // exists. In testing, the inspector list is used without that check.
        if (isTesting == false)
        {
            if (signpostsToSpawnData == null || signpostsToSpawnData.Count < 1)
            {
                Debug.Log("No signpost on map!");
                return;
            }
        }
        else
        {
            signpostsToSpawnData = testSignpostsToSpawnData;
        }

        for (int i = 0; i < signpostsToSpawnData.Count; i++)
        {
            GameObject signPost = Instantiate(signpostPrefab, signpostHolder);
            // The index i becomes the signpost number, which later names the waypoint holder
            // objects, e.g. "FROM 0 TO 2".
            signPost.name = "Signpost_" + i;
            // The signpost sits at the midpoint of its grid cells, at the highest of their
            // heights.
            Vector3 midPos = TG_GridHelper.GetMidPosBetweenGrids(gridDataList, mapGridVertices, mapWidth, mapGridSize, signpostsToSpawnData[i].SignpostGridIndexes, TG_GridHelper.TG_HeightType.HIGHEST);
            signPost.transform.position = midPos;

            TG_Signpost signpost = signPost.GetComponent<TG_Signpost>();
            // The grid indexes are stored so that InitPlacedSignposts can find this signpost again
            // with GetSignpostWithGridIndex.
            signpost.signpostGridIndexes = signpostsToSpawnData[i].SignpostGridIndexes;
            signpost.SetSignpostNumber(i);

            m_SignpostRuntimeSets.Add(signpost);
        }

        //find start signpost
        List<TG_Building> playerBaseList = m_BuildingRuntimeSets.GetBuildingsByType(TG_BuildingType.PLAYER_BASE);
        // Only the first player base counts. With none, an error is logged, but the directions and
        // lines are still built.
        if (playerBaseList.Count > 0)
        {
            TG_Building playerBase = playerBaseList[0];
            startingSignpost = m_SignpostRuntimeSets.GetNearestSignpost(playerBase.transform.position);
        }
        else
        {
            Debug.LogError("Player Base Not Found!");
        }

        // This runs as a coroutine because drawing lines has to wait for path requests to finish.
        StartCoroutine(InitPlacedSignposts(signpostsToSpawnData, mapData));
    }

    /// <summary>
    /// Handles signposts in list order and does not start the next one until InitSignpost has
    /// finished. End points are looked up by grid index, so every signpost must already be spawned
    /// and registered, which InitSignpost ensures.
    /// </summary>
    public IEnumerator InitPlacedSignposts(List<TG_PlacedSignpostData> placedSignpostData, TG_MapData mapData)
    {
        for (int i = 0; i < placedSignpostData.Count; i++)
        {
            var signpostsData = placedSignpostData[i];

            //retrieve signpost
            TG_Signpost startpointSignpost = m_SignpostRuntimeSets.GetSignpostWithGridIndex(signpostsData.SignpostGridIndexes);

            //init waypoint direction
            foreach (var directionData in signpostsData.DirectionDataList)
            {
                //retrieve endpoint
                TG_Signpost endPoint = m_SignpostRuntimeSets.GetSignpostWithGridIndex(directionData.NextSignpostGridIndexes);

                string objName = "";
                // When no signpost matches the next grid indexes, endPoint is null and the holder
                // is named as leading to the last target.
                if (endPoint != null)
                {
                    objName = "FROM " + startpointSignpost.signpostNumber + " TO " + endPoint.signpostNumber;
                }
                else
                {
                    objName = "FROM " + startpointSignpost.signpostNumber + "TOLast Target";
                }

                GameObject waypointGroupHolder = new GameObject(objName);
                waypointGroupHolder.transform.SetParent(waypointHolder);

                // A direction with no waypoints still gets an empty holder object but is never
                // added to the signpost.
                if (directionData.WaypointList.Count > 0)
                {
                    startpointSignpost.AddDirection(directionData.WaypointList, endPoint, waypointGroupHolder.transform, mapData);
                }
            }

            yield return StartCoroutine(InitSignpost(startpointSignpost));
        }

        // The route is traced only after every signpost has its lines and its waypoint controller
        // set up.
        TraceWaypointRouteFromStartToFinish();
    }

    public void TraceWaypointRouteFromStartToFinish()
    {
        List<TG_Signpost> signpostList = m_SignpostRuntimeSets.GetSignpostList();
        foreach (var signpost in signpostList)
        {
            foreach (var waypointGroup in signpost.waypointController.playerDirectionWaypointList)
            {
                // waypointLine is assigned in DrawLineBetweenWaypoints, so this expects every
                // signpost in the set to have been drawn already.
                waypointGroup.waypointLine.enabled = false;
            }
        }

        TG_Signpost currentSignpost = startingSignpost;
        HashSet<TG_Signpost> visitedSignposts = new HashSet<TG_Signpost>();
        while (currentSignpost != null && currentSignpost.waypointController.playerDirectionWaypointList.Count > 0)
        {
            // A route that leads back to a signpost already walked is drawn once and the walk ends.
            if (!visitedSignposts.Add(currentSignpost))
            {
                break;
            }
            currentSignpost.waypointController.currentWaypointGroup.waypointLine.enabled = true;

            // The exact type comparison means an end whose runtime type is any class other than
            // TG_Signpost also ends the walk.
            if (currentSignpost.waypointController.currentWaypointGroup.endPoint == null ||
                currentSignpost.waypointController.currentWaypointGroup.endPoint.GetType() != typeof(TG_Signpost))
            {
                break;
            }

            currentSignpost = (TG_Signpost)currentSignpost.waypointController.currentWaypointGroup.endPoint;

            if (currentSignpost.waypointController.playerDirectionWaypointList.Count == 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Draws lines only when the signpost has player directions. A signpost with zero or one
    /// direction is disabled, and one with two or more gets a camera shortcut button. The waypoint
    /// controller is initialised afterwards, and the trace method is passed to Init as a callback.
    /// </summary>
    public IEnumerator InitSignpost(TG_Signpost startpointSignpost)
    {
        if (startpointSignpost.waypointController.playerDirectionWaypointList.Count > 0)
        {
            yield return StartCoroutine(DrawLineBetweenWaypoints(startpointSignpost));
        }

        if (startpointSignpost.waypointController.playerDirectionWaypointList.Count <= 1)
        {
            startpointSignpost.DisabledSignpost();
        }
        else
        {
            m_SignpostShortcutManager.SpawnSignpostShortcut(startpointSignpost);
        }

        //init waypoint controller
        startpointSignpost.InitWaypointController();
        startpointSignpost.Init(TraceWaypointRouteFromStartToFinish);
    }

    /// <summary>
    /// For each player group, the points run from the signpost through its waypoints to the end
    /// point, if there is one. An A* path is requested and awaited for each pair of consecutive
    /// points, and the results are joined into one LineRenderer. Example: a start, two waypoints
    /// and an end give four points, so three path requests are made one after another.
    /// </summary>
    public IEnumerator DrawLineBetweenWaypoints(TG_Signpost startpointSignpost)
    {
        List<Vector3> waypointPositions = new List<Vector3>();
        foreach (var waypointGroup in startpointSignpost.waypointController.playerDirectionWaypointList)
        {
            // One list is reused for every group, so it is cleared before each group is filled.
            waypointPositions.Clear();

            //spawn line 
            GameObject lineObject = Instantiate(waypointLinePrefab, m_WaypointLinesHolder);

            //add startpoint to waypoint
            waypointPositions.Add(startpointSignpost.GetPosition());

            //init waypoints
            foreach (var waypoint in waypointGroup.waypointList)
            {
                waypointPositions.Add(waypoint.GetPosition());
            }

            //add last waypoint/endpoint
            if (waypointGroup.endPoint != null)
            {
                // With a null end point, the line stops at the last waypoint.
                waypointPositions.Add(waypointGroup.endPoint.GetPosition());
            }


            List<Vector3> pathPoints = new List<Vector3>();


            // With fewer than two positions no path is requested, and the line gets zero points.
            for (int i = 0; i < waypointPositions.Count - 1; i++)
            {

                //calculate path between waypoints
                var path = ABPath.Construct(waypointPositions[i], waypointPositions[i + 1], null);
                AstarPath.StartPath(path);
                yield return StartCoroutine(path.WaitForPath());

                //save path points
                for (int j = 0; j < path.vectorPath.Count; j++)
                {
                    pathPoints.Add(path.vectorPath[j]);
                }
            }

            //draw path on Line Renderer
            LineRenderer lineRenderer = lineObject.GetComponent<LineRenderer>();
            lineRenderer.startWidth = lineWidth;
            lineRenderer.endWidth = lineWidth;
            lineRenderer.positionCount = pathPoints.Count;
            for (int k = 0; k < pathPoints.Count; k++)
            {
                // Every point is shifted by the same offset; for example, (0, 0.1, 0) raises the
                // whole line by 0.1 units.
                lineRenderer.SetPosition(k, pathPoints[k] + pathOffset);
            }

            // Storing the renderer on the group lets TraceWaypointRouteFromStartToFinish enable or
            // disable this line later.
            waypointGroup.waypointLine = lineRenderer;
            m_SpawnedLines.Add(lineObject);
        }
    }

    public void SetWaypointLinesVisibility(bool value)
    {
        // This switches the line GameObjects. The trace switches only the LineRenderer component,
        // so a line shows only when both are on.
        for (int i = 0; i < m_SpawnedLines.Count; i++)
        {
            m_SpawnedLines[i].SetActive(value);
        }
    }
}
