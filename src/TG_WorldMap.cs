/*
 * Runs the world map: it builds or restores the node map from save data, pans the view, moves the
 * character between nodes and, by node type, starts an event passage, shop, rest or battle.
 * StartBattle writes enemy data, deck and result passage ids into the persistents and loads the
 * battle scene. On return, Init rebuilds the map and DoMoveToNode reads those persistents to play
 * the result and queue rewards. Reward helpers reseed UnityEngine.Random from the current node's
 * seed and then restore the previous state, so a node repeats its results. The interactedWithNode
 * save flag marks the current node as finished, which switches MoveToNode from resuming to saving
 * and advancing.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static TG_EventPersistents;


/// <summary>
/// Holds every database, UI and asset reference the map flow uses. Its public methods are the entry
/// points that UI callbacks and other components call. Start hands three of them to the event UI as
/// callbacks.
/// </summary>
public class TG_WorldMap : MyTools_GenericSingleton<TG_WorldMap>
{
    /// <summary>
    /// The main flow the map is in. UpdateCamera pans only in WORLD. StartEvent, OpenShop and
    /// OpenRest switch to EVENT, SHOP and REST, while EndEvent, FinishShopping, FinishResting and
    /// FinishDrafting switch back to WORLD.
    /// </summary>
    public enum NormalFlowState
    {
        WORLD,
        EVENT,
        SHOP,
        REST,
    }
    /// <summary>
    /// Popup layer tracked apart from the normal flow, so a popup can open over any normal state.
    /// Only one popup state is recorded at a time, and camera panning requires NONE.
    /// </summary>
    public enum SpecialFlowState
    {
        NONE,
        INVENTORY,
        SETTING,
    }

    /// <summary>
    /// Shared inspector label width for the asset references grouped below, so their labels line up
    /// in the Odin Inspector boxes.
    /// </summary>
    public const int scriptableObjectsLabelWidth = 100;
    [BoxGroup("Database Scriptable Objects")]
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_SquadDatabase squadDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_BossDatabase bossDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_SpellDatabase spellDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_UtilityCardDatabase utilityDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_RelicDatabase relicDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_EnemyArmyDataDatabase enemyArmyDataDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_EventDatabase eventDatabase;
    [VerticalGroup("Database Scriptable Objects/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_BattleDatabase battleDatabase;

    /// <summary>
    /// Battle and event state carried across the battle scene change. StartBattle writes enemy
    /// data, the deck, the win and lose passage ids and the event type here before loading the
    /// battle scene. DoMoveToNode and EndEvent read the result back after returning.
    /// </summary>
    [BoxGroup("Persistents"), Space(5)]
    [VerticalGroup("Persistents/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_Persistents persistents;
    /// <summary>
    /// Its ActiveRelics list is what the relic reward methods pass as the set of owned relics when
    /// picking a new one.
    /// </summary>
    [VerticalGroup("Persistents/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_RelicPersistents relicPersistents;

    /// <summary>
    /// gameParameters supplies the draft choice count, the upgrade choice count, the shop upgrade
    /// chance and the multiplier that turns a card's or relic's shop cost into the souls paid when
    /// a draft is skipped.
    /// </summary>
    [BoxGroup("Settings"), Space(5)]
    [VerticalGroup("Settings/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_SO_GameParameters gameParameters;
    [VerticalGroup("Settings/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)]
    [SerializeField] TG_SO_BattleTutorialData m_TutorialSettings;

    [BoxGroup("Data Containers"), Space(5)]
    [VerticalGroup("Data Containers/Split")]
    [LabelWidth(scriptableObjectsLabelWidth)] public TG_ScenarioDataContainer scenarioDataContainer;
    
    [Space(5)]
    [Header("Managers")]
    public TG_MapNodeManager mapNodeManager;

    [Space(5)]
    [Header("User Interfaces")]
    public TG_WorldMapUI worldMapUI;

    [Space(5)]
    [Header("Movables")]
    public RectTransform mapMovables;
    /// <summary>
    /// Upper limit for the local y of mapMovables. Start overwrites it with the starting local y,
    /// so any inspector value is replaced. The lower limit is the negated local y of the map's
    /// final node.
    /// </summary>
    public float maxMovableDownPos;
    /// <summary>
    /// Units added or removed each frame an arrow or W/S key is held. A scroll step moves
    /// mapMoveSpeed times twice the scroll delta.
    /// </summary>
    public float mapMoveSpeed;
    /// <summary>
    /// True only while DoMoveToNode's tweens run. Update skips camera input during that time, so
    /// dragging cannot fight the tween.
    /// </summary>
    [SerializeField, ReadOnly] bool isMovingToNode;


    [Space(5)]
    [Header("Debugger")]
    public TG_SO_WorldMapDebugger worldMapDebugger;

    [Space(5)]
    [Header("Variables")]
    public TG_Node currentNode;
    /// <summary>
    /// previousNormalState is written on every change but not read in this class.
    /// </summary>
    public NormalFlowState currentNormalState, previousNormalState;
    /// <summary>
    /// previousSpecialState lets CloseSettingMenu go back to the popup state that was active before
    /// settings opened.
    /// </summary>
    public SpecialFlowState currentSpecialState, previousSpecialState;

    [Header("Others")]
    [SerializeField] TG_SO_InitiateGameDataManager m_InitiateGameDataManager;
    /// <summary>
    /// Resolves single card, squad, spell, utility and relic rewards by id or by tier, each seeded
    /// with the current node's seed.
    /// </summary>
    [SerializeField] TG_SO_RewardResultManager rewardResultManager;
    /// <summary>
    /// Maps a node row to a tier and a tier to its reward table for normal, elite and boss battles.
    /// </summary>
    [SerializeField] TG_SO_NodeTierManager nodeTierManager;

    /// <summary>
    /// Character marker that DoMoveToNode tweens and then places onto the target node.
    /// </summary>
    public GameObject charaObject;
    /// <summary>
    /// World position of the pointer on the previous drag frame. Each drag frame moves the map by
    /// the y difference from this point.
    /// </summary>
    public Vector3 lastMousePos;
    /// <summary>
    /// Run seed read from save data in Init. It generates a new map and is shown in the node debug
    /// text.
    /// </summary>
    public int currentSeed;

    /// <summary>
    /// The map's starting local y is captured before Init, because both branches of Init start a
    /// move to a node, and DoMoveToNode clamps the view against maxMovableDownPos. EndEvent,
    /// OpenShop and PrepareBattle are handed to the event UI after Init, then world map music
    /// starts.
    /// </summary>
    void Start()
    {
        maxMovableDownPos = mapMovables.localPosition.y;

        Init();
        worldMapUI.eventUI.DelegateActions(EndEvent, OpenShop, PrepareBattle);

        MyTools_GenericSingleton<TG_AudioManager>.Instance.PlayWorldMapBgm();
    }

    /// <summary>
    /// Camera input is ignored while the move-to-node tween runs. Otherwise UpdateCamera checks
    /// whether the current flow states allow panning.
    /// </summary>
    void Update()
    {
        if (!isMovingToNode)
        {
            UpdateCamera();
        }
    }

    /// <summary>
    /// Queues the same souls, card draft and relic that an elite win produces, at the current tier.
    /// It passes null as the after-reward action, so unlike EndEvent it does not save or mark the
    /// node as passed. It relies on currentNode for every reward seed.
    /// </summary>
    public void GiveBattleRewards() //for debug
    {
        ResetRewardUI();
        GetBattleSoulsReward(EVENTTYPE.ELITE_BATTLE,true);
        DraftRandomCards(EVENTTYPE.ELITE_BATTLE, true);
        GetRandomRelicByTierRewards(EVENTTYPE.ELITE_BATTLE, true,true);
        CheckRewardUI(null);
    }

    /// <summary>
    /// Keys 2 to 5 trigger debug rewards, the debug panel, a win and a loss. Each branch returns,
    /// so only the first matching key pressed in a frame acts.
    /// </summary>
    void DebugCheatControl()
    {
        if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            GiveBattleRewards();
            return;
        }

        if(Input.GetKeyDown(KeyCode.Alpha3))
        {
            worldMapUI.debugUI.ShowDebugPanel();
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            GameOverWin();
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            GameOverLose();
        }
    }

    /// <summary>
    /// Pans the map vertically only when the normal state is WORLD and no popup is open. A held
    /// left button drags; otherwise held keys and then scrolling are checked in that order, and the
    /// first match returns, so only one input moves the map per frame. Every path clamps local y
    /// between the negated final node y and maxMovableDownPos. For example, with maxMovableDownPos
    /// 0 and a final node at local y 2000, the range is -2000 to 0.
    /// </summary>
    void UpdateCamera()
    {
        if (currentNormalState == NormalFlowState.WORLD && currentSpecialState == SpecialFlowState.NONE)
        {
            //hold
            if (Input.GetMouseButtonDown(0))
            {
                // Recording the press position first keeps the first drag frame from jumping by
                // the distance moved since the last drag.
                lastMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }

            if (Input.GetMouseButton(0))
            {
                //drag
                if (Input.GetMouseButton(0))
                {
                    Vector3 MouseWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Only the y part of the world-space pointer delta is applied, so the map
                    // never moves sideways. The stored position then advances so the next frame
                    // measures from here.
                    Vector3 diff = MouseWorldPos - lastMousePos;
                    mapMovables.gameObject.transform.Translate(0, diff.y, 0);
                    lastMousePos = MouseWorldPos;

                    // A drag past the top limit snaps back to maxMovableDownPos.
                    if (mapMovables.localPosition.y > maxMovableDownPos)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, maxMovableDownPos);
                    }

                    // A drag at or past the final node limit is pinned there and ends the frame's
                    // handling.
                    if (mapMovables.localPosition.y <= -mapNodeManager.FinalNode.transform.localPosition.y)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, -mapNodeManager.FinalNode.transform.localPosition.y);
                        return;
                    }
                }
            }
            else
            {
                //key down
                if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
                {
                    // The down keys raise y by one step and stop at maxMovableDownPos. For
                    // example, y -300 with speed 10 becomes -290, and y -5 becomes 0 instead of 5.
                    float targetDown = mapMovables.localPosition.y + mapMoveSpeed;
                    //to up
                    if (targetDown <= maxMovableDownPos)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, targetDown);
                        return;
                    }

                    mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, maxMovableDownPos);
                    return;
                }

                //key up
                if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
                {

                    // The up keys lower y by one step. A target at or below the final node limit
                    // is replaced by that limit.
                    float targetUp = mapMovables.localPosition.y - mapMoveSpeed;
                    //to down
                    if (targetUp > -mapNodeManager.FinalNode.transform.localPosition.y)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, targetUp);
                        return;
                    }

                    mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, -mapNodeManager.FinalNode.transform.localPosition.y);
                    return;
                }

                //scroll
                if (Input.mouseScrollDelta.y > 0)
                {
                    // A positive scroll lowers y by mapMoveSpeed times twice the delta. With delta
                    // 1 and speed 10 the map moves 20 units down in y, clamped at the final node
                    // limit.
                    float scroll = Input.mouseScrollDelta.y * 2;
                    float targetScroll = mapMovables.localPosition.y - mapMoveSpeed * scroll;
                    
                    if (targetScroll > -mapNodeManager.FinalNode.transform.localPosition.y)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, targetScroll);
                        return;
                    }

                    mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, -mapNodeManager.FinalNode.transform.localPosition.y);
                    return;
                }

                if(Input.mouseScrollDelta.y < 0)
                {
                    // A negative delta makes the subtraction raise y. For example, delta -1 with
                    // speed 10 adds 20, clamped at maxMovableDownPos.
                    float scroll = Input.mouseScrollDelta.y * 2;
                    float targetScroll = mapMovables.localPosition.y - mapMoveSpeed * scroll;

                    if (targetScroll <= maxMovableDownPos)
                    {
                        mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, targetScroll);
                        return;
                    }

                    mapMovables.localPosition = new Vector2(mapMovables.localPosition.x, maxMovableDownPos);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the HUD from save data, then either creates a new map or restores the saved one.
    /// Without saved node data, the map is generated from the run seed, stored and saved, and the
    /// character is placed on the starting node with its opening passage. With saved data, the map
    /// is rebuilt and GoToLastNode resumes at the stored node.
    /// </summary>
    void Init()
    {
        //Setting Health Text and Souls text at HUD
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health,MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
        worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);

        //Init HUD
        worldMapUI.Init();

        //Init Map, Generate Map and Node Randomly with seed data
        mapNodeManager.Init();

        currentSeed = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.randomSeed;

        // A null or empty node array means the run has no map yet, so this branch treats it as a
        // new run.
        TG_NodeData[][] data = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetNodeData();
        if (data == null || data.Length == 0)
        {
            //no data
            mapNodeManager.GenerateNodeArrayInit(currentSeed);
            // The node array goes into game data before SaveGame, so the written save already
            // contains the generated map.
            SaveNodeData(mapNodeManager.nodeArray);

            // SaveGame calls into the timer manager, so the save is skipped when no timer manager
            // exists.
            if (MyTools_GenericSingleton<TG_TimerManager>.Instance)
            {
                SaveGame();
            }

            //Move To first node
            MoveToNode(mapNodeManager.StartingNode, true, true, true, false);

            //show first event UI
            worldMapUI.eventUI.ShowUI();

            // The starting node is entered with event, battle and shop ignored and without
            // animation, so the opening passage is started here: the saved StartingEventPassage,
            // or a fixed fallback passage name when that is null or empty.
            string eventPassageName = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.StartingEventPassage;
            if (eventPassageName == null || eventPassageName == string.Empty)
            {
                eventPassageName = "event_gamestart_notutorial_1";
            }

            StartEvent(eventPassageName);
        }
        else
        {
            mapNodeManager.GenerateNodeArrayFromSavedata(data);

            // lastNodePosition keeps the column in x and the row in y, so (2, 5) selects
            // nodeArray[5][2]. An x of -1 marks a save in which the character was never placed.
            Vector2 pos = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.lastNodePosition;
            if (Mathf.Approximately(pos.x, -1f))
            {
                currentNode = null;
            }
            else
            {
                //move to last current node
                currentNode = mapNodeManager.nodeArray[(int)pos.y][(int)pos.x];
            }

            //resume to last node or event
            GoToLastNode();
        }

        // When the save container reports no assigned game data, new data is created with index 0
        // and the current seed, and then assigned.
        if (!MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.IsGameDataAssigned)
        {
            //debug
            TG_GameData debugGameData = TG_SaveDataManager.CreateNewSaveData(0, m_InitiateGameDataManager, currentSeed);
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.AssignGameData(debugGameData);
        }
    }

    /// <summary>
    /// Stops session timing and adds the session time to the saved total. It then tags the
    /// analytics result as a win when that manager exists and loads the game over scene.
    /// </summary>
    public void GameOverWin()
    {
        MyTools_GenericSingleton<TG_TimerManager>.Instance.StopSessionPlaytimeRecording();
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.PlayTime += MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeSession;
        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.gameResult = "WIN";
        }

        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.GAMEOVER, true, true);
    }

    /// <summary>
    /// Loads the same game over scene as a win. The result tag and the play time update happen only
    /// when the analytics manager exists.
    /// </summary>
    public void GameOverLose()
    {
        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.gameAnalytics.gameResult = "LOSE";
            MyTools_GenericSingleton<TG_TimerManager>.Instance.StopSessionPlaytimeRecording();
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.PlayTime += MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeSession;
        }

        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.GAMEOVER, true, true);
    }

    /// <summary>
    /// Stores the outgoing popup state before replacing it, so CloseSettingMenu can restore it.
    /// </summary>
    public void ChangeSpecialState(SpecialFlowState newState)
    {
        previousSpecialState = currentSpecialState;
        currentSpecialState = newState;
    }

    /// <summary>
    /// 主画面.
    /// イベント.
    /// ショップ.
    /// レスト.
    /// </summary>
    public void ChangeNormalState(NormalFlowState newState)
    {
        previousNormalState = currentNormalState;
        currentNormalState = newState;
    }

    /// <summary>
    /// Copies the base health left after a battle into save data and refreshes the HUD.
    /// DoMoveToNode calls it while handling a battle result, before the result passage runs.
    /// </summary>
    public void SetHealth()
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health = persistents.battlePersistents.remainingBaseHealth;
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    /// <summary>
    /// Only stores the array in game data; nothing reaches disk until SaveGame.
    /// </summary>
    public void SaveNodeData(TG_Node[][] nodeArray)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SaveNodeData(nodeArray);
    }

    /// <summary>
    /// Every start of the game run will have a
    /// different random seed that can be coded to
    /// this game data.
    /// </summary>
    /// <param name="randomSeed"></param>
    public void SaveSeed(int randomSeed)
    {
        // Only updates game data in memory; the seed is written with the next SaveGame.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.randomSeed = randomSeed;
    }

    /// <summary>
    /// When player comes back from battle, this is the method
    /// </summary>
    public void GoToLastNode()
    {
        //if last node is null
        if (currentNode == null)
        {
            // With no stored node, the run restarts at the starting node with the saved opening
            // passage, used as is. Otherwise the stored node is re-entered without skipping its
            // event or battle. MoveToNode's interactedWithNode check then decides whether the
            // node's content runs again, so a pending battle result can still be processed.
            MoveToNode(mapNodeManager.StartingNode, true, true, true, false);
            worldMapUI.eventUI.ShowUI();
            StartEvent(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.StartingEventPassage);

            return;
        }

        //got node event data (in this case generate random battle data)
        MoveToNode(currentNode, false, false, true, false);
    }

    /// <summary>
    /// Entry point for stepping onto a node. When game data says the current node was interacted
    /// with, choosing that same node re-enters it without event, battle or animation, and reopens
    /// the shop unless ignoreNodeShop is set. Choosing another node locks the old choices, records
    /// the new position, clears the flag and saves before moving. When the flag is clear, the
    /// position is recorded and the move starts without locking buttons or saving; Init and
    /// GoToLastNode resume this way.
    /// </summary>
    public void MoveToNode(TG_Node targetNode, bool ignoreNodeEvent = false, bool ignoreNodeBattle = false, bool ignoreNodeShop = false, bool doMovementAnimation = true)
    {
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.interactedWithNode)
        {
            if (currentNode == targetNode)
            {
                // The starting node never reopens a shop, even when it is the node being
                // re-entered.
                if (targetNode != mapNodeManager.StartingNode)
                {
                    // A shop node's button is left clickable, so the player can return to the shop
                    // after leaving it; that click comes back through this branch.
                    if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.SHOP)
                    {
                        if (!ignoreNodeShop)
                        {
                            persistents.eventPersistents.lastEventType = EVENTTYPE.SHOP;
                            OpenShop();
                        }

                        targetNode.button.interactable = true;
                    }
                }

                // Re-entering with both ignore flags set keeps the node's event or battle from
                // replaying. Skipping the animation keeps the view where it is.
                StartCoroutine(DoMoveToNode(targetNode, true, true, false));

                return;
            }


            //disable next node buttons
            if (currentNode != null)
            {
                // Locking every successor of the old node, plus the old node itself, leaves only
                // the buttons that DoMoveToNode enables for the new node.
                foreach (TG_Node node in currentNode.m_NextNodes)
                {
                    node.button.interactable = false;
                }

                currentNode.button.interactable = false;
            }

            // The new position and the cleared flag are saved before the move starts. A reload
            // then resumes at the new node with its content still pending.
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SetLastNodePosition(targetNode.xIndex, targetNode.yIndex);

            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.interactedWithNode = false;
            SaveGame();

            //start moving process
            StartCoroutine(DoMoveToNode(targetNode, ignoreNodeEvent, ignoreNodeBattle, doMovementAnimation));

            return;
        }

        // Without a finished interaction nothing is saved here; the position is only updated in
        // memory.
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SetLastNodePosition(targetNode.xIndex, targetNode.yIndex);

        //start moving process
        StartCoroutine(DoMoveToNode(targetNode, ignoreNodeEvent, ignoreNodeBattle, doMovementAnimation));
        return;
    }

    /// <summary>
    /// Builds a four-line text of seed, scenario id, node indices and node type, and sends it to
    /// the debug panel.
    /// </summary>
    public void DebugNodeInfo(TG_Node node)
    {
        string nodeDebugText = "";
        nodeDebugText += "Seed : " + currentSeed;
        nodeDebugText += "\n";
        nodeDebugText += "Scenario : " + MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.CurrentScenarioID;
        nodeDebugText += "\n";
        nodeDebugText += "Current Pos : " + "X:" + node.xIndex + ", " + "Y: " + node.yIndex;
        nodeDebugText += "\n";
        nodeDebugText += "Node Type : " + node.nodeData.NodeType;
        worldMapUI.debugUI.UpdateNodeDebugText(nodeDebugText);
    }

    /// <summary>
    /// Does nothing unless the debugger asset enables the debug panel. Battle ids are listed only
    /// when the event has a battle, and a shop event only adds its heading.
    /// </summary>
    public void DebugEventInfo(TG_Event targetEvent)
    {
        if(worldMapDebugger.showDebugPanel)
        {
            string debugText = "";

            debugText += "Event Id : " + targetEvent.event_id;
            debugText += "\n";
            debugText += "Event Attributes : ";
            debugText += "\n";

            if(targetEvent.battle != null)
            {
                debugText += "BATTLE : \n";
                debugText += "Battle ID : " + targetEvent.battle._battleID;
                debugText += "\n";
                debugText += "Win ID : " + targetEvent.battle._winID;
                debugText += "\n";
                debugText += "Lose ID : " + targetEvent.battle._loseID;
            }

            if(targetEvent.shop != null)
            {
                debugText += "SHOP : \n";
            }

            worldMapUI.debugUI.UpdateNodeEventText(debugText);
        }
    }

    /// <summary>
    /// Coroutine that places the view and the character on a node, then runs the node's content.
    /// currentNode is set first, so the rest of this method and any reward call it triggers read
    /// the new node.
    /// </summary>
    public IEnumerator DoMoveToNode(TG_Node targetNode, bool ignoreNodeEvent, bool ignoreNodeBattle, bool doMovementAnimation)
    {
        currentNode = targetNode;

        // The view target is the node's negated local y, clamped to the pan limits. For example, a
        // node at local y 500 gives -500 when the final node is further up.
        float targetY = -currentNode.transform.localPosition.y;
        Vector3 targetPos;

        if (targetY > maxMovableDownPos)
        {
            targetPos = new Vector2(mapMovables.localPosition.x, maxMovableDownPos);
        }else if(targetY <= -mapNodeManager.FinalNode.transform.localPosition.y)
        {
            targetPos = new Vector2(mapMovables.localPosition.x, -mapNodeManager.FinalNode.transform.localPosition.y);
        }
        else
        {
            targetPos = new Vector3(mapMovables.localPosition.x, targetY, mapMovables.localPosition.z);
        }

        // With animation, the 0.6 second map tween finishes before the 1 second character tween
        // starts. Camera input stays blocked for both.
        if (doMovementAnimation)
        {
            isMovingToNode = true;
            //wait for movement
            yield return mapMovables.DOLocalMove(targetPos, 0.6f).WaitForCompletion();
            yield return charaObject.transform.DOLocalMove(targetNode.transform.localPosition, 1f).WaitForCompletion();
            isMovingToNode = false;
        }

        // Positions are set directly afterwards, so the end state is the same with or without
        // animation.
        mapMovables.localPosition = targetPos;
        charaObject.transform.position = targetNode.transform.position;


        // Waits one frame before the next nodes are enabled and the node's content runs.
        yield return null;

        //activate next node buttons
        foreach (TG_Node node in currentNode.m_NextNodes)
        {
            // Only the new node's successors become clickable. MoveToNode locks them again when
            // the player moves on.
            node.button.interactable = true;
        }

        // Returning to the starting node after a finished battle reports that battle to analytics
        // and suppresses the node's event and battle. It then either ends the run on a loss or
        // clears battle and event state.
        if (targetNode == mapNodeManager.StartingNode)
        {
            //If back to start, reattempt the battle
            if (persistents.battlePersistents.haveDoneBattle)
            {
                if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                {
                    //BattleAnalytics : Check Battle Result
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.playTime = MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeBattle;
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.SendCurrentBattleAnalytics();
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.BattleAmount_Count++;
                }

                //ignore event and battle because can go back to start after fighting at the same node
                ignoreNodeEvent = true;
                ignoreNodeBattle = true;

                //clear the battle data if won
                if (persistents.battlePersistents.lastBattleResult == TG_BattlePersistents.BattleResult.LOSE)
                {
                    GameOverLose();
                }
                else
                {
                    persistents.eventPersistents.lastEventType = EVENTTYPE.NONE;
                    persistents.eventPersistents.haveDoneEvent = false;
                    persistents.battlePersistents.Reset();
                    persistents.eventPersistents.Reset();
                }
            }
        }


        // haveDoneEvent is cleared on every entry that runs node content. EndEvent sets it again
        // when a non-battle passage ends.
        if (!ignoreNodeEvent)
        {
            persistents.eventPersistents.haveDoneEvent = false;
            //check if it is event
            if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.EVENT)
            {
                //generate event when the last event is not normal battle
                //which is because that would cause to enter this if statement
                //twice because haveDoneEvent will set to true when finished event.
                if (persistents.eventPersistents.lastEventType != EVENTTYPE.NORMAL_BATTLE)
                {
                    //Step 1 Generate Event Data If Node does not have one already
                    string nodeEventPool = scenarioDataContainer.scenarioData.GetCustomEventFromYPos(GetCurrentSectorNum(), targetNode.nodeData.NodeYIndex);
                    List<string> seenRandomEvents = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.seenRandomEvents;
                    targetNode.nodeData.GenerateEventData(nodeEventPool, seenRandomEvents);

                    string passageName = targetNode.nodeData.NodeEventPassageName;
                    // The passage chosen for the node is recorded as seen before it starts.
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSeenRandomEvents(passageName);

                    //Step 2 Modify Current flow state and last event type
                    persistents.eventPersistents.lastEventType = EVENTTYPE.EVENT;
                    worldMapUI.eventUI.ShowUI();

                    StartEvent(passageName);
                }
            }
            else if(targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.SHOP)
            {
                // Shop nodes first play the passage that GenerateShopData sets on the node.
                // OpenShop, handed to the event UI in Start, opens the store itself.
                targetNode.nodeData.GenerateShopData();

                string shopPassageName = targetNode.nodeData.NodeEventPassageName;



                persistents.eventPersistents.lastEventType = EVENTTYPE.SHOP;
                worldMapUI.eventUI.ShowUI();
                StartEvent(shopPassageName);



                targetNode.button.interactable = true;
            }else if(targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.REST)
            {
                // Rest nodes skip passages and open the rest UI directly. FinishResting later
                // saves and returns to WORLD.
                OpenRest();
            }
        }

        if (!ignoreNodeBattle)
        {
            //This statement is  after story event for special story event
            if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.EVENT && persistents.battlePersistents.haveDoneBattle && persistents.eventPersistents.lastEventType == EVENTTYPE.NORMAL_BATTLE)
            {
                // Handles a battle started from an event node. PrepareBattle records such battles
                // as NORMAL_BATTLE, so after returning, the node is an EVENT with that last type.
                // Health from the battle is applied first, then the win or lose passage runs, or
                // EndEvent runs directly when that passage id is empty.
                SetHealth();
                if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                {
                    //BattleAnalytics : Check Battle Result
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.playTime = MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeBattle;
                    MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.SendCurrentBattleAnalytics();
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.BattleAmount_Count++;
                }

                if (persistents.battlePersistents.lastBattleResult == TG_BattlePersistents.BattleResult.WIN)
                {
                    string battleWinEventID = persistents.eventPersistents.battleWinEventID;
                    if(battleWinEventID != "")
                    {
                        worldMapUI.eventUI.ShowUI();
                        StartEvent(battleWinEventID);
                    }
                    else
                    {
                        EndEvent();
                    }

                }
                else
                {
                    string battleLoseEventID = persistents.eventPersistents.battleLoseEventID;
                    if(battleLoseEventID != "")
                    {
                        worldMapUI.eventUI.ShowUI();
                        StartEvent(battleLoseEventID);
                    }
                    else
                    {
                        EndEvent();
                    }
                }
            }

            // For battle and elite nodes, haveDoneBattle separates two cases. On a first visit the
            // battle is generated and its passage starts. On a return from the battle scene,
            // analytics are reported, health is applied and the result passage runs.
            if(targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.BATTLE || targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.ELITE)
            {
                if (!persistents.battlePersistents.haveDoneBattle)
                {
                    string passageName;

                    if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.BATTLE)
                    {
                        // Normal battles are generated against the seen battle list, while elites
                        // use GenerateEliteData without it. Both record the resulting passage as a
                        // seen battle.
                        List<string> Seen = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.seenBattleEvents;
                        targetNode.nodeData.GenerateBattleData(Seen);
                        persistents.eventPersistents.lastEventType = EVENTTYPE.NORMAL_BATTLE;
                    }
                    else if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.ELITE)
                    {

                        targetNode.nodeData.GenerateEliteData();
                        persistents.eventPersistents.lastEventType = EVENTTYPE.ELITE_BATTLE;
                    }

                    passageName = targetNode.nodeData.NodeEventPassageName;
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSeenBattleEvents(passageName);
                    worldMapUI.eventUI.ShowUI();
                    StartEvent(passageName);
                }
                //if newly come back and battle done
                else
                {
                    if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                    {
                        //BattleAnalytics : Check Battle Result
                        MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.playTime = MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeBattle;
                        MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.SendCurrentBattleAnalytics();
                        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.BattleAmount_Count++;
                    }

                    SetHealth();
                    if (persistents.battlePersistents.lastBattleResult == TG_BattlePersistents.BattleResult.WIN)
                    {

                        // An elite win is counted in game data before the win passage starts.
                        if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.ELITE)
                        {
                            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddEliteEncountered();
                        }

                        string battleWinEventID = persistents.eventPersistents.battleWinEventID;
                        if (battleWinEventID != "")
                        {
                            worldMapUI.eventUI.ShowUI();
                            StartEvent(battleWinEventID);
                        }
                        else
                        {
                            EndEvent();
                        }

                    }
                    else
                    {
                        string battleLoseEventID = persistents.eventPersistents.battleLoseEventID;
                        if (battleLoseEventID != "")
                        {
                            worldMapUI.eventUI.ShowUI();
                            StartEvent(battleLoseEventID);
                        }
                        else
                        {
                            EndEvent();
                        }
                    }
                }
            }
            else if (targetNode.nodeData.NodeType == TG_NodeData.NODETYPE.BOSS)
            {
                // Boss nodes follow the same first-visit and return pattern. On return, the win or
                // lose passage id stored by StartBattle is started.
                if (!persistents.battlePersistents.haveDoneBattle)
                {
                    persistents.eventPersistents.lastEventType = EVENTTYPE.BOSS_BATTLE;
                    targetNode.nodeData.GenerateBossData();
                    string passageName = targetNode.nodeData.NodeEventPassageName;
                    worldMapUI.eventUI.ShowUI();
                    StartEvent(passageName);
                }
                //if newly come back and battle done
                else
                {
                    if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
                    {
                        //BattleAnalytics : Check Battle Result
                        MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.playTime = MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeBattle;
                        MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.SendCurrentBattleAnalytics();
                        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.BattleAmount_Count++;
                    }

                    SetHealth();
                    if (persistents.battlePersistents.lastBattleResult == TG_BattlePersistents.BattleResult.WIN)
                    {
                        string battleWinEventID = persistents.eventPersistents.battleWinEventID;
                        worldMapUI.eventUI.ShowUI();
                        StartEvent(battleWinEventID);
                    }
                    else
                    {
                        string battleLoseEventID = persistents.eventPersistents.battleLoseEventID;
                        worldMapUI.eventUI.ShowUI();
                        StartEvent(battleLoseEventID);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Switches the normal flow to EVENT before the event UI starts the passage, so camera panning
    /// stays off while it plays. Callers that need the event UI visible show it before calling.
    /// </summary>
    public void StartEvent(string passageName)
    {
        ChangeNormalState(NormalFlowState.EVENT);
        worldMapUI.eventUI.StartEventByID(passageName);
    }

    /// <summary>
    /// Returns up to the configured number of distinct squads from one draftable pool fetch. The
    /// picks are seeded by randomSeed, so the same seed gives the same picks, and the previous
    /// global random state is restored. With 3 choices and a pool of 2, both squads are returned.
    /// </summary>
    public List<TG_SO_CardData> GetCardDraftData(int randomSeed)
    {
        Random.State oldState = Random.state;

        Random.InitState(randomSeed);

        List<TG_SO_CardData> draftData = new List<TG_SO_CardData>();

        List<TG_SO_SquadData> squadList = squadDatabase.GetRandomCardDataListFromDraftablePool<TG_SO_SquadData>(1, GetCurrentRandomNodeTier());

        int currentMaxChoiceAmount = gameParameters.STARTING_DRAFTING_REWARD_CHOICE_AMOUNT;
        if (currentMaxChoiceAmount > squadList.Count)
        {
            currentMaxChoiceAmount = squadList.Count;
        }


        for (int i = 0; i < currentMaxChoiceAmount; i++)
        {
            // Each pick is removed from the working list, so no squad is offered twice.
            int setRandomIndex = UnityEngine.Random.Range(0, squadList.Count);
            TG_SO_SquadData savedData = squadList[setRandomIndex];
            draftData.Add(savedData);
            squadList.RemoveAt(setRandomIndex);
        }

        Random.state = oldState;

        return draftData;
    }

    /// <summary>
    /// Closes the current passage. After a battle win it hides the event UI, queues rewards by
    /// battle type, removes destroyed cards from save data and resets battle and event state; a
    /// boss win then ends the run. Any battle loss ends the run as a loss. After a non-battle
    /// passage it marks the event done, saves the node as passed and returns to WORLD.
    /// </summary>
    public void EndEvent()
    {
        if (persistents.eventPersistents.lastEventType == EVENTTYPE.NORMAL_BATTLE ||
            persistents.eventPersistents.lastEventType == EVENTTYPE.ELITE_BATTLE ||
            persistents.eventPersistents.lastEventType == EVENTTYPE.BOSS_BATTLE)
        {
            //after battle event and the event is win event
            if (persistents.battlePersistents.lastBattleResult == TG_BattlePersistents.BattleResult.WIN)
            {
                worldMapUI.eventUI.HideUI();

                EVENTTYPE eventType = persistents.eventPersistents.lastEventType;

                switch (eventType)
                {
                    //normal card reward
                    case EVENTTYPE.NORMAL_BATTLE:
                        // ResetRewardUI clears earlier entries before the new rewards are added.
                        // CheckRewardUI receives SaveGameAfterPassingNode as the action to hand to
                        // the reward UI, so the node is marked passed through the reward flow, not
                        // here.
                        ResetRewardUI();
                        GetBattleSoulsReward(eventType, true);
                        DraftRandomCards(eventType, true);
                        //Souls , Normal Card
                        CheckRewardUI(SaveGameAfterPassingNode);
                        break;

                    //normal card reward and elite
                    case EVENTTYPE.ELITE_BATTLE:
                        ResetRewardUI();
                        GetBattleSoulsReward(eventType, true);
                        DraftRandomCards(eventType, true);
                        GetRandomRelicByTierRewards(EVENTTYPE.ELITE_BATTLE, true, true);
                        CheckRewardUI(SaveGameAfterPassingNode);
                        //Souls , Normal Card , Relic
                        break;

                    //no reward, the run ends
                    case EVENTTYPE.BOSS_BATTLE:
                        break;

                    default:
                        Debug.LogError("Invalid Event Type " + eventType);
                        break;
                }

                // Destroyed cards are taken from the battle state before that state is reset.
                persistents.battlePersistents.RemoveDestroyedCardsFromSaveData();
                persistents.battlePersistents.Reset();
                persistents.eventPersistents.Reset();

                if (eventType == EVENTTYPE.BOSS_BATTLE)
                {
                    GameOverWin();
                }
            }
            else
            {
                //battle losed
                GameOverLose();
            }
        }
        else
        {
            //Go back to last node instead of world map
            worldMapUI.eventUI.HideUI();

            // Marks that this node's passage has finished.
            persistents.eventPersistents.haveDoneEvent = true;

            // Saving needs both the save container and the timer manager, so it is skipped when
            // either is absent.
            if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance && MyTools_GenericSingleton<TG_TimerManager>.Instance)
            {
                SaveGameAfterPassingNode();
            }

            ChangeNormalState(NormalFlowState.WORLD);
        }
    }

    /// <summary>
    /// Marks the current node as finished and adds lastNodePosition to the passed nodes before
    /// writing. The next MoveToNode to another node then takes the saving path, and a reload
    /// re-enters this node without replaying it.
    /// </summary>
    public void SaveGameAfterPassingNode()
    {
        Debug.Log("savepass");
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.interactedWithNode = true;
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddPassedNode(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.lastNodePosition);
        //save data
        SaveGame();
    }

    /// <summary>
    /// Stops session timing, adds the session time to the total, writes game data and restarts
    /// timing. Every write of game data to disk in this class goes through here.
    /// </summary>
    public void SaveGame()
    {
        MyTools_GenericSingleton<TG_TimerManager>.Instance.StopSessionPlaytimeRecording();
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.PlayTime += MyTools_GenericSingleton<TG_TimerManager>.Instance.playTimeSession;
        TG_SaveDataManager.SaveGameData(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData);
        MyTools_GenericSingleton<TG_TimerManager>.Instance.StartSessionPlaytimeRecording();
    }

    /// <summary>
    /// Maps the current node's type to a battle event type. Elite and boss nodes keep their own
    /// type; every other node, including event nodes, counts as a normal battle. DoMoveToNode
    /// relies on this when the player returns to an event node.
    /// </summary>
    public void PrepareBattle(TG_Event.Battle battle)
    {
        EVENTTYPE battleEventType;

        if (currentNode.nodeData.NodeType == TG_NodeData.NODETYPE.BATTLE)
        {
            battleEventType = EVENTTYPE.NORMAL_BATTLE;
        }
        else if (currentNode.nodeData.NodeType == TG_NodeData.NODETYPE.ELITE)
        {
            battleEventType = EVENTTYPE.ELITE_BATTLE;
        }
        else if (currentNode.nodeData.NodeType == TG_NodeData.NODETYPE.BOSS)
        {
            battleEventType = EVENTTYPE.BOSS_BATTLE;
        }
        else if (currentNode.nodeData.NodeType == TG_NodeData.NODETYPE.EVENT)
        {
            battleEventType = EVENTTYPE.NORMAL_BATTLE;
        }
        else
        {
            battleEventType = EVENTTYPE.NORMAL_BATTLE;
        }

        StartBattle(battleEventType, battle._battleID, battle._winID, battle._loseID);
    }

    /// <summary>
    /// Battle means the event, not the actual battling.
    /// </summary>
    public void StartBattle(EVENTTYPE battleEventType, string battleID, string battleWinEventID, string battleLoseEventID)
    {
        //Prepare Data
        TG_BattleData battleDataContainer = null;
        //if battle iD is random, generate random battle data
        if (battleID == "random" || battleID == "")
        {
            // A battle id of "random" or an empty id is generated from the node's seed. Elite and
            // boss ids come from the sector boss data, while normal battles draw from the current
            // tier in the SNOW biome. The global random state is restored afterwards.
            UnityEngine.Random.State oldState = Random.state;

            Random.InitState(currentNode.nodeData.ReturnRandomSeed());

            if (battleEventType == EVENTTYPE.NORMAL_BATTLE)
            {

                battleDataContainer = battleDatabase.GetRandomBattleData(GetCurrentRandomNodeTier(), TG_Biome.SNOW);
            }
            else if (battleEventType == EVENTTYPE.ELITE_BATTLE)
            {
                battleID = GetCurrentSectorBossData().GetRandomEliteBattle(GetCurrentRandomNodeTier());
                battleDataContainer = battleDatabase.GetBattleDataByID(battleID);
            }
            else if (battleEventType == EVENTTYPE.BOSS_BATTLE)
            {
                battleID = GetCurrentSectorBossData().GetRandomBossBattle();
                battleDataContainer = battleDatabase.GetBattleDataByID(battleID);
            }

            Random.state = oldState;
        }
        else if (battleID != "")
        {
            battleDataContainer = battleDatabase.GetBattleDataByID(battleID);
        }

        // Enemy army, spawn pattern and map are copied into the battle persistents, then
        // SetBattlePersistents adds health and the deck.
        persistents.battlePersistents.enemyArmyData = battleDataContainer.armyData;
        persistents.battlePersistents.enemySpawnPattern = battleDataContainer.spawnPattern;
        persistents.battlePersistents.currentMapData = battleDataContainer.mapData;
        
        SetBattlePersistents();

        // The win and lose passage ids and the event type are stored, so DoMoveToNode and EndEvent
        // can act on the result after the battle scene returns.
        persistents.eventPersistents.battleWinEventID = battleWinEventID;
        persistents.eventPersistents.battleLoseEventID = battleLoseEventID;
        persistents.eventPersistents.lastEventType = battleEventType;

        if (MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance)
        {
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.ResetBattleResultAnalytics();
            MyTools_GenericSingleton<TG_DeltaDNAManager>.Instance.battleAnalytics.startingHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
        }

        // The battle tutorial is enabled only when the passage that started the battle is the
        // configured tutorial event, and it is cleared for every other battle.
        if (worldMapUI.eventUI.currentPassageName == m_TutorialSettings.m_TutorialEventName)
        {
            persistents.battlePersistents.m_ShowTutorialInBattle = true;
        }
        else
        {
            persistents.battlePersistents.m_ShowTutorialInBattle = false;
        }
        MyTools_GenericSingleton<TG_ChangeScreen>.Instance.ChangeScreen(TG_SceneNames.BATTLESCENE, true, true);
    }

    /// <summary>
    /// Copies health and max health into the battle persistents and builds the deck in the order
    /// squads, spells, utilities. Each owned save entry adds one card, so repeated entries in save
    /// data give repeated cards.
    /// </summary>
    public void SetBattlePersistents()
    {
        persistents.battlePersistents.remainingBaseHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
        persistents.battlePersistents.maxBaseHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;

        List<TG_SO_CardData> playerDeckList = new List<TG_SO_CardData>();
        List<TG_SquadSaveData> squeadSaveList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetAllOwnedSquadSaveData();
        for (int i = 0; i < squeadSaveList.Count; i++)
        {
            playerDeckList.Add(squadDatabase.GetCardDataById(squeadSaveList[i].CardID));
        }
        List<TG_SpellSaveData> spellSaveList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetAllOwnedSpellSaveData();
        for (int i = 0; i < spellSaveList.Count; i++)
        {
            playerDeckList.Add(spellDatabase.GetCardDataById(spellSaveList[i].CardID));
        }
        List<TG_UtilitySaveData> utilitySaveList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetAllOwnedUtilitySaveData();
        for (int i = 0; i < utilitySaveList.Count; i++)
        {
            playerDeckList.Add(utilityDatabase.GetCardDataById(utilitySaveList[i].CardID));
        }
  
        
        persistents.battlePersistents.playerDeckList = playerDeckList;
    }



    /// <summary>
    /// EndEvent runs first to close the shop passage. With lastEventType SHOP it takes the
    /// non-battle path, which saves the node as passed and sets WORLD, and the state is then
    /// switched to SHOP.
    /// </summary>
    public void OpenShop()
    {
        EndEvent();

        ChangeNormalState(NormalFlowState.SHOP);

        // The node's stock is generated only once, using the configured upgrade chance, so
        // reopening the same shop shows the same items.
        if (!currentNode.nodeData.NodeShopData.initialized)
        {
            currentNode.nodeData.GenerateShopInventory(gameParameters.SHOP_UPGRADED_CHANCE);
            currentNode.nodeData.NodeShopData.initialized = true;
        }

        worldMapUI.shopUI.ShowInventoryUI();

        InitShopInventory();
    }

    /// <summary>
    /// Returns both flow states to their defaults, hides the shop and saves the node as passed
    /// again.
    /// </summary>
    public void FinishShopping()
    {
        ChangeNormalState(NormalFlowState.WORLD);
        ChangeSpecialState(SpecialFlowState.NONE);

        worldMapUI.shopUI.HideInventoryUI();
        SaveGameAfterPassingNode();
    }

    /// <summary>
    /// Uses the node's built card and relic lists when they exist, and otherwise rebuilds them from
    /// stored ids. Ids the databases do not return are skipped, so a list of two ids with one
    /// unknown yields one card.
    /// </summary>
    public void InitShopInventory()
    {
        List<TG_SO_CardData> cardInventory = currentNode.nodeData.NodeShopData.GetDeckInventory();

        if (cardInventory == null)
        {
            cardInventory = new List<TG_SO_CardData>();
            foreach (string name in currentNode.nodeData.NodeShopData.shopSquadInventoryId)
            {
                TG_SO_CardData squadData = squadDatabase.GetCardDataById(name);
                if (squadData != null)
                {
                    cardInventory.Add(squadData);
                }
            }

            foreach (string name in currentNode.nodeData.NodeShopData.shopSpellInventoryId)
            {
                TG_SO_CardData spellData = spellDatabase.GetCardDataById(name);
                if (spellData != null)
                {
                    cardInventory.Add(spellData);
                }


            }

            foreach (string name in currentNode.nodeData.NodeShopData.shopUtilityInventoryId)
            {
                TG_SO_CardData utilityData = utilityDatabase.GetCardDataById(name);
                if (utilityData != null)
                {
                    cardInventory.Add(utilityData);
                }
            }

        }

        List<TG_SO_RelicData> relicInventory = currentNode.nodeData.NodeShopData.GetRelicInventory();
        if (relicInventory == null)
        {
            relicInventory = new List<TG_SO_RelicData>();
            foreach (string name in currentNode.nodeData.NodeShopData.shopRelicInventoryId)
            {
                TG_SO_RelicData relicData = relicDatabase.GetRelicDataByID(name);
                if (relicData != null)
                {
                    relicInventory.Add(relicData);
                }
            }
        }

        // Purchased ids and the node seed go to the shop UI together with the stock.
        List<string> purchasedSquad = currentNode.nodeData.NodeShopData.purchasedSquadIdList;
        List<string> purchasedSpell = currentNode.nodeData.NodeShopData.purchasedSpellIdList;
        List<string> purchasedUtility = currentNode.nodeData.NodeShopData.purchasedUtilityIdList;
        List<string> purchasedRelic = currentNode.nodeData.NodeShopData.purchasedRelicIdList;

        worldMapUI.shopUI.AssignShopRandomSeed(currentNode.nodeData.ReturnRandomSeed());
        worldMapUI.shopUI.AssignShopInventory(cardInventory, relicInventory, purchasedSquad, purchasedSpell, purchasedUtility, purchasedRelic);
    }

    /// <summary>
    /// Setting UI is a popup, thus it use different logic
    /// </summary>
    public void ShowSettingMenu()
    {
        // Acts as a toggle. A second call while settings are open goes through the settings UI's
        // Back instead of changing state here.
        if (currentSpecialState == SpecialFlowState.SETTING)
        {
            worldMapUI.settingUI.Back();
        }
        else
        {
            ChangeSpecialState(SpecialFlowState.SETTING);
            worldMapUI.settingUI.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restores the popup state saved by the last ChangeSpecialState. For example, settings opened
    /// over the inventory return to INVENTORY.
    /// </summary>
    public void CloseSettingMenu()
    {
        ChangeSpecialState(previousSpecialState);
    }

    /// <summary>
    /// Inventory UI is a popup, thus it use different logic
    /// </summary>
    public void OpenInventory()
    {
        // Toggles the inventory. Opening it loads the deck view and hides the settings window if
        // it is showing, since only one popup state is tracked.
        if(currentSpecialState == SpecialFlowState.INVENTORY)
        {
            CloseInventory();
        }
        else
        {
            ChangeSpecialState(SpecialFlowState.INVENTORY);
            InitInventory();
            worldMapUI.playerInventoryUI.StartBrowsing(TG_PlayerInventoryUI.State.DECK);

            if (worldMapUI.settingUI.IsWindowActive())
            {
                worldMapUI.settingUI.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Restores the filter buttons and the inventory button that the upgrade entry points hide.
    /// </summary>
    public void FinishUpgrade()
    {
        worldMapUI.playerInventoryUI.FinishUpgrading();
        worldMapUI.playerInventoryUI.SetFilterButtonVisibility(true);
        worldMapUI.inventoryButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds the inventory from save data as parallel lists, where the card or relic at each index
    /// belongs with the misc data at the same index. The deck lists squads, then spells, then
    /// utilities.
    /// </summary>
    public void InitInventory()
    {
        worldMapUI.playerInventoryUI.ShowInventoryUI();

        List<TG_SO_CardData> cardInventory = new List<TG_SO_CardData>();
        List<TG_InventoryMiscData> miscInventory = new List<TG_InventoryMiscData>();

        List<TG_SquadSaveData> squadSaveDataList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData;
        foreach (TG_SquadSaveData squadSaveData in squadSaveDataList)
        {
            TG_SO_CardData squadData = squadDatabase.GetCardDataById(squadSaveData.CardID);
            cardInventory.Add(squadData);
            miscInventory.Add(squadSaveData.inventoryMiscData);
        }

        List<TG_SpellSaveData> spellSaveDataList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SpellSaveData;
        foreach (TG_SpellSaveData spellSaveData in spellSaveDataList)
        {
            TG_SO_CardData spellData = spellDatabase.GetCardDataById(spellSaveData.CardID);
            cardInventory.Add(spellData);
            miscInventory.Add(spellSaveData.inventoryMiscData);
        }

        List<TG_UtilitySaveData> utilitySaveDataList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.UtilitySaveData;
        foreach (TG_UtilitySaveData utilitySaveData in utilitySaveDataList)
        {
            TG_SO_CardData utilityData = utilityDatabase.GetCardDataById(utilitySaveData.CardID);
            cardInventory.Add(utilityData);
            miscInventory.Add(utilitySaveData.inventoryMiscData);
        }

        worldMapUI.playerInventoryUI.AssignDeck(cardInventory, miscInventory);

        List<TG_SO_RelicData> relicInventory = new List<TG_SO_RelicData>();
        // A new list is assigned instead of clearing the old one, so the deck misc list already
        // passed to the UI is left unchanged.
        miscInventory = new List<TG_InventoryMiscData>();

        List<TG_RelicSaveData> relicSaveDataList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.RelicSaveData;
        foreach (TG_RelicSaveData relicSaveData in relicSaveDataList)
        {
            TG_SO_RelicData relicData = relicDatabase.GetRelicDataByID(relicSaveData.RelicID);
            relicInventory.Add(relicData);
            miscInventory.Add(relicSaveData.inventoryMiscData);
        }

        worldMapUI.playerInventoryUI.AssignRelic(relicInventory, miscInventory);
    }

    /// <summary>
    /// Clears the popup state and hides the inventory.
    /// </summary>
    public void CloseInventory()
    {
        ChangeSpecialState(SpecialFlowState.NONE);
        worldMapUI.playerInventoryUI.HideInventoryUI();
    }

    /// <summary>
    /// Reloads the deck from save data in discard mode and hides the inventory button until
    /// EndDiscard shows it again.
    /// </summary>
    public void StartSquadDiscard()
    {
        InitInventory();
        worldMapUI.playerInventoryUI.StartDiscarding(TG_PlayerInventoryUI.State.DECK);

        // In Unity UI later siblings draw on top, so the inventory is moved to the drafting UI's
        // index when it sits below it.
        if (worldMapUI.playerInventoryUI.transform.GetSiblingIndex() < worldMapUI.draftingUI.transform.GetSiblingIndex())
        {
            worldMapUI.playerInventoryUI.transform.SetSiblingIndex(worldMapUI.draftingUI.transform.GetSiblingIndex());
        }
        worldMapUI.inventoryButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same as squad discarding, without the sibling reorder; StartUtilityDiscard below does the
    /// same.
    /// </summary>
    public void StartSpellDiscard()
    {
        InitInventory();
        worldMapUI.playerInventoryUI.StartDiscarding(TG_PlayerInventoryUI.State.DECK);
        worldMapUI.inventoryButton.gameObject.SetActive(false);
    }

    public void StartUtilityDiscard()
    {
        InitInventory();
        worldMapUI.playerInventoryUI.StartDiscarding(TG_PlayerInventoryUI.State.DECK);
        worldMapUI.inventoryButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Relic discarding shows the inventory without reloading it from save data first.
    /// </summary>
    public void StartRelicDiscard()
    {
        worldMapUI.playerInventoryUI.ShowInventoryUI();
        worldMapUI.playerInventoryUI.StartDiscarding(TG_PlayerInventoryUI.State.RELIC);
        worldMapUI.inventoryButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs the action registered through AssignAfterDiscardingAction and clears it so it cannot
    /// run twice. It then returns to the inventory popup state and shows the inventory button.
    /// </summary>
    public void EndDiscard()
    {
        worldMapUI.playerInventoryUI.HideInventoryUI();
        if (AfterDiscardingAction != null)
        {
            AfterDiscardingAction();
            AfterDiscardingAction = null;
        }

        ChangeSpecialState(SpecialFlowState.INVENTORY);

        worldMapUI.inventoryButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Set by AssignAfterDiscardingAction and consumed once by EndDiscard; null means nothing runs
    /// after discarding.
    /// </summary>
    public System.Action AfterDiscardingAction;
    public void AssignAfterDiscardingAction(System.Action action)
    {
        AfterDiscardingAction = action;
    }

    /// <summary>
    /// Enters REST and starts the rest UI.
    /// </summary>
    public void OpenRest()
    {
        ChangeNormalState(NormalFlowState.REST);
        worldMapUI.restUI.StartResting();
    }

    /// <summary>
    /// FinishResting returns to WORLD and saves the node as passed.
    /// </summary>
    public void FinishResting()
    {
        ChangeNormalState(NormalFlowState.WORLD);
        SaveGameAfterPassingNode();
    }

    /// <summary>
    /// Derives a drafting seed from the node seed with an integer range that excludes its upper
    /// bound, so the value is 0 to 999. The global random state is restored before the seed goes to
    /// the drafting UI.
    /// </summary>
    public void DoSquadDrafting(List<TG_SO_CardData> squadDraftTempDataList)
    {
        ChangeNormalState(NormalFlowState.EVENT);
        worldMapUI.draftingUI.ShowDraftingUI(true);
        
        //use this to make sure this type of drafting activation is the same is the same every single time validation is restarted
        //and save the curernt state
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());
        int randomSeed = UnityEngine.Random.Range(0, 1000);

        Random.state = oldState;
        worldMapUI.draftingUI.SetRandomSeed(randomSeed);

        worldMapUI.draftingUI.StartCardDrafting(squadDraftTempDataList);
    }

    /// <summary>
    /// Offers up to STARTING_MAX_UPGRADE_CHOICES distinct upgrades, drawn from a copy of the
    /// squad's choice list so the asset list itself is not altered; 4 choices with a maximum of 2
    /// gives 2. The draws use the current global random state, not a node seed. A squad with no
    /// choices only logs a message.
    /// </summary>
    public void DoSquadUpgrade(TG_SO_SquadData squadData)
    {
        int squadUpgradeMaxChoice = gameParameters.STARTING_MAX_UPGRADE_CHOICES;

        //have choices
        if (squadData.SquadUpgradeChoiceData.Count > 0)
        {
            ChangeNormalState(NormalFlowState.EVENT);

            List<TG_SO_SquadData> squadDraftTempDataList = new List<TG_SO_SquadData>();
            List<TG_SO_SquadData> currentSquadUpgradeChoiceData = new List<TG_SO_SquadData>(squadData.SquadUpgradeChoiceData);

            if (currentSquadUpgradeChoiceData.Count < squadUpgradeMaxChoice)
            {
                squadUpgradeMaxChoice = currentSquadUpgradeChoiceData.Count;
            }

            for (int i = 0; i < squadUpgradeMaxChoice; i++)
            {
                int setRandomIndex = UnityEngine.Random.Range(0, currentSquadUpgradeChoiceData.Count);
                squadDraftTempDataList.Add(currentSquadUpgradeChoiceData[setRandomIndex]);
                currentSquadUpgradeChoiceData.RemoveAt(setRandomIndex);
            }

            worldMapUI.draftingUI.ShowDraftingUI(true);
            // Moves the drafting UI above the inventory, the reverse of the order set by
            // StartSquadDiscard.
            if (worldMapUI.draftingUI.transform.GetSiblingIndex() < worldMapUI.playerInventoryUI.transform.GetSiblingIndex())
            {
                worldMapUI.draftingUI.transform.SetSiblingIndex(worldMapUI.playerInventoryUI.transform.GetSiblingIndex());
            }
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData>(squadDraftTempDataList));
        }
        else
        {
            Debug.Log("Unit already at max level");
        }

    }

    /// <summary>
    /// Runs the pending after-drafting action before the drafting UI is hidden and cleared. The
    /// skip souls are then reset and the reward UI rechecks what is left.
    /// </summary>
    public void FinishDrafting()
    {
        ChangeNormalState(NormalFlowState.WORLD);

        //Execute action after drafting is to deal with the other reward waiting to execute
        worldMapUI.draftingUI.ExecuteAfterDraftingAction();

        worldMapUI.draftingUI.HideDraftingUI();
        worldMapUI.draftingUI.ClearCards();
        worldMapUI.draftingUI.ResetSoulRewardIfSkipped();
        worldMapUI.rewardUI.CheckRemainingOptions();
    }

    public void ResetRewardUI()
    {
        worldMapUI.rewardUI.ResetRewardUI();
    }

    /// <summary>
    /// With no queued reward buttons nothing is shown and the action is not handed on. With exactly
    /// one, that entry runs at once; with more, the reward UI checks the remaining options.
    /// </summary>
    public void CheckRewardUI(System.Action actionAfterTakingReward)
    {
        //Show UI, if no action, close UI
        if (worldMapUI.rewardUI.CurrentSpawnedButtonIndex > 0)
        {
            worldMapUI.rewardUI.ShowRewardUI(actionAfterTakingReward);
            if (worldMapUI.rewardUI.CurrentSpawnedButtonIndex == 1)
            {
                worldMapUI.rewardUI.RunFirstButtonInList();
            }
            else
            {
                worldMapUI.rewardUI.CheckRemainingOptions();
            }
        }
    }


    /// <summary>
    /// Resolves the tier, picks one card from the node seed and queues it. The skip souls are the
    /// shop cost times the multiplier, truncated: cost 120 with multiplier 0.25 gives 30. The
    /// queued lambda is what opens drafting with that single card.
    /// </summary>
    public void GetRandomCardByDistributionTier(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        int usedTier = tier;
        if (useCurrentTier)
        {
            usedTier = GetCurrentRandomNodeTier();
        }

        TG_SO_CardData cardDraftData = rewardResultManager.GetRandomCardByRewardDistributionTier(currentNode.nodeData.ReturnRandomSeed(), usedTier);

        int soulReward = (int)(cardDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        worldMapUI.rewardUI.AddCardReward(cardDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { cardDraftData });
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
        });
    }

    /// <summary>
    /// Draws the configured number of cards under the node seed. For each slot, the tier reward
    /// gives a card type and two numbers, which go to that type's draftable pool together with the
    /// cards already chosen.
    /// </summary>
    public void DraftRandomCards(EVENTTYPE eventType, bool useCurrentTier, int tier = 0, bool forced = false)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        TG_TierRewards curTierReward = GetTierRewards(eventType, useCurrentTier, tier);

        int currentMaxChoiceAmount = gameParameters.STARTING_DRAFTING_REWARD_CHOICE_AMOUNT;

        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();

        for (int i = 0; i < currentMaxChoiceAmount; i++)
        {
            TG_SO_CardData chosenCardData = null;

            (TG_CardType, int, int) cardTierReward = curTierReward.GetCardReward(true, true, true);

            // A type other than squad, spell or utility leaves the slot null.
            if (cardTierReward.Item1 == TG_CardType.SQUAD)
            {
                chosenCardData = squadDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);
            }
            else if (cardTierReward.Item1 == TG_CardType.SPELL)
            {
                chosenCardData = spellDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);
            }
            else if (cardTierReward.Item1 == TG_CardType.UTILITY)
            {
                chosenCardData = utilityDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);
            }

            cardDataList.Add(chosenCardData);
        }


        // The skip souls are the average of each card's truncated cost times the multiplier, using
        // integer division. Values 50, 75 and 100 give 75; values 50 and 75 give 62.
        int soulReward = 0;
        for (int i = 0; i < cardDataList.Count; i++)
        {
            soulReward += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }
        soulReward /= cardDataList.Count;

        worldMapUI.rewardUI.AddCardDrafting(soulReward, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(cardDataList);
        });

        // The global random state is restored only after the list is built; the queued lambda
        // itself draws nothing.
        Random.state = oldState;
    }

    /// <summary>
    /// Picks one squad for the given tier from the node seed and queues it as a single-card draft
    /// with its skip souls.
    /// </summary>
    public void GetRandomSquadByTier(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        TG_SO_SquadData cardDraftData = (TG_SO_SquadData)rewardResultManager.GetRandomSquadByCardTier(currentNode.nodeData.ReturnRandomSeed(), tier);

        int soulReward = (int)(cardDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        worldMapUI.rewardUI.AddSquadReward(cardDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { cardDraftData });
        });
    }

    /// <summary>
    /// Like DraftRandomCards, but the tier reward is asked for squads only, and the normal battle
    /// reward table is used.
    /// </summary>
    public void DraftRandomSquad(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int checkedTier = tier;
        if (useCurrentTier)
        {
            checkedTier = GetCurrentRandomNodeTier();
        }

        int currentMaxChoiceAmount = gameParameters.STARTING_DRAFTING_REWARD_CHOICE_AMOUNT;
        TG_TierRewards curTierReward = nodeTierManager.GetRandomBattleTierReward(checkedTier);
        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
        for (int i = 0; i < currentMaxChoiceAmount; i++)
        {
            (TG_CardType, int, int) cardTierReward = curTierReward.GetCardReward(true, false, false);
            TG_SO_CardData chosenCardData = squadDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);

            cardDataList.Add(chosenCardData);
        }

        int soulReward = 0;
        for (int i = 0; i < cardDataList.Count; i++)
        {
            soulReward += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }
        soulReward /= cardDataList.Count;

        worldMapUI.rewardUI.AddSquadDrafting(cardDataList, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(cardDataList);
        });

        Random.state = oldState;
    }

    /// <summary>
    /// Queues a specific squad, looked up by id, as a single-card draft.
    /// </summary>
    public void AcquireSquadById(string id, bool forced = false)
    {
        TG_SO_SquadData squadDraftData = rewardResultManager.GetSquadByID(id);
        int soulReward = (int)(squadDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        worldMapUI.rewardUI.AddSquadReward(squadDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { squadDraftData });
        });
    }

    /// <summary>
    /// Queues a reward that opens the inventory in upgrade mode, filtered to squads. Filters and
    /// the inventory button stay hidden until FinishUpgrade.
    /// </summary>
    public void LevelUpChosenSquad()
    {
        worldMapUI.rewardUI.AddChosenSquadLevelup(() =>
        {
            InitInventory();

            worldMapUI.playerInventoryUI.StartUpgrading(TG_PlayerInventoryUI.State.DECK);
            worldMapUI.playerInventoryUI.ShowDeckBasedOnCardTypeFilter(TG_CardType.SQUAD);
            worldMapUI.playerInventoryUI.SetFilterButtonVisibility(false);
            worldMapUI.inventoryButton.gameObject.SetActive(false);

            worldMapUI.rewardUI.CheckRemainingOptions();
        });
    }

    /// <summary>
    /// As a reward, the upgrade opens only when the queued entry runs; otherwise it opens at once.
    /// In both cases afterLevelupAction is handed to the inventory UI before upgrading starts.
    /// </summary>
    public void LevelUpChosenCard(bool isReward, System.Action afterLevelupAction = null)
    {
        if (isReward)
        {
            worldMapUI.rewardUI.AddChosenCardLevelup(() =>
            {
                worldMapUI.playerInventoryUI.AssignAfterUpgradingAction(afterLevelupAction);
                DoLevelUpChosenCard();
            });
        }
        else
        {
            worldMapUI.playerInventoryUI.AssignAfterUpgradingAction(afterLevelupAction);
            DoLevelUpChosenCard();
        }
    }

    /// <summary>
    /// Reloads the deck from save data and opens upgrade mode over all card types, with filters and
    /// the inventory button hidden.
    /// </summary>
    public void DoLevelUpChosenCard()
    {
        InitInventory();

        worldMapUI.playerInventoryUI.StartUpgrading(TG_PlayerInventoryUI.State.DECK);
        worldMapUI.playerInventoryUI.ShowDeckBasedOnCardTypeFilter(TG_CardType.ALL);
        worldMapUI.playerInventoryUI.SetFilterButtonVisibility(false);
        worldMapUI.inventoryButton.gameObject.SetActive(false);

        worldMapUI.rewardUI.CheckRemainingOptions();
    }

    /// <summary>
    /// Uses two seeds. The node seed picks which owned squad to upgrade, then that squad's own
    /// saved seed picks the two options, so the offer depends on the squad entry. If the squad has
    /// no upgrade choices, no panel is shown.
    /// </summary>
    public void LevelUpRandomSquad()
    {
        worldMapUI.rewardUI.AddRandomSquadLevelup(() =>
        {
            UnityEngine.Random.State oldState = Random.state;

            Random.InitState(currentNode.nodeData.ReturnRandomSeed());

            List<TG_SquadSaveData> sSD = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.SquadSaveData;
            int setRandomIndex = UnityEngine.Random.Range(0, sSD.Count);
            TG_SquadSaveData squadSD = sSD[setRandomIndex];

            TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(squadSD.CardID);

            List<TG_SO_SquadData> upgradeChoices = squadData.GetUpgradeChoices() != null ? new List<TG_SO_SquadData>(squadData.GetUpgradeChoices()) : null;

            if (upgradeChoices != null)
            {
                // The node-seeded state is saved before switching to the squad seed, then
                // restored. The outer state is restored last.
                UnityEngine.Random.State nodeSeedState = Random.state;

                Random.InitState(squadSD.RandomSeed);

                int setRandomIndex1 = UnityEngine.Random.Range(0, upgradeChoices.Count);
                TG_SO_SquadData squadSD1 = upgradeChoices[setRandomIndex1];

                // With two or more choices, the first pick is removed before the second draw, so
                // the two options are different entries.
                if (upgradeChoices.Count > 1) upgradeChoices.RemoveAt(setRandomIndex1);
                setRandomIndex1 = UnityEngine.Random.Range(0, upgradeChoices.Count);
                TG_SO_SquadData squadSD2 = upgradeChoices[setRandomIndex1];

                Random.state = nodeSeedState;

                worldMapUI.upgradePanel.ShowUpgradePanel();
                worldMapUI.upgradePanel.ShowUpgradeChoices(squadSD.inventoryMiscData.uniqueID, squadData, squadSD1, squadSD2);
            }

            worldMapUI.rewardUI.CheckRemainingOptions();

            Random.state = oldState;
        });
    }

    /// <summary>
    /// Under the node seed, picks owned squad ids at random and downgrades each one that has a
    /// previous form to the first entry of SquadUpgradeFrom.
    /// </summary>
    public void LevelDownRandomSquad(int amount)
    {
        int downgradeCount = 0;
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        List<string> cardDataIds = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.GetAllOwnedSquadId();

        if (cardDataIds.Count > 0)
        {
            while (downgradeCount < amount && cardDataIds.Count > 0)
            {
                // Every picked id is removed whether or not it was downgraded, so the loop ends
                // after amount downgrades or when ids run out. With amount 2 and three ids, one of
                // them without a previous form, at most three draws are made.
                int setRandomIndex1 = UnityEngine.Random.Range(0, cardDataIds.Count);
                TG_SO_SquadData squadData = squadDatabase.GetCardDataById<TG_SO_SquadData>(cardDataIds[setRandomIndex1]);
                if (squadData != null && squadData.SquadUpgradeFrom.Count > 0)
				{
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.DowngradeSquad(squadData.Archetype, squadData.SquadUpgradeFrom[0]);
                    cardDataIds.RemoveAt(setRandomIndex1);
                    downgradeCount++;
                }
                else
				{
                    cardDataIds.RemoveAt(setRandomIndex1);
                }
            }
        }
        worldMapUI.rewardUI.CheckRemainingOptions();

        Random.state = oldState;
    }

    /// <summary>
    /// Picks one spell for the given tier from the node seed and queues it as a single-card draft.
    /// </summary>
    public void GetRandomSpellByTier(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        TG_SO_SpellData cardDraftData = (TG_SO_SpellData)rewardResultManager.GetRandomSpellByCardTier(currentNode.nodeData.ReturnRandomSeed(), tier);

        int soulReward = (int)(cardDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        worldMapUI.rewardUI.AddSpellReward(cardDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { cardDraftData });
        });
    }

    /// <summary>
    /// Like DraftRandomCards, but restricted to spells and using the normal battle reward table.
    /// </summary>
    public void DraftRandomSpell(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int checkedTier = tier;
        if (useCurrentTier)
        {
            checkedTier = GetCurrentRandomNodeTier();
        }

        int currentMaxChoiceAmount = gameParameters.STARTING_DRAFTING_REWARD_CHOICE_AMOUNT;
        TG_TierRewards curTierReward = nodeTierManager.GetRandomBattleTierReward(checkedTier);
        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
        for (int i = 0; i < currentMaxChoiceAmount; i++)
        {
            (TG_CardType, int, int) cardTierReward = curTierReward.GetCardReward(false, true, false);
            TG_SO_CardData chosenCardData = spellDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);

            cardDataList.Add(chosenCardData);
        }

        int soulReward = 0;
        for (int i = 0; i < cardDataList.Count; i++)
        {
            soulReward += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }
        soulReward /= cardDataList.Count;

        worldMapUI.rewardUI.AddSpellDrafting(cardDataList, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(cardDataList);
        });

        Random.state = oldState;
    }

    /// <summary>
    /// Queues a specific spell, looked up by id, as a single-card draft.
    /// </summary>
    public void AcquireSpellById(string id, bool forced = false)
    {
        TG_SO_SpellData spellDraftData = rewardResultManager.GetSpellByID(id);
        int soulReward = (int)(spellDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        worldMapUI.rewardUI.AddSpellReward(spellDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { spellDraftData });
        });
    }

    /// <summary>
    /// Queues a specific utility card, looked up by id, as a single-card draft.
    /// </summary>
    public void AcquireUtilityById(string id, bool forced = false)
    {
        TG_SO_UtilityCardData utilityDraftData = rewardResultManager.GetUtilityByID(id);
        int soulReward = (int)(utilityDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        worldMapUI.rewardUI.AddUtilityReward(utilityDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { utilityDraftData });
        });
    }

    /// <summary>
    /// Like DraftRandomCards, but restricted to utility cards and using the normal battle reward
    /// table.
    /// </summary>
    public void DraftRandomUtility(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int checkedTier = tier;
        if (useCurrentTier)
        {
            checkedTier = GetCurrentRandomNodeTier();
        }

        int currentMaxChoiceAmount = gameParameters.STARTING_DRAFTING_REWARD_CHOICE_AMOUNT;
        TG_TierRewards curTierReward = nodeTierManager.GetRandomBattleTierReward(checkedTier);
        List<TG_SO_CardData> cardDataList = new List<TG_SO_CardData>();
        for (int i = 0; i < currentMaxChoiceAmount; i++)
        {
            (TG_CardType, int, int) cardTierReward = curTierReward.GetCardReward(false, false, true);
            TG_SO_CardData chosenCardData = utilityDatabase.GetRandomCardFromDraftablePool(cardTierReward.Item2, cardTierReward.Item3, cardDataList);

            cardDataList.Add(chosenCardData);
        }

        int soulReward = 0;
        for (int i = 0; i < cardDataList.Count; i++)
        {
            soulReward += (int)(cardDataList[i].ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        }
        soulReward /= cardDataList.Count;

        worldMapUI.rewardUI.AddUtilityDrafting(cardDataList, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(cardDataList);
        });

        Random.state = oldState;
    }

    /// <summary>
    /// Picks one utility card for the given tier from the node seed and queues it as a single-card
    /// draft.
    /// </summary>
    public void GetRandomUtilityByCardTier(bool useCurrentTier, int tier = 0, bool forced = false)
    {
        TG_SO_UtilityCardData cardDraftData = (TG_SO_UtilityCardData)rewardResultManager.GetRandomUtilityByCardTier(currentNode.nodeData.ReturnRandomSeed(), tier);

        int soulReward = (int)(cardDraftData.ShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        worldMapUI.rewardUI.AddUtilityReward(cardDraftData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetRandomSeed(currentNode.nodeData.ReturnRandomSeed());
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartCardDrafting(new List<TG_SO_CardData> { cardDraftData });
        });
    }

    /// <summary>
    /// Passes the relics in relicPersistents.ActiveRelics as the owned set when picking a relic of
    /// the given tier. As a reward it is queued; otherwise relic drafting opens immediately. Skip
    /// souls use the relic shop cost.
    /// </summary>
    public void GetRandomRelicByRelicTier(bool isReward, int tier, bool forced = false)
    {
        List<TG_SO_RelicData> ownedRelic = new List<TG_SO_RelicData>();
        foreach (TG_RelicController controller in relicPersistents.ActiveRelics)
        {
            ownedRelic.Add(controller.RelicData);
        }

        TG_SO_RelicData relicData = rewardResultManager.GetRandomRelicDataByRelicTier(currentNode.nodeData.ReturnRandomSeed(), tier, ownedRelic);
        int soulReward = (int)(relicData.RelicShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        if (isReward)
        {
            worldMapUI.rewardUI.AddRelicReward(relicData, forced, () =>
            {
                worldMapUI.draftingUI.ShowDraftingUI(forced);
                worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
                worldMapUI.draftingUI.StartRelicDrafting(new List<TG_SO_RelicData> { relicData });
            });
        }
        else
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartRelicDrafting(new List<TG_SO_RelicData> { relicData });
        }
    }

    /// <summary>
    /// The relic tier comes from the tier reward for the event type. afterDraftRelicAction is
    /// registered with the drafting UI just before drafting opens, on both the queued path and the
    /// immediate path.
    /// </summary>
    public void GetRandomRelicByTierRewards(EVENTTYPE eventType, bool isReward, bool useCurrentTier, int tier = 0, bool forced = false, System.Action afterDraftRelicAction = null)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        TG_TierRewards curTierReward = GetTierRewards(eventType, useCurrentTier, tier);
        int relicTierReward = curTierReward.GetRelicTierReward();
        List<TG_SO_RelicData> ownedRelic = new List<TG_SO_RelicData>();
        foreach (TG_RelicController controller in relicPersistents.ActiveRelics)
        {
            ownedRelic.Add(controller.RelicData);
        }

        TG_SO_RelicData relicData = relicDatabase.GetRandomRelicFromDraftablePool(relicTierReward, ownedRelic);
        List<TG_SO_RelicData> relicDataList = new List<TG_SO_RelicData>();
        relicDataList.Add(relicData);

        int soulReward = (int)(relicData.RelicShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);

        if (isReward)
        {
            worldMapUI.rewardUI.AddRelicReward(relicData, forced, () =>
            {
                worldMapUI.draftingUI.AssignAfterDraftingAction(afterDraftRelicAction);
                worldMapUI.draftingUI.ShowDraftingUI(forced);
                worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
                worldMapUI.draftingUI.StartRelicDrafting(relicDataList);
            });
        }
        else
        {
            worldMapUI.draftingUI.AssignAfterDraftingAction(afterDraftRelicAction);
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartRelicDrafting(relicDataList);
        }

        Random.state = oldState;
    }

    /// <summary>
    /// Queues a specific relic, looked up by id, as a single relic draft.
    /// </summary>
    public void GetRelicById(string id, bool forced = false)
    {
        TG_SO_RelicData relicData = rewardResultManager.GetRelicByID(id);
        int soulReward = (int)(relicData.RelicShopCost * gameParameters.DRAFTING_SKIP_SOULREWARD_MULTIPLIER);
        worldMapUI.rewardUI.AddRelicReward(relicData, forced, () =>
        {
            worldMapUI.draftingUI.ShowDraftingUI(forced);
            worldMapUI.draftingUI.SetSoulRewardIfSkipped(soulReward);
            worldMapUI.draftingUI.StartRelicDrafting(new List<TG_SO_RelicData> { relicData });
        });
    }

    /// <summary>
    /// Only non-negative amounts can be queued as a reward. A negative amount, or any amount when
    /// isReward is false, is added to game data at once and the HUD is updated.
    /// </summary>
    public void AddSoulsFlat(int soulsAmount, bool isReward, bool forced = false)
    {
        if (soulsAmount >= 0)
        {
            if (isReward)
            {
                worldMapUI.rewardUI.AddSoulsReward(soulsAmount, forced, () =>
                {
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                    worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                    worldMapUI.rewardUI.CheckRemainingOptions();
                });
            }
            else
            {
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                worldMapUI.rewardUI.CheckRemainingOptions();
            }
        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
            worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
            worldMapUI.rewardUI.CheckRemainingOptions();
        }
    }

    /// <summary>
    /// The outer seeding covers GetTierRewards. AddSoulsFlatRandom reseeds from the same node seed
    /// for its own roll, so the amount depends on the node seed and the range; the float bounds are
    /// cast to int first.
    /// </summary>
    public void GetBattleSoulsReward(EVENTTYPE eventType, bool useCurrentTier, int tier = 0)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        TG_TierRewards curTierReward = GetTierRewards(eventType, useCurrentTier, tier);
        AddSoulsFlatRandom((int)curTierReward.soulReward.minValue, (int)curTierReward.soulReward.maxValue, true);

        Random.state = oldState;
    }

    /// <summary>
    /// One is added to the max because UnityEngine.Random.Range with ints excludes its upper bound,
    /// so min 10 and max 20 can give 20.
    /// </summary>
    public void AddSoulsFlatRandom(int soulsAmountMin, int soulsAmountMax, bool isReward, bool forced = false)
    {
        int curSouls = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;

        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int soulsAmount = UnityEngine.Random.Range(soulsAmountMin, soulsAmountMax + 1);

        Random.state = oldState;

        if (soulsAmount >= 0)
        {
            if (isReward)
            {
                worldMapUI.rewardUI.AddSoulsReward(soulsAmount, forced, () =>
                {
                    MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                    worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                    worldMapUI.rewardUI.CheckRemainingOptions();
                });
            }
            else
            {
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                worldMapUI.rewardUI.CheckRemainingOptions();
            }

        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
            worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
            worldMapUI.rewardUI.CheckRemainingOptions();
        }
    }

    /// <summary>
    /// Scales current souls by ratio percent, truncated toward zero. 250 souls at 20 gives 50,
    /// which is queued as a reward; at -20 it gives -50, which is applied at once.
    /// </summary>
    public void AddSoulsRatio(int ratio, bool forced = false)
    {
        int curSouls = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;

        int soulsAmount = (int)(curSouls * (ratio / 100f));

        if (soulsAmount >= 0)
        {
            worldMapUI.rewardUI.AddSoulsReward(soulsAmount, forced, () =>
            {
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                worldMapUI.rewardUI.CheckRemainingOptions();
            });
        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
            worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
            worldMapUI.rewardUI.CheckRemainingOptions();
        }
    }

    /// <summary>
    /// Picks an inclusive percentage from the node seed, then applies the same rules as
    /// AddSoulsRatio to current souls.
    /// </summary>
    public void AddSoulsRatioRandom(int minRatio, int maxRatio, bool forced = false)
    {
        int curSouls = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls;

        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int ratio = UnityEngine.Random.Range(minRatio, maxRatio + 1);

        Random.state = oldState;

        int soulsAmount = (int)(curSouls * (ratio / 100f));

        if (soulsAmount >= 0)
        {
            worldMapUI.rewardUI.AddSoulsReward(soulsAmount, forced, () =>
            {
                MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
                worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
                worldMapUI.rewardUI.CheckRemainingOptions();
            });
        }
        else
        {
            MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddSouls(soulsAmount);
            worldMapUI.ModifySoulsText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Souls);
            worldMapUI.rewardUI.CheckRemainingOptions();
        }
    }

    /// <summary>
    /// Applies the change through game data, refreshes the HUD, and ends the run as a loss when
    /// health falls to zero or below.
    /// </summary>
    public void AddHealthFlat(int healthAmount)
    {
        int curHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddHealth(healthAmount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);

        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health <= 0)
        {
            GameOverLose();
        }
    }

    /// <summary>
    /// Rolls an inclusive amount from the node seed, then applies it with the same game over check
    /// as AddHealthFlat.
    /// </summary>
    public void AddHealthFlatRandom(int healthAmountMin, int healthAmountMax)
    {
        int curHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;

        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int healthAmount = UnityEngine.Random.Range(healthAmountMin, healthAmountMax + 1);

        Random.state = oldState;

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddHealth(healthAmount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health <= 0)
        {
            GameOverLose();
        }
    }

    /// <summary>
    /// The base is max or current health. Max health 80 at -25 percent gives -20, and a result that
    /// leaves health at zero or below ends the run.
    /// </summary>
    public void AddHealthRatio(bool byMaxHealth, int ratio)
    {
        int baseAmount = 0;
        if (byMaxHealth)
        {
            baseAmount = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;
        }
        else
        {
            baseAmount = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
        }

        int healthAmount = (int)(baseAmount * (ratio / 100f));

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddHealth(healthAmount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);

        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health <= 0)
        {
            GameOverLose();
        }
    }

    /// <summary>
    /// Rolls an inclusive percentage from the node seed, then works like AddHealthRatio.
    /// </summary>
    public void AddHealthRatioRandom(bool byMaxHealth, int minRatio, int maxRatio)
    {
        int baseAmount = 0;
        if (byMaxHealth)
        {
            baseAmount = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;
        }
        else
        {
            baseAmount = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health;
        }

        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int ratio = UnityEngine.Random.Range(minRatio, maxRatio + 1);

        Random.state = oldState;

        int healthAmount = (int)(baseAmount * (ratio / 100f));

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddHealth(healthAmount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
        if (MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health <= 0)
        {
            GameOverLose();
        }
    }

    /// <summary>
    /// Max health changes only refresh the HUD; they never trigger a game over check.
    /// </summary>
    public void AddMaxHealthFlat(int maxHealthIncrease)
    {
        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddMaxHealth(maxHealthIncrease);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    /// <summary>
    /// Rolls an inclusive increase from the node seed before applying it.
    /// </summary>
    public void AddMaxHealthFlatRandom(int maxHealthIncreaseMin, int maxHealthIncreaseMax)
    {
        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int maxHealthIncrease = UnityEngine.Random.Range(maxHealthIncreaseMin, maxHealthIncreaseMax + 1);

        Random.state = oldState;

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddMaxHealth(maxHealthIncrease);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    /// <summary>
    /// Max health 80 at 10 percent adds 8; at 15 percent, 12.0 adds 12, and fractions are
    /// truncated.
    /// </summary>
    public void AddMaxHealthRatio(int ratio)
    {
        int amount = (int)(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth * (ratio / 100f));

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddMaxHealth(amount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    /// <summary>
    /// Rolls an inclusive percentage from the node seed and applies it to the max health read
    /// before the roll.
    /// </summary>
    public void AddMaxHealthRatioRandom(int minRatio, int maxRatio)
    {
        int curMaxHealth = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth;

        UnityEngine.Random.State oldState = Random.state;

        Random.InitState(currentNode.nodeData.ReturnRandomSeed());

        int ratio = UnityEngine.Random.Range(minRatio, maxRatio + 1);

        Random.state = oldState;

        int amount = (int)(curMaxHealth * (ratio / 100f));

        MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.AddMaxHealth(amount);
        worldMapUI.ModifyHealthText(MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.Health, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.MaxHealth);
    }

    /// <summary>
    /// Takes the tier from the current node's row, the map height and the highest battle tier. It
    /// reads currentNode, so it needs a placed node.
    /// </summary>
    public int GetCurrentRandomNodeTier()
    {
        return nodeTierManager.GetCurrentRandomNodeTierNumber(nodeTierManager.GetMaxRandomBattleTierNumber(), currentNode.yIndex, MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.mapHeight);
    }

    /// <summary>
    /// Asks for the boss tier with a fixed 1 instead of a node position.
    /// </summary>
    public int GetCurrentBossNodeTier()
    {
        return nodeTierManager.GetCurrentBossNodeTierNumber(nodeTierManager.GetMaxBossBattleTierNumber(), 1);
    }

    /// <summary>
    /// Reads equipped relics from save data, while the reward methods read relicPersistents
    /// instead.
    /// </summary>
    public List<TG_SO_RelicData> GetEquippedRelicSOData()
    {
        List<TG_SO_RelicData> curEquippedRelicSOData = new List<TG_SO_RelicData>();

        List<TG_RelicSaveData> relicSaveDataList = MyTools_GenericSingleton<TG_SaveDataContainer>.Instance.gameData.RelicSaveData;
        foreach (TG_RelicSaveData relicData in relicSaveDataList)
        {

            TG_SO_RelicData relicSOData = relicDatabase.GetRelicDataByID(relicData.RelicID);
            curEquippedRelicSOData.Add(relicSOData);

        }

        return curEquippedRelicSOData;
    }

    /// <summary>
    /// Looks up the sector's boss id in the scenario data and resolves it through the boss
    /// database.
    /// </summary>
    public TG_SO_Boss GetCurrentSectorBossData()
    {
        string currentSectorBossId = scenarioDataContainer.scenarioData.GetCurrentSectorBossID(GetCurrentSectorNum());

        return bossDatabase.GetBossDataByID(currentSectorBossId);
    }

    /// <summary>
    /// Always returns 0, and every sector lookup in this class goes through it.
    /// </summary>
    public int GetCurrentSectorNum()
    {
        return 0;
    }
    
    /// <summary>
    /// Boss battles use the boss tier and the boss table; elite battles use the random node tier
    /// with the elite table; any other type uses the random battle table. With useCurrentTier
    /// false, the given tier is used in every case.
    /// </summary>
    public TG_TierRewards GetTierRewards(EVENTTYPE eventType, bool useCurrentTier, int tier = 0)
    {
        int checkedTier = tier;
        if (useCurrentTier)
        {
            if (eventType == EVENTTYPE.BOSS_BATTLE)
            {
                checkedTier = GetCurrentBossNodeTier();
            }
            else
            {
                checkedTier = GetCurrentRandomNodeTier();
            }
        }

        TG_TierRewards curTierReward;

        if (eventType == EVENTTYPE.BOSS_BATTLE)
        {
            curTierReward = nodeTierManager.GetBossBattleTierReward(checkedTier);
        }
        else if (eventType == EVENTTYPE.ELITE_BATTLE)
        {
            curTierReward = nodeTierManager.GetEliteBattleTierReward(checkedTier);
        }
        else
        {
            curTierReward = nodeTierManager.GetRandomBattleTierReward(checkedTier);
        }

        return curTierReward;
    }

}
