/*
 * Fits the A* grid graph to the loaded map. Each map cell is split into nodeSizeModifier nodes
 * along each axis, the graph is placed over the map and scanned, and then nodes are marked
 * unwalkable from the map's cell data. SetupPathfinder must run before GetRandomSpawnPos, which
 * picks a random walkable node from that graph.
 */
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class TG_PathfindingManager : MonoBehaviour
{
    /// <summary>
    /// Nodes per map cell along each axis; it is truncated to an integer for the graph's size and
    /// the cell lookup.
    /// </summary>
    public float nodeSizeModifier;

    public int erosionIterations;

    private GridGraph m_GridGraph;

    #region PUBLIC

    public void SetupPathfinder(Rensarex.FFT.LevelEditor.TG_MapLoader mapLoader)
    {
        m_GridGraph = AstarPath.active.data.gridGraph;
        // Example: a GridSize of 2, a modifier of 2 and a 10x8 map give 1-unit nodes and a 20x16
        // graph.
        m_GridGraph.nodeSize = mapLoader.LoadedMapData.GridSize / nodeSizeModifier;
        m_GridGraph.Width = mapLoader.LoadedMapData.MapWidthX * (int)nodeSizeModifier;
        m_GridGraph.Depth = mapLoader.LoadedMapData.MapWidthZ * (int)nodeSizeModifier;
        m_GridGraph.SetDimensions(m_GridGraph.Width, m_GridGraph.Depth, m_GridGraph.nodeSize);
        m_GridGraph.erodeIterations = erosionIterations;

        // Centres the graph at half its size, so its lower corner sits at the world origin.
        float x_Translate = m_GridGraph.Width * (m_GridGraph.nodeSize * 0.5f);
        float y_Translate = m_GridGraph.Depth * (m_GridGraph.nodeSize * 0.5f);
        m_GridGraph.center = new Vector3(x_Translate, 0f, y_Translate);

        // Scanning sets walkability from physics, so the map's own walkability has to be applied
        // after it or the scan would overwrite it.
        m_GridGraph.Scan();

        SetUnwalkableNodes(mapLoader, m_GridGraph.nodes);
    }

    private void SetUnwalkableNodes(Rensarex.FFT.LevelEditor.TG_MapLoader mapLoader, GridNode[] nodes)
    {
        List<Rensarex.FFT.LevelEditor.TG_GridData> gridDataList = mapLoader.LoadedMapData.GridDataList;
        int mapWidth = mapLoader.LoadedMapData.MapWidthX;
        // Nodes are only ever turned unwalkable here, never made walkable.
        for (int i = 0; i < nodes.Length; i++)
        {
            int nodeXCoord = nodes[i].XCoordinateInGrid;
            int nodeZCoord = nodes[i].ZCoordinateInGrid;
            // Maps a node to a map cell by dividing its coordinates by nodes per axis, e.g. modifier 2
            // gives a 2x2 block of nodes per cell.
            int cellXCoord = nodeXCoord / (int)nodeSizeModifier;
            int cellZCoord = nodeZCoord / (int)nodeSizeModifier;
            int index = Rensarex.FFT.LevelEditor.TG_GridHelper.GridPosToIndex(cellXCoord, cellZCoord, mapWidth);

            Rensarex.FFT.LevelEditor.TG_GridData gridData = gridDataList[index];

            if (!gridData.IsWalkable)
            {
                nodes[i].Walkable = false;
            }
        }
    }

    public Vector3 GetRandomSpawnPos()
    {
        var nodeList = m_GridGraph.nodes;
        List<Vector3> nodePositionList = new List<Vector3>();

        // Only walkable nodes are candidates, and each one has an equal chance of being picked.
        for (int i = 0; i < nodeList.Length; i++)
        {
            if (nodeList[i].Walkable)
            {
                nodePositionList.Add((Vector3)nodeList[i].position);
            }
        }

        var randomIndex = Random.Range(0, nodePositionList.Count);
        Vector3 spawnPos = nodePositionList[randomIndex];

        nodePositionList.RemoveAt(randomIndex);

        return spawnPos;
    }

    #endregion
}
