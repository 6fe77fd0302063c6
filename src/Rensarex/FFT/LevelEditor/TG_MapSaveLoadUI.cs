/*
 * Drives the level editor's save, save-as, load and auto-save controls. Init wires every button
 * and the auto-save toggle to private handlers, asks the pooler to prepare ten map-list buttons,
 * and registers the save and load buttons with TG_MapWindowUI so they lock while a window is open.
 * UpdateDefault advances the auto-save timer by Time.deltaTime, so the owner is expected to call
 * it once per frame. Saving and loading go through TG_MapSaveLoad, while the current map data, the
 * last map name and the notifications come from the TG_LevelEditorManager singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_MapSaveLoadUI : MonoBehaviour
	{
		[SerializeField]
		private float m_AutoSaveTime = 30f;
		/// <summary>
		/// Seconds counted toward the next auto-save; it is reset to zero after each auto-save and
		/// whenever the toggle changes.
		/// </summary>
		private float m_AutoSaveTimeCounter;

		[Header("Buttons")]
		[SerializeField] private Button m_LoadButton;
		[SerializeField] private Button m_SaveButton;
		[SerializeField] private Button m_SaveAsButton;
		[SerializeField] private Toggle m_AutoSaveToggle;

		[Header("Save Window")]
		[SerializeField] private GameObject m_SaveWindow;
		[SerializeField] private InputField m_SaveMapNameField;
		[SerializeField] private Button m_SaveConfirmButton;
		[SerializeField] private Button m_SaveCancelButton;

		bool m_IsAutoSaveOn;

		[Header("Load Window")]
		[SerializeField] private GameObject m_LoadWindow;
		[SerializeField] private Button m_LoadCancelButton;
		[SerializeField] private Button m_LoadDeleteButton;

		[SerializeField] private GameObject m_MapDataButtonPrefab;
		[SerializeField] private Transform m_DataButtonHolder;
		/// <summary>
		/// Buttons currently shown in the load window; they are hidden and the list is cleared
		/// before each refill, so the pooled objects can be handed out again.
		/// </summary>
		private List<GameObject> m_ActiveDataButtonList = new List<GameObject>();

		private TG_ObjectPooler m_DataButtonPooler = new TG_ObjectPooler();

		public void Init()
		{
			// Each listener is removed before it is added again, so calling Init a second time
			// does not attach duplicate handlers.
			m_LoadButton.onClick.RemoveAllListeners();
			m_LoadButton.onClick.AddListener(OpenLoadWindow);

			m_SaveButton.onClick.RemoveAllListeners();
			m_SaveButton.onClick.AddListener(SaveMap);

			m_SaveAsButton.onClick.RemoveAllListeners();
			m_SaveAsButton.onClick.AddListener(OpenSaveWindow);

			m_SaveConfirmButton.onClick.RemoveAllListeners();
			// A lambda is used because SaveMapAs takes an optional parameter and onClick expects a
			// parameterless callback; a click saves under the typed name.
			m_SaveConfirmButton.onClick.AddListener(() => SaveMapAs());

			m_SaveCancelButton.onClick.RemoveAllListeners();
			m_SaveCancelButton.onClick.AddListener(CloseWindow);

			m_LoadCancelButton.onClick.RemoveAllListeners();
			m_LoadCancelButton.onClick.AddListener(CloseWindow);

			m_LoadDeleteButton.onClick.RemoveAllListeners();
			m_LoadDeleteButton.onClick.AddListener(DeleteSelectedData);

			m_AutoSaveToggle.onValueChanged.RemoveAllListeners();
			m_AutoSaveToggle.onValueChanged.AddListener(ToggleAutoSave);

			m_DataButtonPooler.PoolObject(m_MapDataButtonPrefab, m_DataButtonHolder, 10);

			// Registered buttons are made non-interactable while any window is open.
			TG_MapWindowUI.RegisterButtons(m_SaveButton, m_LoadButton);
		}

		public void UpdateDefault()
		{
			if(m_IsAutoSaveOn)
			{
				// Trace with m_AutoSaveTime 30: the counter grows each frame until it reaches or
				// passes 30, then the next frame takes the else branch, saves and resets to 0, so
				// saves come roughly every 30 seconds plus one frame.
				if(m_AutoSaveTimeCounter < m_AutoSaveTime)
				{
					m_AutoSaveTimeCounter += Time.deltaTime;
				}
				else
				{
					// Auto-save also sets LastMapName to the fixed name, so a later plain Save
					// overwrites that autosave entry.
					SaveMapAs(true);
					m_AutoSaveTimeCounter = 0;
					Debug.Log("Auto Save!");
				}
			}
		}

		private void OpenSaveWindow()
		{
			TG_MapWindowUI.OpenWindow(m_SaveWindow);
			// The field is cleared after opening, so each save-as starts with an empty name.
			m_SaveMapNameField.text = string.Empty;
		}

		private void OpenLoadWindow()
		{
			// The list is rebuilt before the window opens, so it shows the names TG_MapSaveLoad
			// reports at that moment.
			SpawnDatasToLoad();
			TG_MapWindowUI.OpenWindow(m_LoadWindow);
		}

		private void CloseWindow()
		{
			TG_MapWindowUI.CloseWindow();
		}

		private void SaveMap()
		{
			// An empty LastMapName marks a map with no name yet (TG_NewMapUI sets it empty), so
			// Save falls back to the save-as window instead of writing.
			string mapName = MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.LastMapName;

			//Checks if its a new
			if(mapName == string.Empty)
			{
				OpenSaveWindow();
				return;
			}

			TG_MapSaveLoad.SaveMap(MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.GetLatestMapData(), mapName);
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.MapNotificationUI.ShowNotification("Data saved!");
		}

		private void SaveMapAs(bool isAutoSave = false)
		{
			// The field text is used as typed, including an empty string.
			string mapName = m_SaveMapNameField.text;

			if(isAutoSave == true)
			{
				mapName = "AUTOSAVEMAP";
			}

			TG_MapSaveLoad.SaveMap(MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.GetLatestMapData(), mapName);
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.LastMapName = mapName;
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.MapNotificationUI.ShowNotification("Data saved!");
		}

		private void LoadMap(string mapName)
		{
			TG_MapData mapData = TG_MapSaveLoad.LoadMap(mapName);
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.LoadMap(mapData);

			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.MapNotificationUI.ShowNotification("Data Loaded!");
		}

		private void DeleteSelectedData()
		{
			Debug.Log("Data Deleted!");
		}

		private void ToggleAutoSave(bool value)
		{
			// Turning the toggle on saves at once; the counter resets in both directions, so the
			// next auto-save is a full interval away.
			m_IsAutoSaveOn = value;

			//If toggle on, instantly save
			if (m_IsAutoSaveOn == true)
			{
				SaveMapAs(true);
			}

			m_AutoSaveTimeCounter = 0;
		}

		//Handles spawning map data button
		private void SpawnDatasToLoad()
		{
			for (int i = 0; i < m_ActiveDataButtonList.Count; i++)
			{
				m_ActiveDataButtonList[i].SetActive(false);
			}
			m_ActiveDataButtonList.Clear();

			string[] mapNames = TG_MapSaveLoad.GetAllSavedMapNames();

			for (int i = 0; i < mapNames.Length; i++)
			{
				GameObject go = m_DataButtonPooler.GetPooledObject();
				TG_MapDataButton mapDataButton = go.GetComponent<TG_MapDataButton>();

				// Copied into a local inside the loop, so each closure captures its own name
				// rather than the shared index.
				string mapName = mapNames[i];

				System.Action action = () => LoadMap(mapName);
				mapDataButton.Init(action, mapName);

				go.SetActive(true);
				m_ActiveDataButtonList.Add(go);
			}
		}
	}
}
