/*
 * Builds a layered map graph of TG_Node objects in a jagged array indexed [row][column], either
 * randomly one row at a time or rebuilt from saved TG_NodeData, and adds a boss node above the
 * rows. Random generation puts one node in the middle column of row 0, then lets each node of a
 * row link to its own column and the two diagonal columns of the next row, unless a diagonal would
 * cross a neighbour's existing link. Each generated node records its indices, jitter and seeds in
 * its data, so a reload can reproduce the layout. Init must run before rows after the first are
 * built.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TG_NodeGenerator : MonoBehaviour
{
    /// <summary>
    /// Distance between neighbouring columns and rows; a node's base position is startingXPos +
    /// column * xSpacing, startingYPos + row * ySpacing.
    /// </summary>
    public float xSpacing = 1.5f;
    public float ySpacing = 1.5f;
    /// <summary>
    /// Half-widths of the jitter: generated nodes move by Random.Range(-xOffset, xOffset) and
    /// Random.Range(-yOffset, yOffset), and the amounts are saved so reloaded nodes land in the
    /// same spot.
    /// </summary>
    public float xOffset = 0.3f;
    public float yOffset = 0.3f;
    public TG_SO_BossDatabase bossDatabase;
    /// <summary>
    /// Assigned only through Init and read for the connection limits of every row after the first,
    /// so it must be set before those rows are built.
    /// </summary>
    private TG_SO_MapNodeConfiguration mapNodeConfiguration;

    /// <summary>
    /// Parent transform for every node and boss node this class instantiates.
    /// </summary>
    public Transform nodeGroup;

    [Space(5f)]
    [Header("Prefabs")]
    public GameObject nodePrefab;
    public GameObject bossNodePrefab;

    // Start pos for generation
    public float startingXPos;
    /// <summary>
    /// startingXPos is recalculated when row 0 is generated or save data is loaded, so the middle
    /// column lands on x = 0: for 7 columns it is -(7 / 2) * 1.5 = -4.5, and column 3 sits at 0.
    /// startingYPos is used as set.
    /// </summary>
    public float startingYPos;

    public void Init(TG_SO_MapNodeConfiguration _mapNodeConfiguration)
    {
        mapNodeConfiguration = _mapNodeConfiguration;
    }

    /// <summary>
    /// Generates rows rowStart to rowEnd - 1, each from the row before it in nodeArray, so rows
    /// before rowStart must already be filled. Returns one list per row holding only the nodes
    /// created there; row 0's list is empty because its single node is not added.
    /// </summary>
    public List<List<TG_Node>> GenerateRandomNodes(TG_Node[][] nodeArray, int rowStart, int rowEnd, int randomSeed)
    {
        List<List<TG_Node>> nodeList = new List<List<TG_Node>>();

        for (int i = rowStart; i < rowEnd; i++)
        {
            // Only row 0 has no previous row. Integer division makes Mathf.Floor have no effect,
            // and startingXPos keeps its old value when rowStart is above 0.
            if (i - 1 < 0)
            {
                startingXPos = -Mathf.Floor(nodeArray[0].Length / 2) * xSpacing;
                // Generate row
                nodeList.Add(CreateRandomNodesForRow(i, nodeArray[i], null));
            }
            else
            {
                // Generate row
                nodeList.Add(CreateRandomNodesForRow(i, nodeArray[i], nodeArray[(i - 1)]));
            }
        }

        return nodeList;
    }

    /// <summary>
    /// Places the boss at x = 0, matching the middle column's base x, and nodeArray.Length + 1 rows
    /// above startingYPos. It overwrites the middle slot of row rowPosition - 1 and is linked from
    /// every node in row rowPosition - 2, so rowPosition must be at least 2. With rowPosition 10,
    /// the boss goes into row 9 and takes its parents from row 8.
    /// </summary>
    public TG_Node GenerateBossNode(TG_Node[][] nodeArray, int rowPosition)
    {
        GameObject nodeSlotGameObject = Instantiate(bossNodePrefab, nodeGroup);
        float yPos = startingYPos + (nodeArray.Length + 1) * ySpacing;

        TG_Node node = nodeSlotGameObject.GetComponent<TG_Node>();
        node.transform.position = new Vector2(0, yPos);
        node.AssignNodeType(TG_NodeData.NODETYPE.BOSS);

        // Set boss background node and place boss on it

        TG_SO_Boss bossData = MyTools_GenericSingleton<TG_WorldMap>.Instance.GetCurrentSectorBossData();
        // The boss picture comes from the world map singleton's current sector.
        node.SetImage(bossData.BossSprite);

        int middleNodeIndex = nodeArray[0].Length / 2;
        nodeArray[rowPosition - 1][middleNodeIndex] = node;
        node.AssignArrayIndex(middleNodeIndex, rowPosition - 1);
        node.AssignIndexToData(middleNodeIndex, rowPosition - 1);
        node.AssignRandomSeedsToData();

        // Each parent gets the link, refreshes its saved next-node list and redraws its lines once
        // the link exists; empty slots are skipped.
        foreach (TG_Node previousNode in nodeArray[rowPosition - 2])
        {
            // Hook up nodes
            if (previousNode != null)
            {
                previousNode.AddNextNode(node);
                previousNode.AssignNextNodesToData();
                previousNode.DrawLineToNextNode();

                node.AddPreviousNode(previousNode);
            }
        }
        return node;
    }

    /// <summary>
    /// Rebuilds a saved map in two passes. First every saved node is instantiated at its saved
    /// indices, then links are restored from each node's saved NextNodes, which needs every target
    /// to exist already. The returned lists hold the non-boss nodes per data row; the boss goes
    /// only into nodeArray.
    /// </summary>
    public List<List<TG_Node>> GenerateNodesFromSaveData(TG_Node[][] nodeArray, TG_NodeData[][] nodeDataArray)
    {
        List<List<TG_Node>> nodeList = new List<List<TG_Node>>();
        // Same centring as random generation, so saved column indices map back to the same x
        // positions.
        startingXPos = -Mathf.Floor(nodeDataArray[0].Length / 2) * xSpacing;

        for (int i = 0; i < nodeDataArray.Length; i++)
        {
            nodeList.Add(new List<TG_Node>());

            for (int k = 0; k < nodeDataArray[i].Length; k++)
            {
                TG_NodeData data = nodeDataArray[i][k];
                if (data != null)
                {
                    // Clone node thats only battle nodes and no boss nodes
                    if (data.NodeType != TG_NodeData.NODETYPE.BOSS)
                    {
                        GameObject objectBeingGenerated = Instantiate(nodePrefab, nodeGroup);
                        TG_Node node = objectBeingGenerated.GetComponent<TG_Node>();

                        // The saved jitter is reapplied instead of rolling new offsets.
                        float xPosOffsetData = data.NodeXOffset;
                        float yPosOffsetData = data.NodeYOffset;

                        float xPos = startingXPos + (data.NodeXIndex * xSpacing) + xPosOffsetData;
                        float yPos = startingYPos + (data.NodeYIndex * ySpacing) + yPosOffsetData;

                        node.transform.position = new Vector2(xPos, yPos);
                        node.AssignNodeType(data.NodeType);
                        node.AssignArrayIndex(data.NodeXIndex, data.NodeYIndex);
                        // Buttons start disabled here, as in random generation.
                        node.button.interactable = false;
                        node.nodeData = data;

                        // Placement uses the indices stored in the data, not the loop counters, so
                        // nodeArray must be large enough for every saved index.
                        nodeArray[data.NodeYIndex][data.NodeXIndex] = node;
                        nodeList[i].Add(node);
                    }
                    else
                    {
                        GameObject nodeSlotGameObject = Instantiate(bossNodePrefab, nodeGroup);
                        // Same height formula as GenerateBossNode, counting the saved rows.
                        float yPos = startingYPos + ((nodeDataArray.Length + 1) * ySpacing);

                        TG_Node node = nodeSlotGameObject.GetComponent<TG_Node>();
                        node.transform.position = new Vector2(0, yPos);
                        node.AssignNodeType(TG_NodeData.NODETYPE.BOSS);
                        node.AssignArrayIndex(data.NodeXIndex, data.NodeYIndex);
                        node.button.interactable = false;
                        node.nodeData = data;

                        TG_SO_Boss bossData = MyTools_GenericSingleton<TG_WorldMap>.Instance.GetCurrentSectorBossData();
                        node.SetImage(bossData.BossSprite);

                        nodeArray[data.NodeYIndex][data.NodeXIndex] = node;
                    }
                }
            }
        }

        for (int i = 0; i < nodeArray.Length; i++)
        {
            for (int k = 0; k < nodeArray[i].Length; k++)
            {
                // The boss has no outgoing links to restore; its incoming links are added while
                // its parents' saved NextNodes are processed.
                if (nodeArray[i][k] != null && nodeArray[i][k].nodeData.NodeType != TG_NodeData.NODETYPE.BOSS) // And not boss
                {
                    // Each saved link holds the target's column in x and its row in y, and that
                    // slot must already hold a node.
                    foreach (Vector2 nextNodeLinkVec in nodeArray[i][k].nodeData.NextNodes)
                    {
                        nodeArray[i][k].AddNextNode(nodeArray[(int)nextNodeLinkVec.y][(int)nextNodeLinkVec.x]);
                        nodeArray[(int)nextNodeLinkVec.y][(int)nextNodeLinkVec.x].AddPreviousNode(nodeArray[i][k]);
                    }

                    // Lines are drawn once per node, after all of its links are restored.
                    nodeArray[i][k].DrawLineToNextNode();
                }
            }
        }
        return nodeList;
    }

    /// <summary>
    /// Fills currentRow in place and returns only the nodes instantiated by this call; children
    /// reused from currentRow are linked but not returned.
    /// </summary>
    public List<TG_Node> CreateRandomNodesForRow(int currentRowIdx, TG_Node[] currentRow, TG_Node[] previousRow)
    {
        List<TG_Node> newNodeList = new List<TG_Node>();
        // Despite its name, this holds column indexes in the current row that the parent being
        // processed may still link to.
        List<int> candidateParents = new List<int>();

        // Size of the current row
        int numPositionsInCurrentRow = currentRow.Length;

        // If there is no previous row. This is our first row so let's set the center to 1
        if (previousRow == null)
        {
            int randNodeStartOffset = Random.Range(0, candidateParents.Count);

            // The integer division happens before Mathf.Ceil, so both 7 and 6 columns give index
            // 3.
            int middleColIdx = (int)Mathf.Ceil(numPositionsInCurrentRow / 2);

            GameObject nodeSlotGameObject = Instantiate(nodePrefab, nodeGroup);

            // Random X and Y offsets
            float rngXOffset = Random.Range(-xOffset, xOffset);
            float rngYOffset = Random.Range(-yOffset, yOffset);

            float xPos = startingXPos + (middleColIdx * xSpacing) + rngXOffset;
            // Row 0 sits at startingYPos plus jitter only.
            float yPos = startingYPos + rngYOffset;

            TG_Node node = nodeSlotGameObject.GetComponent<TG_Node>();
            node.transform.position = new Vector2(xPos, yPos);
            // This is the only node row 0 ever gets.
            node.AssignArrayIndex(middleColIdx, 0);

            // Set it as the only node on first row
            currentRow[middleColIdx] = node;
            node.button.interactable = false;

            // Indices, offsets and seeds are written to the node data so a save can reproduce it.
            node.AssignIndexToData(middleColIdx, 0);

            node.AssignPositionOffsetToData(rngXOffset, rngYOffset);
            node.AssignRandomSeedsToData();
        }
        // If we have a previous row we are not generating the first node
        else
        {
            List<TG_Node> noneNullPreviousRowNodes = new List<TG_Node>();

            // Iterate over previous row and check for spawned nodes
            for (int i = 0; i < numPositionsInCurrentRow; i++)
            {
                // Bounded by the current row's length, so the previous row has to be at least as
                // wide.
                if (previousRow[i] != null)
                {
                    noneNullPreviousRowNodes.Add(previousRow[i]);
                }
            }

            // Create a list for the parent positions
            List<int> idxPool = new List<int>();
            // Positions in noneNullPreviousRowNodes, drawn below without replacement so parents
            // are handled in random order. The order matters because the crossing checks look at
            // links made by parents handled earlier.
            for (int i = 0; i < noneNullPreviousRowNodes.Count; i++)
            {
                idxPool.Add(i);
            }

            // Iterate over our previous row nodes
            for (int i = 0; i < noneNullPreviousRowNodes.Count; i++)
            {
                candidateParents = new List<int>();
                int rngIdxChoice = Random.Range(0, idxPool.Count);

                int parentIdx = idxPool[rngIdxChoice];

                // Remove this from the pool
                idxPool.RemoveAt(rngIdxChoice);

                // Get curr value
                int currNodeXPosition = noneNullPreviousRowNodes[parentIdx].xIndex;

                // Left node is always the last node - 1
                int leftIdx = noneNullPreviousRowNodes[parentIdx].xIndex - 1;

                // The left diagonal is dropped if the previous-row node one column left already
                // links to any column right of leftIdx, since that link would cross. Example: with
                // the parent at column 3 and its neighbour at column 2 already linked to column 3,
                // column 2 is not offered. The parent's own column is always a candidate.
                if (leftIdx >= 0)
                {
                    bool hasBeenPlacedTakeover = false;
                    if (previousRow[leftIdx] != null)
                    {
                        foreach (TG_Node node in previousRow[leftIdx].m_NextNodes)
                        {
                            if (node.xIndex > leftIdx)
                            {
                                hasBeenPlacedTakeover = true;
                            }
                        }
                    }
                    if (!hasBeenPlacedTakeover)
                    {
                        candidateParents.Add(leftIdx);
                    }
                }

                // Add curr node
                candidateParents.Add(currNodeXPosition);

                // Right node is always the last node +1
                int rightIdx = noneNullPreviousRowNodes[parentIdx].xIndex + 1;

                // Mirror of the left check: the right diagonal is dropped if the neighbour one
                // column right already links to a column left of rightIdx.
                if (rightIdx < numPositionsInCurrentRow)
                {
                    bool hasBeenPlacedTakeover = false;
                    if (previousRow[rightIdx] != null)
                    {
                        foreach (TG_Node node in previousRow[rightIdx].m_NextNodes)
                        {
                            if (node.xIndex < rightIdx)
                            {
                                hasBeenPlacedTakeover = true;
                            }
                        }
                    }
                    if (!hasBeenPlacedTakeover)
                    {
                        candidateParents.Add(rightIdx);
                    }
                }

                // Get the connection limits for the previous row
                TG_MinMax connectedNodesMinMax = mapNodeConfiguration.GetConnectedNodeForYIndex(currentRowIdx - 1);
                // The limits are looked up for the previous row, the one the parents belong to.
                int minimumNodeConnections = (int)connectedNodesMinMax.minValue;
                int maximumNodeConnections = (int)connectedNodesMinMax.maxValue;

                // The minimum is cut to the one to three candidates available, and the maximum is
                // raised to at least the minimum.
                if (minimumNodeConnections > candidateParents.Count)
                {
                    minimumNodeConnections = candidateParents.Count;
                }

                if (maximumNodeConnections < minimumNodeConnections)
                {
                    maximumNodeConnections = minimumNodeConnections;
                }

                // Random.Range with ints excludes the maximum, so min 1 and max 3 give 1 or 2
                // links, and equal limits give exactly that number. A configured minimum of 0 can
                // leave a parent with no links.
                int numNodeConnections = Random.Range(minimumNodeConnections, maximumNodeConnections);

                for (int k = 0; k < numNodeConnections; k++)
                {
                    if (candidateParents.Count > 0)
                    {
                        // Each picked column is removed afterwards, so a parent never links to the
                        // same column twice.
                        int idx = Random.Range(0, candidateParents.Count);
                        int candidate = candidateParents[idx];

                        // A child already created by another parent is reused, so several parents
                        // can share one child.
                        if (currentRow[candidate] == null)
                        {
                            GameObject objectBeingGenerated = Instantiate(nodePrefab, nodeGroup);
                            currentRow[candidate] = objectBeingGenerated.GetComponent<TG_Node>();

                            // Random X and Y offsets
                            float rngXOffset = Random.Range(-xOffset, xOffset);
                            float rngYOffset = Random.Range(-yOffset, yOffset);

                            float xPos = startingXPos + (candidate * xSpacing) + rngXOffset;
                            float yPos = startingYPos + (currentRowIdx * ySpacing) + rngYOffset;
                            objectBeingGenerated.transform.position = new Vector2(xPos, yPos);

                            TG_Node node = objectBeingGenerated.GetComponent<TG_Node>();
                            node.AssignArrayIndex(candidate, currentRowIdx);

                            node.button.interactable = false;

                            node.AssignIndexToData(candidate, currentRowIdx);

                            node.AssignPositionOffsetToData(rngXOffset, rngYOffset);
                            node.AssignRandomSeedsToData();

                            // Add this new spawned node to the gameobject
                            newNodeList.Add(node);
                        }

                        // Links are set in both directions, and the parent's saved next-node list
                        // is refreshed after each one.
                        noneNullPreviousRowNodes[parentIdx].AddNextNode(currentRow[candidate]);
                        currentRow[candidate].AddPreviousNode(noneNullPreviousRowNodes[parentIdx]);
                        noneNullPreviousRowNodes[parentIdx].AssignNextNodesToData();

                        candidateParents.RemoveAt(idx);
                    }
                }

                // Drawn after all of this parent's links are made.
                noneNullPreviousRowNodes[parentIdx].DrawLineToNextNode();
            }
        }
        return newNodeList;
    }
}
