/*
 * Central controller of the level editor: Awake initialises the grid and AI editors and the UI,
 * then selects grid mode, and Update routes per-frame input to the active editor while the
 * controller is enabled. It also keeps a bounded undo/redo history of TG_MapData snapshots, each
 * filled by both editors and applied back to both. Start seeds that history with a map handed back
 * by TG_MapPreviewer, or opens the new-map window when there is none. Z and Y step backward and
 * forward through the history.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using Rensarex.FFT.IsometricCamera;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_LevelEditorManager : MyTools_GenericSingleton<TG_LevelEditorManager>
    {
        /// <summary>
        /// NONE is the field's default, so the first switch to GRID_EDITOR passes the inequality
        /// check in ChangeLevelEditorMode.
        /// </summary>
        public enum TG_LevelEditorMode
        {
            NONE = 0,
            GRID_EDITOR = 1,
            AI_EDITOR = 2
        }

        [Header("Manager")]
        [SerializeField, ReadOnly]
        private TG_LevelEditorMode m_LevelEditorMode;
        [SerializeField] private TG_GridManager m_GridManager;
        public TG_GridManager GridManager { get { return m_GridManager; } }

        [SerializeField] private TG_AIEditorManager m_AIEditorManager;

        [SerializeField] private TG_IsometricCameraController m_IsometricCameraController;
        public TG_IsometricCameraController IsometricCameraController { get { return m_IsometricCameraController; } }

        [Header("UI")]
        [SerializeField] private TG_MapSaveLoadUI m_MapSaveLoadUI;
        public TG_MapSaveLoadUI MapSaveLoadUI { get { return m_MapSaveLoadUI; } }

        [SerializeField] private TG_NewMapUI m_NewMapUI;
        public TG_NewMapUI NewMapUI { get { return m_NewMapUI; } }

        [SerializeField] private TG_MapNotificationUI m_MapNotificationUI;
        public TG_MapNotificationUI MapNotificationUI { get { return m_MapNotificationUI; } }

        [SerializeField] private Button m_GridEditorButton;
        [SerializeField] private Button m_AIEditorButton;
        [SerializeField] private Text m_MapNameText;
        public TG_AIEditorManager AIEditorManager { get { return m_AIEditorManager; } }

        [Header("Level Editor Controller")]
        [SerializeField, ReadOnly] private bool m_IsEditorControllerEnabled = true;

        [Header("Map Data Changes")]
        [SerializeField] private int m_MaxChangesSaved = 10;
        [SerializeField, ReadOnly] private string m_LastMapName;
        public string LastMapName { get { return m_LastMapName; } set { m_LastMapName = value; }}
        [SerializeField, ReadOnly] private List<TG_MapData> m_MapChangesList = new List<TG_MapData>();
        /// <summary>
        /// Index in m_MapChangesList of the snapshot currently shown; it starts at 0.
        /// </summary>
        private int m_CurrentMapChangesIndex; // for undo redo
        /// <summary>
        /// Stamped on each new snapshot; after 1000 it is reset to 0 and then incremented, so
        /// numbering restarts at 1.
        /// </summary>
        private int m_HistoryNumb; // to track changes (increase when a new save is added)

        public override void Awake()
        {
            base.Awake();

            // The editors are initialised before the mode switch below, which calls their UI
            // setters.
            m_GridManager.Init();
            m_AIEditorManager.Init();

            // setup UI
            m_MapSaveLoadUI.Init();
            m_NewMapUI.Init();
            m_GridEditorButton.onClick.AddListener(()=>{ ChangeLevelEditorMode(TG_LevelEditorMode.GRID_EDITOR); });
            m_AIEditorButton.onClick.AddListener(()=>{ ChangeLevelEditorMode(TG_LevelEditorMode.AI_EDITOR); });
            // Invoking the click runs the listener, so grid mode and its UI are set up at startup.
            m_GridEditorButton.onClick.Invoke();

        }


        private void Start()
        {
            // check if theres data to load (from test preview)
            TG_MapData tempMapToLoad = TG_MapPreviewer.Instance.MapToTest;
            if (tempMapToLoad == null)
            {
                // open new map window
                m_NewMapUI.OpenNewMapWindow();
                return;
            }

            // The preview map becomes history entry 0, matching the default current index.
            m_MapChangesList.Add(tempMapToLoad);

            // load temp maop to apply
            GridManager.ApplyMapChanges(tempMapToLoad);
            AIEditorManager.ApplyMapChanges(tempMapToLoad);
            Debug.Log("Preview map data loadaed");
        }

        private void Update()
        {
            if (m_IsEditorControllerEnabled)
            {
                MapSaveLoadUI.UpdateDefault();

                // basic controller
                switch (m_LevelEditorMode)
                {
                    case TG_LevelEditorMode.GRID_EDITOR:
                        GridManager.UpdateDefault();
                        break;
                    case TG_LevelEditorMode.AI_EDITOR:
                        m_AIEditorManager.UpdateDefault();
                        break;
                }

                if (Input.GetKeyDown(KeyCode.Z))
                {
                    UndoMapChanges();
                }
                if (Input.GetKeyDown(KeyCode.Y))
                {
                    RedoMapChanges();
                    
                }
            }

  

            // Debug info UI
            if (m_MapNameText.text != m_LastMapName)
            {
                // An empty name shows "NEW MAP"; that label never equals the empty name, so this
                // branch runs again every frame.
                if (m_LastMapName == string.Empty)
                {
                    m_MapNameText.text = "NEW MAP";
                    return;
                }
                m_MapNameText.text = m_LastMapName;
            }
        }

        public void EnableEditorController(bool status)
        {
            m_IsEditorControllerEnabled = status;
            // Camera control is switched together with editor input.
            m_IsometricCameraController.SetCameraControl(status);
        }

        // change between grid and ai editor
        public void ChangeLevelEditorMode(TG_LevelEditorMode newMode) 
        {
            // Selecting the current mode does nothing, so the UI is not reapplied.
            if (newMode != m_LevelEditorMode)
            {
                m_LevelEditorMode = newMode;

                switch (newMode)
                {
                    case TG_LevelEditorMode.GRID_EDITOR:
                        {
                            m_GridManager.SetGridManagerUI(true);
                            m_AIEditorManager.SetAIEditorUI(false);
                            m_AIEditorManager.SetAIEditorNodesVisibility(false);
                            break;
                        }
                    case TG_LevelEditorMode.AI_EDITOR:
                        {
                            m_GridManager.SetGridManagerUI(false);
                            m_AIEditorManager.SetAIEditorUI(true);
                            m_AIEditorManager.SetAIEditorNodesVisibility(true);
                            break;
                        }
                }
            }
        }

        public TG_MapData GetLatestMapData()
        {
            int index = m_CurrentMapChangesIndex;
            // A negative index is clamped to 0; an empty list still throws on the read.
            if (index < 0)
            {
                Debug.Log("m_MapChangesList: " + index);
                index = 0;
            }
            return m_MapChangesList[index];
        }

        // index based off when an edit is applied, grid manager will call this method to save the map data for undo redo
        public void SaveMapChanges()
        {
            // Clamped to 0 so an empty list matches the initial index of 0 and takes the append
            // path.
            int latestIndex = Mathf.Max(m_MapChangesList.Count-1, 0);

            // save map data if not undo or redo
            if (m_CurrentMapChangesIndex == latestIndex)
            {
                // when exceeding amount (too much memory)
                if (m_MapChangesList.Count < m_MaxChangesSaved)
                {
                    // reset history number to not get too high on 1000
                    if (m_HistoryNumb == 1000)
                    {
                        m_HistoryNumb = 0;
                    }
                
                    // increase history number by one
                    m_HistoryNumb++;

                    // create new map data and save
                    TG_MapData tempMapData = new TG_MapData();
                    tempMapData.historyNumb = m_HistoryNumb;
                    GridManager.SaveGridData(tempMapData);
                    AIEditorManager.SaveAIMapData(tempMapData);

                    m_MapChangesList.Add(tempMapData);
                    m_CurrentMapChangesIndex = m_MapChangesList.Count-1;
                    TG_GridHelper.CurrentMapData = tempMapData;
                }
                else
                {
                    // remove first (oldest certain)
                    m_MapChangesList.RemoveAt(0);
                    m_CurrentMapChangesIndex--;
                    SaveMapChanges();
                }
            }
            else if (m_CurrentMapChangesIndex < latestIndex)
            {
                // chop off the list from currnt map data index to the last
                for (int i = m_CurrentMapChangesIndex+1; i < m_MapChangesList.Count; i++)
                {
                    m_MapChangesList.RemoveAt(i);
                }

                // add this map as new changes
                SaveMapChanges();
            }

        }

        // undo
        public void UndoMapChanges()
        {
            // Undo stops at entry 0 and applies the earlier snapshot to both editors.
            if (m_CurrentMapChangesIndex > 0)
            {
                Debug.Log("UNDO");
                m_CurrentMapChangesIndex--;
                TG_MapData tempMapData = m_MapChangesList[m_CurrentMapChangesIndex];
                GridManager.ApplyMapChanges(tempMapData);
                AIEditorManager.ApplyMapChanges(tempMapData);
            }
        }

        //redo
        public void RedoMapChanges()
        {
            // Redo is only possible while later entries remain, that is, until a new save trims
            // them.
            if (m_CurrentMapChangesIndex < m_MapChangesList.Count-1)
            {
                Debug.Log("REDO");
                m_CurrentMapChangesIndex++;
                TG_MapData tempMapData = m_MapChangesList[m_CurrentMapChangesIndex];
                GridManager.ApplyMapChanges(tempMapData);
                AIEditorManager.ApplyMapChanges(tempMapData);
            }
        }

        public void LoadMap(TG_MapData mapData)
        {
            m_LastMapName = mapData.MapName;

            // load temp maop to apply
            GridManager.ApplyMapChanges(mapData);
            AIEditorManager.ApplyMapChanges(mapData);

            // save loaded map as a new change
            SaveMapChanges();
        }


    }

}
