/*
 * Tracks the main editor buttons and the single open window. OpenWindow closes any previous
 * window, disables the registered buttons and the editor controller, then shows the new window;
 * CloseWindow reverses this. The state is static, so every UI class that uses it shares the same
 * open window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Rensarex.FFT.LevelEditor
{
	public static class TG_MapWindowUI
	{
		private static List<Button> m_ButtonList = new List<Button>();
		private static GameObject m_OpenedWindow;

		//Register the main UI buttons
		public static void RegisterButtons(params Button[] buttons)
		{
			for (int i = 0; i < buttons.Length; i++)
			{
				// The Contains check keeps a button registered by two callers from being listed
				// twice.
				if (!m_ButtonList.Contains(buttons[i]))
					m_ButtonList.Add(buttons[i]);
			}
		}

		public static void OpenWindow(GameObject windowGo)
		{
			CloseWindow();
			SetButtonInteractable(false);
			m_OpenedWindow = windowGo;
			m_OpenedWindow.SetActive(true);
			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.EnableEditorController(false);
		}

		public static void CloseWindow()
		{
			SetButtonInteractable(true);

			if (m_OpenedWindow != null)
				m_OpenedWindow.SetActive(false);

			MyTools_GenericSingleton<TG_LevelEditorManager>.Instance.EnableEditorController(true);
		}

		private static void SetButtonInteractable(bool interactable)
		{
			// Walks backward so RemoveAt on destroyed buttons, which Unity compares equal to null,
			// does not skip the next entry.
			for (int i = m_ButtonList.Count - 1; i >= 0; i--)
			{
				if (m_ButtonList[i] == null)
				{
					m_ButtonList.RemoveAt(i);
					continue;
				}

				m_ButtonList[i].interactable = interactable;
			}
		}
	}
}
