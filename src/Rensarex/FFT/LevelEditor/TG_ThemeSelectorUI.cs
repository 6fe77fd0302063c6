/*
 * On Start, spawns one TG_ThemeSelectButton for each entry in the map texture database, labels it
 * with the entry's TextureID, and makes its click pass that entry to
 * TG_GridManager.ChangeMapTheme. The spawned buttons are kept in a list.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Rensarex.FFT.LevelEditor
{
	public class TG_ThemeSelectorUI: MonoBehaviour
	{
		[Header("Theme Buttons")]
		[AssetsOnly]
		[SerializeField] private GameObject m_ThemeButtonSelectPrefab;
		[SerializeField] private Transform m_ThemeButtonsHolder;

		private List<TG_ThemeSelectButton> m_SpawnedThemeButtons = new List<TG_ThemeSelectButton>();

		[Header("Script Ref")]
		[SerializeField] private TG_SO_MapTextureDatabase m_MapTextureDatabase;
		[SerializeField] private TG_GridManager m_GridManager;

		private void Start()
		{
			List<TG_MapTextureData> mapTextureDataList = m_MapTextureDatabase.MapTextureDataList;

			for (int i = 0; i < mapTextureDataList.Count; i++)
			{
				TG_ThemeSelectButton themeButton = Instantiate(m_ThemeButtonSelectPrefab, m_ThemeButtonsHolder, false).GetComponent<TG_ThemeSelectButton>();

				// Copied into a local inside the loop, so each lambda captures its own entry
				// rather than the shared index.
				TG_MapTextureData textureData = mapTextureDataList[i];
				System.Action action = () => m_GridManager.ChangeMapTheme(textureData);
				themeButton.Init(textureData.TextureID, action);

				m_SpawnedThemeButtons.Add(themeButton);
			}
		}
	}
}
