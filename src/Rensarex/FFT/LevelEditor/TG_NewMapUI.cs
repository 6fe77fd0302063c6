/*
 * Asks for a map width and height and, on create, rebuilds the grid at that size, clears the last
 * AI placement and resets the last map name, so the next Save asks for a name. The new-map button
 * is registered with TG_MapWindowUI so it is locked while any window is open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_NewMapUI : MonoBehaviour
	{
		[SerializeField] private Button m_NewMapButton;

		[Header("Window Components")]
		[SerializeField] private GameObject m_NewMapWindow;
		[SerializeField] private InputField m_MapWidth;
		[SerializeField] private InputField m_MapHeight;
		[SerializeField] private Button m_CreateButton;
		[SerializeField] private Button m_CancelButton;

		public void Init()
		{
			m_NewMapButton.onClick.AddListener(OpenNewMapWindow);
			m_CreateButton.onClick.AddListener(CreateNewMap);
			m_CancelButton.onClick.AddListener(CloseWindow);

			TG_MapWindowUI.RegisterButtons(m_NewMapButton);
		}

		public void OpenNewMapWindow()
		{
			TG_MapWindowUI.OpenWindow(m_NewMapWindow);
			m_MapWidth.text = string.Empty;
			m_MapHeight.text = string.Empty;
		}

		private void CreateNewMap()
		{
			int mapWidth;
			int mapHeight;
			// Both fields must parse as integers, otherwise the click does nothing and the window
			// stays open; for example "12" and "" returns early. Zero and negative numbers parse
			// and are passed on.
			if (!int.TryParse(m_MapWidth.text, out mapWidth) || !int.TryParse(m_MapHeight.text, out mapHeight))
				return;

			// The empty name makes TG_MapSaveLoadUI.SaveMap open the save-as window.
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.LastMapName = string.Empty;
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.GridManager.RegenerateGrid(mapWidth, mapHeight);
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.AIEditorManager.ClearLastPlacement();
			CloseWindow();
		}

		private void CloseWindow()
		{
			TG_MapWindowUI.CloseWindow();
		}
	}
}
