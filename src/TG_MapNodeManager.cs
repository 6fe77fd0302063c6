/*
 * Builds the map of a run as a grid of nodes and holds each node's serializable data.
 * GenerateNodeArrayInit seeds UnityEngine.Random and has nodeGenerator place the nodes. It then
 * types nodes on rows that have chance tables, types the remaining nodes from a limited pool under
 * a no-neighbour rule, sets icons, and picks the start and boss nodes.
 * GenerateNodeArrayFromSavedata rebuilds the grid from saved TG_NodeData. Each TG_NodeData keeps
 * its own seed list, and its Generate methods swap the global random state to the current seed
 * around their draws, then restore it.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wraps one battle data reference so it can be serialized as part of a node.
/// </summary>
[System.Serializable]
public class TG_NodeBattleData
{
    [SerializeField]
    private TG_BattleData m_BattleData;

    public TG_BattleData BattleData { get => m_BattleData; set => m_BattleData = value; }

    public void AssignBattleData(TG_BattleData newBattleData)
    {
        BattleData = newBattleData;
    }
}

[System.Serializable]
public class TG_NodeBossData
{
    public string BossId;

    /// <summary>
    /// Stores only the ID string taken from the boss asset, not the asset itself.
    /// </summary>
    public void AssignBossData(TG_SO_Boss bossData)
    {
        BossId = bossData.BossID;
    }
}




/// <summary>
/// Serializable state of one map node: its type, grid indices, draw offset, links to following
/// nodes by grid index, seeds for its random choices, the chosen event passage and its shop stock.
/// </summary>
[System.Serializable]
public class TG_NodeData
{
    public enum NODETYPE
    {
        SHOP,
        REST,
        EVENT,
        BATTLE,
        ELITE,
        BOSS,
    }


    [SerializeField]
    private TG_NodeShopData m_NodeShopData;
    [SerializeField]
    private NODETYPE m_NodeType;
    [SerializeField]
    private int m_NodeXIndex = 0;
    [SerializeField]
    private int m_NodeYIndex = 0;
    [SerializeField]
    private float m_NodeXOffset = 0;
    [SerializeField]
    private float m_NodeYOffset = 0;

    /// <summary>
    /// Following nodes are kept as (x, y) grid indices rather than references, so the links can be
    /// serialized; TG_Node.AssignNextNodesToData fills this list.
    /// </summary>
    [SerializeField]
    private List<Vector2> m_NextNodesIndex;

    /// <summary>
    /// ---------------------------------- Random Seed
    /// </summary>
    private int currentSeedIndex = 0;
    /// <summary>
    /// currentSeedIndex is private and has no SerializeField, so Unity serialization does not keep
    /// it and it starts at 0 on a fresh instance.
    /// </summary>
    public List<int> randomSeeds;
    [SerializeField]
    private string m_NodeEventPassageName = "";




    /// <summary>
    /// Returns the seed at the current index plus modifier; an index past the end falls back to the
    /// first seed instead of wrapping, e.g. with 10 seeds, index 8 and modifier 3 give 11, so
    /// seeds[0] is returned.
    /// </summary>
    public int ReturnRandomSeed(int modifier = 0)
    {
        int index = currentSeedIndex + modifier;

        if (index >= randomSeeds.Count)
        {
            index = 0;
        }

        return randomSeeds[index];
    }
    /// <summary>
    /// Advances to the next seed so later Generate calls use a different seed, wrapping from the
    /// last seed back to 0.
    /// </summary>
    public void MoveSeed()
    {
        currentSeedIndex += 1;
        if (currentSeedIndex >= randomSeeds.Count)
        {
            currentSeedIndex = 0;
        }
    }
    public void AssignRandomSeed(List<int> randomSeeds)
    {
        this.randomSeeds = randomSeeds;
    }
    public NODETYPE NodeType { get => m_NodeType; set => m_NodeType = value; }
    public int NodeXIndex { get => m_NodeXIndex; set => m_NodeXIndex = value; }
    public int NodeYIndex { get => m_NodeYIndex; set => m_NodeYIndex = value; }
    public float NodeXOffset { get => m_NodeXOffset; set => m_NodeXOffset = value; }
    public float NodeYOffset { get => m_NodeYOffset; set => m_NodeYOffset = value; }
    public List<Vector2> NextNodes { get => m_NextNodesIndex; set => m_NextNodesIndex = value; }
    public TG_NodeShopData NodeShopData { get => m_NodeShopData; set => m_NodeShopData = value; }
    public string NodeEventPassageName { get => m_NodeEventPassageName; set => m_NodeEventPassageName = value; }

    /// <summary>
    /// Replaces the seed list with 10 seeds from 0 to 9999, since int Random.Range excludes its
    /// maximum; they come from whatever the global random state is at the time of the call.
    /// </summary>
    public void GenerateRandomSeeds()
    {
        int seedAmount = 10;

        List<int> randomSeedList = new List<int>();
        for (int i = 0; i < seedAmount; i++)
        {
            int seed = UnityEngine.Random.Range(0, 10000);
            randomSeedList.Add(seed);
        }

        AssignRandomSeed(randomSeedList);
    }
    /// <summary>
    /// Picks a battle event passage under the node's current seed, leaving out passages listed in
    /// seenEvents; the same seed, database and seen list give the same passage.
    /// </summary>
    public void GenerateBattleData(List<string> seenEvents = null)
    {
        //---------------------------------------------------------Save previous random state
        UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
        //-------------------------------------------- Init random state with random seed
        UnityEngine.Random.InitState(ReturnRandomSeed());

        // The list is copied so removing seen passages leaves the database list unchanged.
        List<string> starterPassages = new List<string>(MyTools_GenericSingleton<TG_WorldMap>.Instance.eventDatabase.battleEventStarterPassagesID);

        if (seenEvents != null)
        {
            // Walks backwards so RemoveAt does not shift entries that have not been checked yet.
            for (int i = starterPassages.Count - 1; i >= 0; i--)
            {
                if (seenEvents.Contains(starterPassages[i]))
                {
                    starterPassages.RemoveAt(i);
                }
            }
        }
        // When every battle passage has been seen, the random-event pool is used unfiltered, so a
        // seen event can come up again.
        if (starterPassages.Count == 0)
        {
            Debug.Log("Out of random events, pick random for failsafe");
            starterPassages = MyTools_GenericSingleton<TG_WorldMap>.Instance.eventDatabase.randomEventStarterPassagesID;
        }


        // Int Random.Range excludes its maximum, so a non-empty list always yields a valid index.
        int indexOfEvent = UnityEngine.Random.Range(0, starterPassages.Count);

        NodeEventPassageName = starterPassages[indexOfEvent];

        //---------------------------------------------------------Revert random state
        UnityEngine.Random.state = priorRandomState;
    }
    /// <summary>
    /// Leaves the random state alone: the elite passage follows from the sector number and the
    /// count of elite events met in this sector, both read from save data.
    /// </summary>
    public void GenerateEliteData()
    {
        TG_Scenario scenario = MyTools_GenericSingleton<TG_WorldMap>.Instance.scenarioDataContainer.scenarioData;
        int sectorNum = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SectorNum;
        int eliteEventEncountered = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.EliteEventEncounteredThisSector;

        NodeEventPassageName = scenario.GetEliteEventID(sectorNum, eliteEventEncountered);
    }
    /// <summary>
    /// GetBossEventID runs under the node's seed, so any UnityEngine.Random draw inside it follows
    /// that seed.
    /// </summary>
    public void GenerateBossData()
    {
        //---------------------------------------------------------Save previous random state
        UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
        //-------------------------------------------- Init random state with random seed
        UnityEngine.Random.InitState(ReturnRandomSeed());


        TG_Scenario scenario = MyTools_GenericSingleton<TG_WorldMap>.Instance.scenarioDataContainer.scenarioData;
        int sectorNum = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SectorNum;

        NodeEventPassageName = scenario.GetBossEventID(sectorNum);

        //---------------------------------------------------------Revert random state
        UnityEngine.Random.state = priorRandomState;
    }
    /// <summary>
    /// An explicit eventID is stored as-is with no seeding. Only the empty default triggers a
    /// seeded pick from the random-event pool, filtered by seenEvents the same way as in
    /// GenerateBattleData.
    /// </summary>
    public void GenerateEventData(string eventID = "", List<string> seenEvents = null)
    {
        if (eventID == "")
        {
            //---------------------------------------------------------Save previous random state
            UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
            //-------------------------------------------- Init random state with random seed
            UnityEngine.Random.InitState(ReturnRandomSeed());

            List<string> starterPassages = new List<string>(MyTools_GenericSingleton<TG_WorldMap>.Instance.eventDatabase.randomEventStarterPassagesID);


            if (seenEvents != null)
            {
                for (int i = starterPassages.Count - 1; i >= 0; i--)
                {
                    if (seenEvents.Contains(starterPassages[i]))
                    {
                        starterPassages.RemoveAt(i);
                    }
                }
            }
            if (starterPassages.Count == 0)
            {
                Debug.Log("Out of random events, pick random for failsafe");
                starterPassages = MyTools_GenericSingleton<TG_WorldMap>.Instance.eventDatabase.randomEventStarterPassagesID;
            }
            int indexOfEvent = UnityEngine.Random.Range(0, starterPassages.Count);

            NodeEventPassageName = starterPassages[indexOfEvent];

            //---------------------------------------------------------Revert random state
            UnityEngine.Random.state = priorRandomState;
        }
        else
        {
            NodeEventPassageName = eventID;
        }

    }
    /// <summary>
    /// Picks a shop passage under the node's seed. The list is read directly with no seen-events
    /// filter, and it is not modified, so no copy is made.
    /// </summary>
    public void GenerateShopData()
    {
        //---------------------------------------------------------Save previous random state
        UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
        //-------------------------------------------- Init random state with random seed
        UnityEngine.Random.InitState(ReturnRandomSeed());

        List<string> starterPassages = MyTools_GenericSingleton<TG_WorldMap>.Instance.eventDatabase.shopEventStarterPassagesID;
        int indexOfEvent = UnityEngine.Random.Range(0, starterPassages.Count);

        NodeEventPassageName = starterPassages[indexOfEvent];

        //---------------------------------------------------------Revert random state
        UnityEngine.Random.state = priorRandomState;
    }
    /// <summary>
    /// Rebuilds the shop stock under the node's seed, replacing any earlier TG_NodeShopData. Squad,
    /// spell and utility cards go into one deck inventory in that order, and relics go into a
    /// separate inventory; upgradedChance is passed to each card pool.
    /// </summary>
    public void GenerateShopInventory(int upgradedChance)
    {
        //---------------------------------------------------------Save previous random state
        UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
        //-------------------------------------------- Init random state with random seed
        UnityEngine.Random.InitState(ReturnRandomSeed());

        m_NodeShopData = new TG_NodeShopData();

        List<TG_SO_CardData> cardInventory = new List<TG_SO_CardData>();

        //------------------------------------------------------------------SQUAD CARDS

        int squadAmount = (int)MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.SHOP_SQUAD_INVENTORY_AMOUNT.GetRoundedRandomValue();
        var squadCardList = MyTools_GenericSingleton<TG_WorldMap>.Instance.squadDatabase.GetRandomCardDataListFromShopPool(0, squadAmount, upgradedChance);
        cardInventory.AddRange(squadCardList);

        //------------------------------------------------------------------SPELL CARDS

        int spellAmount = (int)MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.SHOP_SPELL_INVENTORY_AMOUNT.GetRoundedRandomValue();
        var spellCardList = MyTools_GenericSingleton<TG_WorldMap>.Instance.spellDatabase.GetRandomCardDataListFromShopPool(0, spellAmount, upgradedChance);
        cardInventory.AddRange(spellCardList);

        //------------------------------------------------------------------UTILITY CARDS

        int utilityAmount = (int)MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.SHOP_UTILITY_INVENTORY_AMOUNT.GetRoundedRandomValue();
        var utilityCardList = MyTools_GenericSingleton<TG_WorldMap>.Instance.utilityDatabase.GetRandomCardDataListFromShopPool(0, utilityAmount, upgradedChance);
        cardInventory.AddRange(utilityCardList);


        // Cards are drawn before relics; changing this order changes the sequence of seeded draws
        // and so the stock produced for a given seed.
        m_NodeShopData.AssignDeckInventory(cardInventory);

        //------------------------------------------------------------------RELIC
        int relicAmount = (int)MyTools_GenericSingleton<TG_WorldMap>.Instance.gameParameters.SHOP_RELIC_INVENTORY_AMOUNT.GetRoundedRandomValue();
        var relicList = MyTools_GenericSingleton<TG_WorldMap>.Instance.relicDatabase.GetRandomRelicDataListFromShopPool(0, relicAmount);

        m_NodeShopData.AssignRelicInventory(relicList);

        //---------------------------------------------------------Revert random state
        UnityEngine.Random.state = priorRandomState;
    }
}

[System.Serializable]
public class TG_NodeEventData
{

}






/// <summary>
/// Owns the grid of TG_Node objects, indexed nodeArray[y][x], and fills it either randomly from
/// mapNodeConfiguration or from save data.
/// </summary>
public class TG_MapNodeManager : MonoBehaviour
{

    public TG_SO_MapNodeConfiguration mapNodeConfiguration;
    public TG_NodeGenerator nodeGenerator;

    /// <summary>
    /// Jagged array of mapSizeY rows, each with mapSizeX entries; entries that stay null are empty
    /// grid cells.
    /// </summary>
    public TG_Node[][] nodeArray;

    [Space(5)]
    public const int nodeIconsLabelWidth = 100;

    /// <summary>
    /// Only BATTLE, SHOP, EVENT, ELITE and REST have an icon here. A BOSS node keeps whatever
    /// sprite it already had, and the starting node's icon replaces its type icon.
    /// </summary>
    [BoxGroup("Node Icons"), VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite startingNodeIcon;
    [VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite shopNodeIcon;
    [VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite battleNodeIcon;
    [VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite eliteNodeIcon;
    [VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite eventNodeIcon;
    [VerticalGroup("Node Icons/Split"), LabelWidth(nodeIconsLabelWidth)]
    public Sprite restNodeIcon;

    [Space(5)]
    [ShowInInspector, ReadOnly]
    private TG_Node m_StartingNode;
    [ShowInInspector, ReadOnly]
    private TG_Node m_FinalNode;
    public TG_Node StartingNode { get => m_StartingNode; set => m_StartingNode = value; }
    public TG_Node FinalNode { get => m_FinalNode; set => m_FinalNode = value; }

    /// <summary>
    /// Per-row weighted table: chancesAmount is the total weight, and each entry covers one slice
    /// of the range from 0 to chancesAmount.
    /// </summary>
    public class TG_NodeChancesAtYTempContainer
    {
        public int yIndex;
        public int chancesAmount;

        public List<TG_NodeChancesTempContainer> nodeChancesTempContainer;
    }
    /// <summary>
    /// One node type with its slice of the cumulative weight range.
    /// </summary>
    public class TG_NodeChancesTempContainer
    {
        public TG_NodeData.NODETYPE nodeType;
        public TG_MinMax minMax;
    }

    /// <summary>
    /// Passes mapNodeConfiguration to nodeGenerator; call it before the generate methods so the
    /// generator works from the same configuration.
    /// </summary>
    public void Init()
    {
        nodeGenerator.Init(mapNodeConfiguration);
    }
    /// <summary>
    /// Allocates rows and draws the limited type pool, then lets nodeGenerator place nodes. It
    /// types the nodes on table rows first, then the rest under the non-consecutive rule, and
    /// finally sets the start and boss nodes. Every UnityEngine.Random draw in between follows
    /// randomSeed, and the prior global state is restored at the end.
    /// </summary>
    public void GenerateNodeArrayInit(int randomSeed)
    {

        nodeArray = new TG_Node[mapNodeConfiguration.mapSizeY][];

        //---------------------------------------------------------Save previous random state
        UnityEngine.Random.State priorRandomState = UnityEngine.Random.state;
        //-------------------------------------------- Init random state with random seed
        UnityEngine.Random.InitState(randomSeed);

        //---------------------------- Random Node Types
        List<TG_NodeData.NODETYPE> randomNodes = new List<TG_NodeData.NODETYPE>();
        // Builds the pool of types with limited counts, e.g. REST with min 2 and max 5 adds 2, 3
        // or 4 REST entries, since int Random.Range excludes the max. Each later assignment
        // removes one matching entry, so the pool holds what is still owed.
        foreach (TG_SO_MapNodeConfiguration.NodeInfoAmount nodeInfoAmount in mapNodeConfiguration.randomNodeTypesToAssign)
        {
            int randomAmount = Random.Range(nodeInfoAmount.minAmount, nodeInfoAmount.maxAmount);
            for (int i = 0; i < randomAmount; i++)
            {
                randomNodes.Add(nodeInfoAmount.nodeType);
            }
        }


        // Rows must have their columns before GenerateRandomNodes receives nodeArray to fill.
        for (int y = 0; y < mapNodeConfiguration.mapSizeY; y++)
        {
            nodeArray[y] = new TG_Node[mapNodeConfiguration.mapSizeX];
        }

        // Returns, per row, the nodes still needing a type; the outer index is used as the y row
        // below.
        List<List<TG_Node>> availableNodesForRandomNonConsecutive = nodeGenerator.GenerateRandomNodes(nodeArray, 0, mapNodeConfiguration.mapSizeY - 1, randomSeed);



        //---------------------------------------------------- Random Node based on y

        List<TG_NodeChancesAtYTempContainer> node_chancesAtYList_TEMP = new List<TG_NodeChancesAtYTempContainer>();

        // Turns each row's weights into abutting ranges, e.g. BATTLE 50, EVENT 30 and SHOP 20 give
        // BATTLE 0 to 50, EVENT 50 to 80, SHOP 80 to 100, and chancesAmount 100.
        foreach (TG_SO_MapNodeConfiguration.NodeChancesAtY nodeChancesAtY in mapNodeConfiguration.nodeChancesAtY)
        {
            TG_NodeChancesAtYTempContainer node_ChancesAtY_TEMP = new TG_NodeChancesAtYTempContainer();
            node_ChancesAtY_TEMP.yIndex = nodeChancesAtY.yIndex;

            List<TG_NodeChancesTempContainer> node_ChancesTEMP = new List<TG_NodeChancesTempContainer>();
            int currentMax = 0;
            foreach (TG_SO_MapNodeConfiguration.NodeChances nodeChances in nodeChancesAtY.nodeChances)
            {
                TG_NodeChancesTempContainer node_ChanceTEMP = new TG_NodeChancesTempContainer();
                node_ChanceTEMP.nodeType = nodeChances.nodeType;
                node_ChanceTEMP.minMax = new TG_MinMax(currentMax, currentMax + nodeChances.chances);
                node_ChancesTEMP.Add(node_ChanceTEMP);

                currentMax += nodeChances.chances;
            }
            node_ChancesAtY_TEMP.nodeChancesTempContainer = node_ChancesTEMP;

            node_ChancesAtY_TEMP.chancesAmount = currentMax;

            node_chancesAtYList_TEMP.Add(node_ChancesAtY_TEMP);
        }
        foreach (TG_NodeChancesAtYTempContainer node_chancesAtY_TEMP in node_chancesAtYList_TEMP)
        {
            // A table whose yIndex lies beyond the returned list is skipped; otherwise every node
            // left in that row is typed from the table until the row is empty.
            if (node_chancesAtY_TEMP.yIndex < availableNodesForRandomNonConsecutive.Count)
            {
                while (availableNodesForRandomNonConsecutive[node_chancesAtY_TEMP.yIndex].Count > 0)
                {
                    // Nodes in the row are visited in random order.
                    int randomIntCol = Random.Range(0, availableNodesForRandomNonConsecutive[node_chancesAtY_TEMP.yIndex].Count);
                    TG_Node rndNode = availableNodesForRandomNonConsecutive[node_chancesAtY_TEMP.yIndex][randomIntCol];


                    // Rolls from 0 to chancesAmount - 1; the first range that accepts the roll
                    // wins, and BATTLE is kept if none does.
                    int chanceOfNodeType = Random.Range(0, node_chancesAtY_TEMP.chancesAmount);
                    TG_NodeData.NODETYPE nodeType = TG_NodeData.NODETYPE.BATTLE;

                    foreach (TG_NodeChancesTempContainer node_ChancesTEMP in node_chancesAtY_TEMP.nodeChancesTempContainer)
                    {
                        if (node_ChancesTEMP.minMax.CheckIfNumberIsBetweenMinMax(chanceOfNodeType))
                        {
                            nodeType = node_ChancesTEMP.nodeType;
                            break;
                        }
                    }

                    // A type drawn here also uses up one matching entry of the limited pool;
                    // Remove takes the first match and does nothing if that type is absent.
                    if (randomNodes.Count > 0)
                    {
                        //---------------------- Eliminating the room types as to not increase the count
                        randomNodes.Remove(nodeType);
                    }

                    rndNode.AssignNodeType(nodeType);
                    // Removing the typed node is what ends the while loop once the row is done.
                    availableNodesForRandomNonConsecutive[node_chancesAtY_TEMP.yIndex].Remove(rndNode);


                    switch (rndNode.nodeData.NodeType)
                    {
                        case TG_NodeData.NODETYPE.BATTLE:
                            rndNode.SetImage(battleNodeIcon);
                            break;
                        case TG_NodeData.NODETYPE.SHOP:
                            rndNode.SetImage(shopNodeIcon);
                            break;
                        case TG_NodeData.NODETYPE.EVENT:
                            rndNode.SetImage(eventNodeIcon);
                            break;
                        case TG_NodeData.NODETYPE.ELITE:
                            rndNode.SetImage(eliteNodeIcon);
                            break;
                        case TG_NodeData.NODETYPE.REST:
                            rndNode.SetImage(restNodeIcon);
                            break;
                    }
                }
            }
        }

        // Nodes on rows without a chance table are pooled across all rows and typed next, in
        // random order, so their neighbours on table rows already have types to check against.
        List<TG_Node> leftoverAvailableNodesForNonConsecutive = new List<TG_Node>();
        foreach (List<TG_Node> nodeCol in availableNodesForRandomNonConsecutive)
        {
            leftoverAvailableNodesForNonConsecutive.AddRange(nodeCol);
        }

        //---------------------------------------------------- Random Node based on non Consecutive
        List<TG_NodeData.NODETYPE> availableNonConsecutiveNodes = new List<TG_NodeData.NODETYPE>();
        while (leftoverAvailableNodesForNonConsecutive.Count > 0)
        {
            int randomIntRow = Random.Range(0, leftoverAvailableNodesForNonConsecutive.Count);
            TG_Node rndLeftOverNode = leftoverAvailableNodesForNonConsecutive[randomIntRow];
            //-------------------------------------- This is the list of random non consecutive types to assign
            //---------------------------------- remove previous entries
            if (availableNonConsecutiveNodes.Count > 0)
            {
                // The list is reset on each pass, so when the limited pool is empty it stays empty
                // and the weighted fallback below is used.
                availableNonConsecutiveNodes.Clear();
            }
            // Candidates are the remaining pool entries minus any non-consecutive type already
            // present on a node linked before or after this one. Duplicates stay, so a type with
            // more pool entries is likelier to be chosen.
            if (randomNodes.Count > 0)
            {
                //---------------------------- Start off with available nodes in list
                availableNonConsecutiveNodes = new List<TG_NodeData.NODETYPE>(randomNodes);
                //-------------------------------------------------------------------- Check if this node type is in any of the neighbors
                foreach (TG_NodeData.NODETYPE nonConsecutiveNode in mapNodeConfiguration.nonConsecutiveNodeTypes)
                {
                    // Despite the variable names, this loop checks the following nodes and the
                    // next loop checks the preceding ones; together they cover both directions.
                    foreach (TG_Node prevNode in rndLeftOverNode.m_NextNodes)
                    {
                        if (prevNode.nodeData.NodeType == nonConsecutiveNode)
                        {
                            availableNonConsecutiveNodes.RemoveAll(nodeType => nodeType == nonConsecutiveNode);
                            break;
                        }
                    }
                    foreach (TG_Node nextNode in rndLeftOverNode.m_PreviousNodes)
                    {
                        if (nextNode.nodeData.NodeType == nonConsecutiveNode)
                        {
                            availableNonConsecutiveNodes.RemoveAll(nodeType => nodeType == nonConsecutiveNode);
                            break;
                        }
                    }
                }
            }

            // Picks a candidate uniformly and removes one matching pool entry, e.g. pool REST,
            // REST, SHOP with a SHOP neighbour and SHOP non-consecutive leaves REST, REST, so REST
            // is chosen and one REST stays.
            if (availableNonConsecutiveNodes.Count > 0)
            {
                int randomIntType = Random.Range(0, availableNonConsecutiveNodes.Count);
                TG_NodeData.NODETYPE randomNodeType = availableNonConsecutiveNodes[randomIntType];

                rndLeftOverNode.AssignNodeType(randomNodeType);
                randomNodes.Remove(availableNonConsecutiveNodes[randomIntType]);
            }
            else
            {
                // Fallback when no pool type fits: builds a weighted table from
                // remainingRandomNodeChances without any non-consecutive type found on a linked
                // node in either direction.
                List<TG_SO_MapNodeConfiguration.NodeChances> tempRemainingRandomNodeChances = new List<TG_SO_MapNodeConfiguration.NodeChances>(mapNodeConfiguration.remainingRandomNodeChances);
                List<TG_NodeData.NODETYPE> listOfExcludedConsecutiveNodes = new List<TG_NodeData.NODETYPE>();


                foreach (TG_NodeData.NODETYPE nonConsecutiveNode in mapNodeConfiguration.nonConsecutiveNodeTypes)
                {
                    foreach (TG_Node node in rndLeftOverNode.m_NextNodes)
                    {
                        if (node.nodeData.NodeType == nonConsecutiveNode)
                        {
                            listOfExcludedConsecutiveNodes.Add(nonConsecutiveNode);
                            break;
                        }
                    }
                    // Skips the second scan when the type is already excluded, so each type is
                    // listed at most once.
                    if (!listOfExcludedConsecutiveNodes.Contains(nonConsecutiveNode))
                    {
                        foreach (TG_Node node in rndLeftOverNode.m_PreviousNodes)
                        {
                            if (node.nodeData.NodeType == nonConsecutiveNode)
                            {
                                listOfExcludedConsecutiveNodes.Add(nonConsecutiveNode);
                                break;
                            }
                        }
                    }
                }
                for (int i = tempRemainingRandomNodeChances.Count - 1; i >= 0; i--)
                {
                    if (listOfExcludedConsecutiveNodes.Contains(tempRemainingRandomNodeChances[i].nodeType))
                    {
                        tempRemainingRandomNodeChances.RemoveAt(i);
                    }
                }

                var temp_NodeChances = GetRandomNodeChancesList(tempRemainingRandomNodeChances);


                // The last range's maxValue is the total weight. Unlike the per-row pass, this
                // loop has no break, so the last range that accepts the roll decides the type.
                int randomIntType = Random.Range(0, (int)temp_NodeChances[temp_NodeChances.Count - 1].minMax.maxValue);

                var randomNodeType = TG_NodeData.NODETYPE.BATTLE;

                foreach (TG_NodeChancesTempContainer temp_NodeChance in temp_NodeChances)
                {
                    if (temp_NodeChance.minMax.CheckIfNumberIsBetweenMinMax(randomIntType))
                    {
                        randomNodeType = temp_NodeChance.nodeType;
                    }
                }

                rndLeftOverNode.AssignNodeType(randomNodeType);
            }

            switch (rndLeftOverNode.nodeData.NodeType)
            {
                case TG_NodeData.NODETYPE.BATTLE:
                    rndLeftOverNode.SetImage(battleNodeIcon);
                    break;
                case TG_NodeData.NODETYPE.SHOP:
                    rndLeftOverNode.SetImage(shopNodeIcon);
                    break;
                case TG_NodeData.NODETYPE.EVENT:
                    rndLeftOverNode.SetImage(eventNodeIcon);
                    break;
                case TG_NodeData.NODETYPE.ELITE:
                    rndLeftOverNode.SetImage(eliteNodeIcon);
                    break;
                case TG_NodeData.NODETYPE.REST:
                    rndLeftOverNode.SetImage(restNodeIcon);
                    break;
            }
            // Removing by the picked index ends the loop once every leftover node has a type.
            leftoverAvailableNodesForNonConsecutive.RemoveAt(randomIntRow);
        }

        // The last non-null node in row 0 becomes the start, and its icon replaces its type icon.
        for (int x = 0; x < mapNodeConfiguration.mapSizeX; x++)
        {
            if (nodeArray[0][x] != null)
            {
                StartingNode = nodeArray[0][x];
            }
        }
        StartingNode.SetImage(startingNodeIcon);

        // The boss node is made before the random state is restored, so it also draws from the
        // seeded sequence.
        FinalNode = nodeGenerator.GenerateBossNode(nodeArray, mapNodeConfiguration.mapSizeY);

        //---------------------------------------------------------Revert random state
        UnityEngine.Random.state = priorRandomState;
    }


    /// <summary>
    /// Just return the list of temp containers based off of chances
    /// </summary>
    /// <param name="nodeChancesList"></param>
    /// <returns></returns>
    private List<TG_NodeChancesTempContainer> GetRandomNodeChancesList(List<TG_SO_MapNodeConfiguration.NodeChances> nodeChancesList)
    {
        // Builds the same cumulative ranges as the per-row tables, e.g. SHOP 10 and REST 30 give
        // SHOP 0 to 10 and REST 10 to 40; an empty input returns an empty list.
        List<TG_NodeChancesTempContainer> node_ChancesTEMP = new List<TG_NodeChancesTempContainer>();

        int currentMax = 0;
        foreach (TG_SO_MapNodeConfiguration.NodeChances nodeChances in nodeChancesList)
        {
            TG_NodeChancesTempContainer node_ChanceTEMP = new TG_NodeChancesTempContainer();
            node_ChanceTEMP.nodeType = nodeChances.nodeType;
            node_ChanceTEMP.minMax = new TG_MinMax(currentMax, currentMax + nodeChances.chances);
            node_ChancesTEMP.Add(node_ChanceTEMP);

            currentMax += nodeChances.chances;
        }
        return node_ChancesTEMP;
    }
    /// <summary>
    /// Rebuilds the grid from saved node data without touching the random state: nodeGenerator
    /// builds the nodes from the saved data, and this method then sets icons and the start and boss
    /// references.
    /// </summary>
    public void GenerateNodeArrayFromSavedata(TG_NodeData[][] nodeDataArray)
    {
        nodeArray = new TG_Node[mapNodeConfiguration.mapSizeY][];


        for (int y = 0; y < mapNodeConfiguration.mapSizeY; y++)
        {
            nodeArray[y] = new TG_Node[mapNodeConfiguration.mapSizeX];
        }

        List<List<TG_Node>> nodeTypeList = nodeGenerator.GenerateNodesFromSaveData(nodeArray, nodeDataArray);

        for (int y = 0; y < nodeTypeList.Count; y++)
        {
            for (int x = 0; x < nodeTypeList[y].Count; x++)
            {
                switch (nodeTypeList[y][x].nodeData.NodeType)
                {
                    case TG_NodeData.NODETYPE.BATTLE:
                        nodeTypeList[y][x].SetImage(battleNodeIcon);
                        break;
                    case TG_NodeData.NODETYPE.SHOP:
                        nodeTypeList[y][x].SetImage(shopNodeIcon);
                        break;
                    case TG_NodeData.NODETYPE.EVENT:
                        nodeTypeList[y][x].SetImage(eventNodeIcon);
                        break;
                    case TG_NodeData.NODETYPE.ELITE:
                        nodeTypeList[y][x].SetImage(eliteNodeIcon);
                        break;
                    case TG_NodeData.NODETYPE.REST:
                        nodeTypeList[y][x].SetImage(restNodeIcon);
                        break;
                }
            }
        }

        for (int x = 0; x < mapNodeConfiguration.mapSizeX; x++)
        {
            if (nodeArray[0][x] != null)
            {
                StartingNode = nodeArray[0][x];
            }
        }

        StartingNode.SetImage(startingNodeIcon);

        // The boss is looked up in the last saved row, nodeDataArray.Length - 1, which must lie
        // within nodeArray's mapSizeY rows; if no node there is BOSS, FinalNode keeps its earlier
        // value.
        for (int x = 0; x < mapNodeConfiguration.mapSizeX; x++)
        {
            if (nodeArray[nodeDataArray.Length - 1][x] != null)
            {
                if (nodeArray[nodeDataArray.Length - 1][x].nodeData.NodeType == TG_NodeData.NODETYPE.BOSS)
                {
                    FinalNode = nodeArray[nodeDataArray.Length - 1][x];
                }
            }
        }
    }

    /// <summary>
    /// Logs the grid one row per line with the highest y first: [0] empty cell, [1] node, [2] boss;
    /// e.g. row 0 "[1][0]" and row 1 "[2][0]" print "[2][0]" above "[1][0]".
    /// </summary>
    public void DebugCurrentNodeArray()
    {
        string finalDigit = "";
        string digit = "";
        string returnThisThing = "";
        for (int y = 0; y < mapNodeConfiguration.mapSizeY; y++)
        {
            digit = "";
            for (int x = 0; x < mapNodeConfiguration.mapSizeX; x++)
            {
                if (nodeArray[y][x] != null)
                {
                    if (nodeArray[y][x].nodeData.NodeType == TG_NodeData.NODETYPE.BOSS)
                    {
                        returnThisThing = "[2]";
                    }
                    else
                    {
                        returnThisThing = "[1]";
                    }
                }
                else
                {
                    returnThisThing = "[0]";
                }
                digit += returnThisThing;
            }
            finalDigit = digit + "\n" + finalDigit;
        }

        Debug.Log(finalDigit);
    }
}
