/*
 * Moves between the editor and a test scene: the test button stores the current history snapshot
 * in MapToTest and loads the battle scene, and the quit button reloads the editor scene by name.
 * Only one of the two buttons is visible at a time, and TG_LevelEditorManager.Start reads
 * MapToTest to restore the tested map.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sirenix.OdinInspector;

namespace Rensarex.FFT.LevelEditor
{
    public class TG_MapPreviewer : MyTools_GenericSingleton<TG_MapPreviewer>
    {
        [Header("Scene")]
        [SerializeField] private string m_LevelEditorSceneName;
        [SerializeField] private string m_SceneToTestName;

        [Header("Buttons")]
        [SerializeField] private Button m_TestMapButton;
        [SerializeField] private Button m_QuitPreviewButton;

        [SerializeField, ReadOnly] private TG_MapData m_MapToTest;
        public TG_MapData MapToTest 
        {
            get
            {
                return this.m_MapToTest;
            }
            private set
            {
                this.m_MapToTest = value;
            }
        }

        public override void Awake()
        {
            base.Awake();

            // Both buttons are registered with TG_MapWindowUI before their click handlers are
            // added.
            TG_MapWindowUI.RegisterButtons(new Button[2]{m_TestMapButton, m_QuitPreviewButton});

            m_TestMapButton.onClick.AddListener(TestMap);
            m_QuitPreviewButton.onClick.AddListener(QuitPreview);

            // reset 
            m_MapToTest = null;
        }

        private void Start()
        {
            // Starts in editor state, with the test button shown and the quit button hidden.
            SetTestSceneUI(false);
        }

        private void TestMap()
        {
            // The history entry undo/redo points at, the map as the player sees it, is what gets tested.
            MapToTest = MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.GetLatestMapData();
            SetTestSceneUI(true);
            SceneManager.LoadScene(TG_SceneNames.BATTLESCENE);
        }

        private void QuitPreview()
        {
            // The UI is switched back before the editor scene loads.
            SetTestSceneUI(false);
            SceneManager.LoadScene(m_LevelEditorSceneName);
        }

        private void SetTestSceneUI(bool status)
        {
            m_TestMapButton.gameObject.SetActive(!status);
            m_QuitPreviewButton.gameObject.SetActive(status);
        }
    }
}
