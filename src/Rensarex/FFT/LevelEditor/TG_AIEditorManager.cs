/*
 * Edits the AI routes of the level editor's map: signposts, each with a list of directions that
 * run through waypoints to another signpost or to an empty target. UpdateDefault reads each click
 * and turns it into a block of cells. OnLeftClick and OnRightClick then move between two states:
 * nothing selected, or a signpost selected with waypoints pending. Placing, finishing and deleting
 * save through the level editor manager, and every click rebuilds the markers from the data.
 * ApplyMapChanges and SaveAIMapData copy signposts between the map data and this editor's working
 * list with Clone.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;

namespace Rensarex.FFT.LevelEditor
{
    /// <summary>
    /// The AI editor: signposts and the routes (directions) between them, as the battle's signpost
    /// manager spawns them. Left click places or selects a signpost; with one selected, left clicks
    /// add waypoints and a click on another signpost ends the direction there. Right click ends the
    /// direction at the last target, or deletes a signpost when none is selected. Escape cancels.
    /// </summary>
    public class TG_AIEditorManager : MonoBehaviour
    {
        [Header("UI")]
        [SerializeField] private GameObject m_AIEditorUI;
        [SerializeField] private Text m_InstructionText;

        [Header("Nodes")]
        [SerializeField] private Transform m_NodesHolder;
        [SerializeField] private GameObject m_SignpostNodePrefab;
        [SerializeField] private GameObject m_WaypointNodePrefab;
        [SerializeField] private GameObject m_DirectionLinePrefab;
        [SerializeField] private float m_LineWidth = 0.2f;
        [SerializeField] private Vector3 m_NodeOffset = new Vector3(0f, 0.1f, 0f);
        [SerializeField, Tooltip("a node stands between this many cells per side")] private int m_NodeGridWidth = 2;
        /// <summary>
        /// Every object made by SpawnNode; RefreshNodes destroys and clears them all before
        /// spawning anew.
        /// </summary>
        private List<GameObject> m_SpawnedNodes = new List<GameObject>();
        /// <summary>
        /// Lets CancelDirection skip the rebuild while hidden; showing the nodes rebuilds them
        /// anyway.
        /// </summary>
        private bool m_IsNodesVisible;

        [Header("Placement")]
        [SerializeField, ReadOnly] private List<TG_PlacedSignpostData> m_PlacedSignpostDataList = new List<TG_PlacedSignpostData>();
        // the signpost a direction is being drawn from, and the waypoints clicked so far
        private TG_PlacedSignpostData m_SelectedSignpost;
        /// <summary>
        /// Waypoints are kept here until the direction is finished, and nothing is saved while they
        /// are added.
        /// </summary>
        private List<TG_DirectionData.TG_WaypointData> m_PendingWaypointList = new List<TG_DirectionData.TG_WaypointData>();

        public void Init()
        {
            // The holder must exist before RefreshNodes or SetAIEditorNodesVisibility use it.
            if (m_NodesHolder == null)
            {
                m_NodesHolder = new GameObject("AINodes").transform;
                m_NodesHolder.SetParent(transform);
            }
            UpdateInstruction();
        }

        public void SetAIEditorUI(bool status)
        {
            m_AIEditorUI.SetActive(status);

            // leaving the AI editor drops an unfinished direction
            if (!status)
                CancelDirection();
        }

        public void SetAIEditorNodesVisibility(bool status)
        {
            m_IsNodesVisible = status;
            // rebuilt on show so the nodes follow terrain edited meanwhile
            if (status)
                RefreshNodes();
            // The holder is switched after the rebuild, so hiding keeps the old markers but does
            // not show them.
            m_NodesHolder.gameObject.SetActive(status);
        }

        // called every frame by the level editor manager while in AI mode
        public void UpdateDefault()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
                CancelDirection();

            bool isLeftClick = Input.GetMouseButtonDown(0);
            bool isRightClick = Input.GetMouseButtonDown(1);
            if (!isLeftClick && !isRightClick)
                return;

            // A click that lands on the UI does nothing in the editor.
            if (EventSystem.current != null && EventSystem.current.IsPointerOverGameObject())
                return;

            TG_MapData mapData = TG_GridHelper.CurrentMapData;
            int gridIndex;
            Vector3 hitPoint;
            // Without map data or a cell under the pointer, the click is ignored, along with the
            // refresh below.
            if (mapData == null || !MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.GridManager.TryGetGridUnderMouse(out gridIndex, out hitPoint))
                return;

            int[] nodeGridIndexes = GetNodeGridIndexes(mapData, gridIndex, hitPoint);
            // A signpost is hit when it shares at least one cell with the clicked block, not only
            // when the blocks are identical.
            TG_PlacedSignpostData clickedSignpost = GetSignpostOnGrids(nodeGridIndexes);

            if (isLeftClick)
                OnLeftClick(nodeGridIndexes, clickedSignpost);
            else
                OnRightClick(clickedSignpost);

            // The markers are rebuilt after every handled click, even one that changed nothing,
            // such as a right click on empty ground.
            RefreshNodes();
            UpdateInstruction();
        }

        private void OnLeftClick(int[] nodeGridIndexes, TG_PlacedSignpostData clickedSignpost)
        {
            // Nothing selected: a click on a signpost only selects it and saves nothing, while a
            // click on empty ground places a signpost there, selects it and saves.
            if (m_SelectedSignpost == null)
            {
                if (clickedSignpost != null)
                {
                    m_SelectedSignpost = clickedSignpost;
                    return;
                }

                TG_PlacedSignpostData newSignpost = new TG_PlacedSignpostData(nodeGridIndexes);
                m_PlacedSignpostDataList.Add(newSignpost);
                m_SelectedSignpost = newSignpost;
                SaveChanges();
                return;
            }

            // With a selection, clicking the selected signpost cancels, another signpost ends the
            // direction there, and empty ground appends a waypoint.
            if (clickedSignpost == m_SelectedSignpost)
                CancelDirection();
            else if (clickedSignpost != null)
                FinishDirection(clickedSignpost.SignpostGridIndexes);
            else
                m_PendingWaypointList.Add(new TG_DirectionData.TG_WaypointData(nodeGridIndexes));
        }

        private void OnRightClick(TG_PlacedSignpostData clickedSignpost)
        {
            if (m_SelectedSignpost != null)
            {
                // An empty index array marks the last target. With no waypoints yet, the direction
                // is dropped instead, as FinishDirection would refuse it.
                if (m_PendingWaypointList.Count > 0)
                    FinishDirection(new int[0]);
                else
                    CancelDirection();
            }
            else if (clickedSignpost != null)
            {
                // With nothing selected, a right click on empty ground does nothing.
                DeleteSignpost(clickedSignpost);
            }
        }

        /// <summary>
        /// Ends the direction being drawn at the given signpost (empty for the last target). The battle
        /// sets a direction marker over the first waypoint, so a direction needs at least one.
        /// </summary>
        private void FinishDirection(int[] nextSignpostGridIndexes)
        {
            if (m_PendingWaypointList.Count == 0)
            {
                // The selection and the state are kept, so the user can still add a waypoint and
                // try again.
                Debug.Log("A direction needs at least one waypoint!");
                return;
            }

            // The pending list is copied because it is cleared just after; storing it directly
            // would leave the new direction with no waypoints.
            m_SelectedSignpost.DirectionDataList.Add(new TG_DirectionData(nextSignpostGridIndexes, new List<TG_DirectionData.TG_WaypointData>(m_PendingWaypointList)));
            m_SelectedSignpost = null;
            m_PendingWaypointList.Clear();
            SaveChanges();
        }

        private void CancelDirection()
        {
            m_SelectedSignpost = null;
            m_PendingWaypointList.Clear();
            // UpdateDefault also rebuilds after a click, but Escape comes through here with no
            // click to follow.
            if (m_IsNodesVisible)
                RefreshNodes();
            UpdateInstruction();
        }

        // Directions that led to the deleted signpost go with it.
        private void DeleteSignpost(TG_PlacedSignpostData signpost)
        {
            // Removed by reference; the signpost's own directions leave with it.
            m_PlacedSignpostDataList.Remove(signpost);
            for (int i = 0; i < m_PlacedSignpostDataList.Count; i++)
            {
                // Another signpost's direction is dropped when its target lists exactly the same
                // cells in the same order.
                m_PlacedSignpostDataList[i].DirectionDataList.RemoveAll(direction => direction.NextSignpostGridIndexes.SequenceEqual(signpost.SignpostGridIndexes));
            }
            SaveChanges();
        }

        private TG_PlacedSignpostData GetSignpostOnGrids(int[] gridIndexes)
        {
            // Where signposts overlap, the earliest in the list wins.
            for (int i = 0; i < m_PlacedSignpostDataList.Count; i++)
            {
                if (m_PlacedSignpostDataList[i].SignpostGridIndexes.Intersect(gridIndexes).Any())
                    return m_PlacedSignpostDataList[i];
            }
            return null;
        }

        /// <summary>
        /// The block of cells a node stands between: m_NodeGridWidth cells a side, grown from the
        /// clicked cell toward the nearer corner, kept inside the map. Ascending, as the battle
        /// compares them in order.
        /// </summary>
        private int[] GetNodeGridIndexes(TG_MapData mapData, int gridIndex, Vector3 hitPoint)
        {
            int widthX = mapData.MapWidthX;
            int widthZ = mapData.MapWidthZ;
            // Clamping keeps the block inside a narrow map, and a width below 1 still gives one
            // cell.
            int sizeX = Mathf.Clamp(m_NodeGridWidth, 1, widthX);
            int sizeZ = Mathf.Clamp(m_NodeGridWidth, 1, widthZ);

            Vector2 gridPos = TG_GridHelper.IndexToGridPos(gridIndex, widthX);
            // The hit's x in cell units, minus the cell's x, below 0.5 counts as the cell's left
            // half.
            bool isLeft = hitPoint.x / mapData.GridSize - gridPos.x < 0.5f;
            bool isBottom = hitPoint.z / mapData.GridSize - gridPos.y < 0.5f;
            // For example, with width 2 on a 10 by 10 map, a hit in the left-bottom half of cell
            // (4,7) starts at (3,6) and covers (3,6), (4,6), (3,7) and (4,7). The same hit in cell
            // (0,0) starts at (-1,-1), which is clamped to (0,0).
            int startX = Mathf.Clamp(isLeft ? (int)gridPos.x - (sizeX - 1) : (int)gridPos.x, 0, widthX - sizeX);
            int startZ = Mathf.Clamp(isBottom ? (int)gridPos.y - (sizeZ - 1) : (int)gridPos.y, 0, widthZ - sizeZ);

            // sizeX * sizeZ entries, four for the default width of 2, filled row by row along x.
            int[] indexes = new int[sizeX * sizeZ];
            int n = 0;
            for (int z = startZ; z < startZ + sizeZ; z++)
            {
                for (int x = startX; x < startX + sizeX; x++)
                {
                    indexes[n++] = TG_GridHelper.GridPosToIndex(x, z, widthX);
                }
            }
            return indexes;
        }

        #region Map Data

        public void ApplyMapChanges(TG_MapData mapData)
        {
            // The selection and pending waypoints are dropped because they point into the replaced
            // list.
            m_PlacedSignpostDataList = CopySignposts(mapData.PlacedSignPostDataList);
            m_SelectedSignpost = null;
            m_PendingWaypointList.Clear();
            RefreshNodes();
            UpdateInstruction();
        }

        public void SaveAIMapData(TG_MapData mapData)
        {
            // Clones are written back, so the map gets its own objects rather than the editor's.
            mapData.PlacedSignPostDataList = CopySignposts(m_PlacedSignpostDataList);
        }

        /// <summary>
        /// Drops every placed signpost and the direction being drawn, for a new map.
        /// </summary>
        public void ClearLastPlacement()
        {
            m_PlacedSignpostDataList.Clear();
            m_SelectedSignpost = null;
            m_PendingWaypointList.Clear();
            RefreshNodes();
            UpdateInstruction();
        }

        private static List<TG_PlacedSignpostData> CopySignposts(List<TG_PlacedSignpostData> source)
        {
            List<TG_PlacedSignpostData> copy = new List<TG_PlacedSignpostData>();
            for (int i = 0; i < source.Count; i++)
            {
                copy.Add(source[i].Clone());
            }
            return copy;
        }

        private void SaveChanges()
        {
            // Called only after placing, finishing or deleting; selecting and adding waypoints are
            // not saved.
            MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.SaveMapChanges();
        }

        #endregion

        #region Nodes

        private void UpdateInstruction()
        {
            if (m_InstructionText == null)
                return;

            if (m_SelectedSignpost == null)
            {
                m_InstructionText.text = "LEFT CLICK: PLACE OR SELECT A SIGNPOST\nRIGHT CLICK: DELETE A SIGNPOST";
            }
            else
            {
                // The count shows how many waypoints the direction holds so far.
                m_InstructionText.text = "WAYPOINTS: " + m_PendingWaypointList.Count +
                    "\nLEFT CLICK: ADD A WAYPOINT, OR END AT A SIGNPOST\nRIGHT CLICK: END AT THE LAST TARGET\nESC: CANCEL";
            }
        }

        // Rebuilds every node and line from the placement data.
        private void RefreshNodes()
        {
            for (int i = 0; i < m_SpawnedNodes.Count; i++)
            {
                // Unity destroys them at the end of the frame, after the list has already been
                // cleared.
                Destroy(m_SpawnedNodes[i]);
            }
            m_SpawnedNodes.Clear();

            TG_MapData mapData = TG_GridHelper.CurrentMapData;
            // With no map loaded, the old markers are still removed but nothing new is drawn.
            if (mapData == null)
                return;

            for (int i = 0; i < m_PlacedSignpostDataList.Count; i++)
            {
                TG_PlacedSignpostData signpost = m_PlacedSignpostDataList[i];
                GameObject node = SpawnNode(m_SignpostNodePrefab, "Signpost_" + i, GetNodePos(mapData, signpost.SignpostGridIndexes));
                // The selected signpost is drawn at 1.5 times its scale.
                if (signpost == m_SelectedSignpost)
                    node.transform.localScale = Vector3.one * 1.5f;

                for (int d = 0; d < signpost.DirectionDataList.Count; d++)
                {
                    TG_DirectionData direction = signpost.DirectionDataList[d];
                    // Null for a last-target direction or a missing target, in which case the line
                    // stops at its last waypoint.
                    TG_PlacedSignpostData nextSignpost = m_PlacedSignpostDataList.FirstOrDefault(s => s.SignpostGridIndexes.SequenceEqual(direction.NextSignpostGridIndexes));
                    SpawnDirection(mapData, "Signpost_" + i + "_Direction_" + d, signpost, direction.WaypointList, nextSignpost);
                }
            }

            if (m_SelectedSignpost != null)
                SpawnDirection(mapData, "PendingDirection", m_SelectedSignpost, m_PendingWaypointList, null);
        }

        private void SpawnDirection(TG_MapData mapData, string directionName, TG_PlacedSignpostData start, List<TG_DirectionData.TG_WaypointData> waypointList, TG_PlacedSignpostData end)
        {
            // Line points run from the start signpost, through the waypoints in order, to the end
            // signpost if there is one. With no waypoints and no end, the line has a single point.
            List<Vector3> points = new List<Vector3>();
            points.Add(GetNodePos(mapData, start.SignpostGridIndexes));
            for (int i = 0; i < waypointList.Count; i++)
            {
                Vector3 waypointPos = GetNodePos(mapData, waypointList[i].m_GridIndexes);
                SpawnNode(m_WaypointNodePrefab, directionName + "_Waypoint_" + i, waypointPos);
                points.Add(waypointPos);
            }
            if (end != null)
                points.Add(GetNodePos(mapData, end.SignpostGridIndexes));

            GameObject lineObject = SpawnNode(m_DirectionLinePrefab, directionName + "_Line", Vector3.zero);
            LineRenderer line = lineObject.GetComponent<LineRenderer>();
            if (line == null)
                line = lineObject.AddComponent<LineRenderer>();
            line.startWidth = m_LineWidth;
            line.endWidth = m_LineWidth;
            line.positionCount = points.Count;
            for (int i = 0; i < points.Count; i++)
            {
                line.SetPosition(i, points[i]);
            }
        }

        private Vector3 GetNodePos(TG_MapData mapData, int[] gridIndexes)
        {
            // The node's height comes from its cells with the HIGHEST height type, then
            // m_NodeOffset lifts it above that.
            return TG_GridHelper.GetMidPosBetweenGrids(mapData.GridDataList, mapData.Vertices, mapData.MapWidthX, mapData.GridSize, gridIndexes, TG_GridHelper.TG_HeightType.HIGHEST) + m_NodeOffset;
        }

        private GameObject SpawnNode(GameObject prefab, string nodeName, Vector3 position)
        {
            GameObject node = prefab != null ? Instantiate(prefab, m_NodesHolder, false) : new GameObject();
            node.name = nodeName;
            // A bare GameObject is created unparented, so it is parented here; the world position
            // is set after parenting.
            node.transform.SetParent(m_NodesHolder);
            node.transform.position = position;
            m_SpawnedNodes.Add(node);
            return node;
        }

        #endregion
    }
}
