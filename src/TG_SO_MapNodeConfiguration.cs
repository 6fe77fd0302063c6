/*
 * Holds the settings for map generation: grid size, node chances per row, amounts of random node
 * types, fallback chances, connection count overrides per row, node types that may not come one
 * after another, and the range of starting nodes. Only GetConnectedNodeForYIndex has logic; the
 * other fields are plain data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "MapNodeConfiguration", menuName = "Data/MapNodeConfiguration", order = 0)]
public class TG_SO_MapNodeConfiguration : ScriptableObject
{
    [Space(5)]
    [Header("Map Size")]
    public int mapSizeX;
    public int mapSizeY;

    [Space(5)]
    [Header("Node Chances At Y(Overrides Preset and Random)")]
    public List<NodeChancesAtY> nodeChancesAtY;

    [Space(5)]
    [Header("Node Types")]
    public List<NodeInfoAmount> randomNodeTypesToAssign;

    [Header("Remaining Random Node Chances")]
    public List<NodeChances> remainingRandomNodeChances;

    [Space(5)]
    [Header("Node Connections At Y(Overrides Default)")]
    public List<NodeConnectionsAtY> nodeConnectionsAtY;

    [Space(5)]
    [Header("Non Consecutive Nodes")]
    public List<TG_NodeData.NODETYPE> nonConsecutiveNodeTypes;

    [Space(5)]
    [Header("Variables")]
    public int minStartingNodeCount;
    public int maxStartingNodeCount;
    
    public int defaultMinConnectedNode;
    public int defaultMaxConnectedNode;

    /// <summary>
    /// Scans nodeConnectionsAtY in order and returns the first entry whose yIndex matches, so later
    /// duplicates are ignored. If no entry matches, it returns the defaults. For example, with
    /// overrides at y 0 and 5, asking for y 3 gives (defaultMinConnectedNode,
    /// defaultMaxConnectedNode). The list must be non-null.
    /// </summary>
    public TG_MinMax GetConnectedNodeForYIndex(int yIndex)
    {
        foreach(NodeConnectionsAtY data in nodeConnectionsAtY)
        {
            if (data.yIndex == yIndex)
                return new TG_MinMax(data.overrideMinConnectedNode, data.overrideMaxConnectedNode);
        }
        return new TG_MinMax(defaultMinConnectedNode, defaultMaxConnectedNode);
    }

    /// <summary>
    /// Pairs a node type with a min and max count.
    /// </summary>
    [Serializable]
    public class NodeInfoAmount
    {
        public TG_NodeData.NODETYPE nodeType;
        public int minAmount;
        public int maxAmount;
    }

    /// <summary>
    /// Pairs a node type with an integer chance value.
    /// </summary>
    [Serializable]
    public class NodeChances
    {
        public TG_NodeData.NODETYPE nodeType;
        public int chances;
    }

    [Serializable]
    public class NodeChancesAtY
    {
        public int yIndex;
        public List<NodeChances> nodeChances;
    }

    [Serializable]
    public class NodeConnectionsAtY
    {
        public int yIndex;
        public int overrideMinConnectedNode;
        public int overrideMaxConnectedNode;
    }
}
