/*
 * A clickable map node that keeps links to the nodes before and after it and draws connector lines
 * to the following ones. It also copies its grid index, links, offset and seeds into its
 * TG_NodeData for saving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TG_Node : MonoBehaviour
{
    public TG_DrawLine drawLine;

    public TG_NodeData nodeData = new TG_NodeData();

    public int xIndex;
    public int yIndex;

    public Button button;
    public Image nodeImage;

    public List<TG_Node> m_PreviousNodes = new List<TG_Node>();
    public List<TG_Node> m_NextNodes = new List<TG_Node>();

    /// <summary>
    /// Sound is added in Awake and movement in Start, so a click plays the button sound before
    /// MoveToNode runs.
    /// </summary>
    private void Awake()
    {
        button.onClick.AddListener(MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayGenericButton);
    }

    private void Start()
    {
        button.onClick.AddListener(() =>
        {
            MyTools_GenericSingleton<TG_WorldMap>.Instance.MoveToNode(this, false, false, false, true);
        });

        gameObject.SetActive(true);
    }

    public void AssignArrayIndex(int xIdx, int yIdx)
    {
        xIndex = xIdx;
        yIndex = yIdx;
    }
    public void SetImage(Sprite image)
    {
        nodeImage.sprite = image;
    }

    /// <summary>
    /// Both add methods ignore duplicates, so each linked node appears once per list.
    /// </summary>
    public void AddNextNode(TG_Node node)
    {
        if (!m_NextNodes.Contains(node))
        {
            m_NextNodes.Add(node);
        }
    }
    public void AddPreviousNode(TG_Node node)
    {
        if (!m_PreviousNodes.Contains(node))
        {
            m_PreviousNodes.Add(node);
        }
    }
    public void DrawLineToNextNode()
    {
        foreach (TG_Node node in m_NextNodes)
        {
            drawLine.DrawLineConnector(transform.localPosition, node.gameObject.transform.localPosition);
        }
    }
    /// <summary>
    /// -------------------- Functions to pass data to node data
    /// </summary>
    /// <param name="nodeType"></param>
    public void AssignNodeType(TG_NodeData.NODETYPE nodeType)
    {
        nodeData.NodeType = nodeType;
    }
    public void AssignIndexToData(int x, int y)
    {
        nodeData.NodeXIndex = x;
        nodeData.NodeYIndex = y;
    }
    /// <summary>
    /// Reads each following node's saved indices, so AssignIndexToData must already have run on
    /// those nodes; otherwise their default 0, 0 is stored.
    /// </summary>
    public void AssignNextNodesToData()
    {
        nodeData.NextNodes = new List<Vector2>();
        foreach (TG_Node node in m_NextNodes)
        {
            nodeData.NextNodes.Add(new Vector2(node.nodeData.NodeXIndex, node.nodeData.NodeYIndex));
        }
    }
    public void AssignPositionOffsetToData(float x, float y)
    {
        nodeData.NodeXOffset = x;
        nodeData.NodeYOffset = y;
    }
    /// <summary>
    /// Draws 10 new seeds from the current global random state, replacing any earlier ones.
    /// </summary>
    public void AssignRandomSeedsToData()
    {
        nodeData.GenerateRandomSeeds();
    }
}
